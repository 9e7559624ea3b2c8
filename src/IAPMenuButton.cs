/*
 * Shows one Unibiller purchasable item in a menu row. Set stores the item and fills the name,
 * description and price, Refresh redraws only the price from the stored item, and BuyMicro starts
 * the store purchase. An already bought non-consumable, or a row marked through Own, shows a green
 * Purchased label with the button disabled.
 */
using UnityEngine;

public class IAPMenuButton : MonoBehaviour {

    [SerializeField] 
    private UILabel Name;
    [SerializeField] 
    private UILabel Price;
    [SerializeField] 
    private UILabel Discription;
    [SerializeField] 
    private UIButton IAPButton;
    [SerializeField]
    private UISprite IconName;

    private PurchasableItem thisItem;

    public void Set(PurchasableItem setto)
    {
        thisItem = setto;
        Name.text = thisItem.name;
        Discription.text = thisItem.description;
        if (thisItem.AvailableToPurchase)
        {
            if (thisItem.PurchaseType == PurchaseType.NonConsumable)
            {
                // A non-zero purchase count for a non-consumable returns early, so its localized
                // price is never shown.
                var itemCount = Unibiller.GetPurchaseCount(thisItem);
                if (itemCount != 0)
                {
                    //was otherwise purchased
                    IAPButton.enabled = false;
                    Price.text = "Purchased";
                    Price.color = Color.green;
                    return;
                }
            }

            Price.text = thisItem.localizedPriceString;
        } else
        {
            // An unavailable item shows the error in the price and its id in the description.
            // Refresh puts the id in the price instead.
            Price.text = "Store Error";
            Discription.text = "Store Error " + thisItem.Id;
        }
    }
    public void Refresh()
    {
        // Needs Set to have run first, because thisItem is only assigned there.
        if (thisItem.AvailableToPurchase)
        {
            if (thisItem.PurchaseType == PurchaseType.NonConsumable)
            {
                var itemCount = Unibiller.GetPurchaseCount(thisItem);
                if (itemCount != 0)
                {
                    //was otherwise purchased
                    IAPButton.enabled = false;
                    Price.text = "Purchased";
                    Price.color = Color.green;
                    return;
                }
            }

            Price.text = thisItem.localizedPriceString;
        }
        else
        {
           Price.text = "Store Error " + thisItem.Id;
        }
    }

    public void BuyMicro()
    {
        Unibiller.initiatePurchase(thisItem, string.Empty);
    }

    public void Own()
    {
        IAPButton.enabled = false;
        Price.text = "Purchased";
        Price.color = Color.green; 
    }

    public void SetIcon(string iconname, int number)
    {
        // The number prefixes the object name, so 3 and "coins" give "3coins".
        gameObject.name = number + iconname;
        IconName.spriteName = iconname;
    }

}
