using UnityEngine;

/// <summary>
/// Spends coins on upgrades, paints and patterns, and shows a failed store purchase.
/// </summary>
public class PurchaseManager : MonoBehaviour
{
    public static PurchaseManager Instance;

    [SerializeField] private NotificationPannel notifications;
    [SerializeField] private CustomiseMenuControler customise;
    [SerializeField] private int[] upgradePrices = { 25, 100, 250, 500, 1250 };
    [SerializeField] private int basicPaintPrice = 250;
    [SerializeField] private int silverPaintPrice = 1000;
    [SerializeField] private int goldPaintPrice = 2500;

    void Awake()
    {
        Instance = this;
        Unibiller.onPurchaseFailed += PurchaseFailed;
    }

    void OnDestroy()
    {
        Unibiller.onPurchaseFailed -= PurchaseFailed;
    }

    private void PurchaseFailed(Unibill.PurchaseFailedEvent failed)
    {
        if (this) notifications.OpenIAPFailed(failed); // a manager left by an unloaded scene does nothing
    }

    /// <summary>
    /// The price of the upgrade to the level after this index (level 1 is index 0).
    /// </summary>
    public int getUpgradePrice(int level)
    {
        return upgradePrices[level];
    }

    public int getPaintPrice(PaintType type)
    {
        return type == PaintType.basic ? basicPaintPrice : type == PaintType.silver ? silverPaintPrice : goldPaintPrice;
    }

    /// <summary>
    /// Raises the equipped car's level of this type when the coins cover it; returns the level's
    /// index, unchanged when the coins are short or the level is maxed.
    /// </summary>
    public int PurchaseUpgrade(UpgradeType type)
    {
        CarInfo car = SaveGameHandler.instance.GetCar();
        int level = Raise(car, type, 0);
        if (level > upgradePrices.Length || !Pay(getUpgradePrice(level - 1), null))
            return level - 1;
        level = Raise(car, type, 1);
        SaveGameHandler.instance.SaveLocal(false);
        return level - 1;
    }

    public void RequestBuyPaint(PaintType type)
    {
        CarInfo info = SaveGameHandler.instance.GetCar();
        Car car = ControlScript.Instance.carData.GetCarFromName(info.name);
        notifications.OpenPaintPurchase(type, () =>
        {
            string paint = type == PaintType.basic ? "Custom" : type == PaintType.silver ? "Silver" : "Gold";
            if (!Pay(getPaintPrice(type), paint + " Paint")) return;
            if (type == PaintType.basic)
                info.CurrentColour = car.GetDefaultColour.name;
            else
                Own(info, paint);
            Bought(paint + " Paint");
        }, car);
    }

    public void RequestPatternPurchese(PatternData pattern)
    {
        notifications.OpenBuyPattern(pattern, p =>
        {
            string name = CustomPatternUI.SplitAtCaptial(p.name);
            if (!Pay(p.price, name)) return;
            Own(SaveGameHandler.instance.GetCar(), p.name);
            Bought(name);
        });
    }

    private static int Raise(CarInfo car, UpgradeType type, int by)
    {
        switch (type)
        {
            case UpgradeType.Acceleration: return car.acceleration += by;
            case UpgradeType.Breakes: return car.brakes += by;
            case UpgradeType.Handeling: return car.handling += by;
            default: return car.topSpeed += by;
        }
    }

    /// <summary>
    /// Takes the price from the coins; never below zero: when they are short nothing is taken and,
    /// for a named item, the missing amount is shown.
    /// </summary>
    private bool Pay(int price, string name)
    {
        int coins = SaveGameHandler.instance.GetScore("Coins");
        if (coins < price)
        {
            if (name != null) notifications.OpenPurchaseErrorCoin(price - coins, name);
            return false;
        }
        SaveGameHandler.instance.IncrementMoney(-price);
        return true;
    }

    private static void Own(CarInfo car, string name)
    {
        for (int i = 0; i < car.paintBought.Length; i++)
            if (car.paintBought[i].name == name) car.paintBought[i].bought = true;
    }

    private void Bought(string name)
    {
        SaveGameHandler.instance.SaveLocal(false);
        notifications.OpenPurchaseSuccess(name, "You bought " + name + " for your " + SaveGameHandler.instance.GetCar().name + ".");
        MainUIControler.Instance.Refresh();
        if (customise.gameObject.activeSelf) customise.Open();
    }
}
