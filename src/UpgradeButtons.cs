/*
 * Shows the upgrade track for one car stat. SetUp reads that stat's level from CarInfo, and
 * setButtons enables only the button at the current index and shows its price or MAXED. BuyUpgrade
 * asks PurchaseManager to buy the upgrade and then redraws.
 */
using UnityEngine;

public class UpgradeButtons : MonoBehaviour {

    [SerializeField]
    private UIButton[] upgradeLevel;
    [SerializeField] 
    private UpgradeType Type;
    [SerializeField]
    private UILabel Price;
    private int currentlevel = 0;

    
    int[] UpgradePrices = { 25, 100, 250, 500, 1250 };

    public void SetUp(CarInfo info)
    {
       
        switch (Type)
        {
            case UpgradeType.Acceleration:
                   currentlevel = info.acceleration;
                break;
            case UpgradeType.Breakes:
                currentlevel = info.brakes;
                break;
            case UpgradeType.Handeling:
                currentlevel = info.handling;
                break;
            case UpgradeType.Speed:
                currentlevel = info.topSpeed;
                break;
            default:
                Debug.LogError("Upgradue button no type");
                break;

        }
        //decriment to get current index;
        currentlevel--;
        // Example: a stored level of 1 gives index 0, so the first button is enabled and its price
        // is shown.
        setButtons();
    }

    private void setButtons()
    {
        foreach (UIButton button in upgradeLevel)
        {
            button.enabled = false;
            button.state = UIButtonColor.State.Disabled;
        }
        // An index of 5 or more shows MAXED. Below that, upgradeLevel must hold a button at the
        // index.
        if (currentlevel < 5)
        {
            upgradeLevel[currentlevel].enabled = true;
            upgradeLevel[currentlevel].state = UIButtonColor.State.Normal;
            Price.text = PurchaseManager.Instance.getUpgradePrice(currentlevel) + " cr";
            Price.color = Color.yellow;
        }
        else
        {
            Price.text = "MAXED";
            Price.color = Color.green;
        }

    }

    public void BuyUpgrade()
    {
        var newLevel = PurchaseManager.Instance.PurchaseUpgrade(Type);
       
        
        // A returned value equal to the current index counts as a failed purchase. A red message
        // shows, and Invoke calls setButtons by name after 2 seconds to restore the normal price.
        if (newLevel == currentlevel)
        {
            currentlevel = newLevel;
            Price.text = "not enough credits";
            Price.color = Color.red;
            Invoke("setButtons", 2);
        }
        else
        {
            currentlevel = newLevel;
            setButtons();
        }
       
    }

    


}
