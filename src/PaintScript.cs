/*
 * Configures one paint option in the customise menu and forwards its actions by PaintType to
 * CustomiseMenuControler or PurchaseManager. One Setup overload is for unowned paint, showing
 * preview, buy and the price. The other is for owned paint, showing only set, clearing the price
 * and setting the equip text for non-basic types. The static menu controller comes from the first
 * Setup call, so Preview and Set need some Setup to have run.
 */
using UnityEngine;

public class PaintScript : MonoBehaviour {
    [SerializeField]
    private GameObject BuyButton;
    [SerializeField]
    private GameObject PreviewButton;
    [SerializeField]
    private GameObject SetButton;
    [SerializeField]
    private GameObject Advanced;
    [SerializeField]
    private UILabel Price;
    [SerializeField]
    private UILabel EquipButton;

    private static CustomiseMenuControler Menu;
    public PaintType type;
    
    /// <summary>
    /// Call this IF THE PAINT HAS NOT BEEN OWNED 
    /// </summary>
    public void Setup(string iapPrice, CustomiseMenuControler cust)
    {
        if (Menu == null)
        {
            Menu = cust;
        }

        PreviewButton.SetActive(true);
        BuyButton.SetActive(true);
        SetButton.SetActive(false);
        Price.text = iapPrice;

        // Only the basic type hides Advanced here, and other types leave it as it was.
        if (type == PaintType.basic)
        {
            Advanced.SetActive(false);
        }
    }

    ///<summary>
    /// Call this IF THE PAINT HAS BEEN OWNED 
    /// </summary>
    public void Setup(CustomiseMenuControler cust, bool equiped = false)
    {
        if (Menu == null)
        {
            Menu = cust;
        }

        PreviewButton.SetActive(false);
        BuyButton.SetActive(false);
        SetButton.SetActive(true);
        Price.text = string.Empty;

        // For basic paint, Set cycles colours and Advanced is shown. For other types, the label
        // reflects the equipped flag passed in.
        if (type == PaintType.basic)
        {
            Advanced.SetActive(true);
        }
        else
        {
            if (equiped)
            {
                EquipButton.text = "Unequip";
            }
            else
            {
                EquipButton.text = "Equip";
            }
        }
    }


    public void Preview()
    {
        // A type with no case here does nothing.
        switch (type)
        {
            case PaintType.basic:
                Menu.PreiviewColour();
                break;
            case PaintType.silver:
                Menu.ShowSilver();
               
                break;
            case PaintType.gold:
                Menu.ShowGold();
                break;
        }
    }

    public void Buy()
    {
        
        // Each listed type makes the same RequestBuyPaint call with the type as its argument.
        switch (type)
        {
            case PaintType.basic:
                PurchaseManager.Instance.RequestBuyPaint(type);
                break;
            case PaintType.silver:

                PurchaseManager.Instance.RequestBuyPaint(type);
                break;
            case PaintType.gold:
                PurchaseManager.Instance.RequestBuyPaint(type);
                break;
        }
    }

    public void Set()
    {
        switch (type)
        {
            case PaintType.basic:
                Menu.NextColour();
                break;
            case PaintType.silver:
                Menu.EquipSilver();
                break;
            case PaintType.gold:
                Menu.EquipGold();
                break;
        }
    }
    

}
