/*
 * Every Open method fills one shared dialog through Show. Show's confirm and cancel strings decide
 * which buttons appear, and null hides a button: OK-only dialogs hide Cancel, and loading or
 * reconnecting dialogs show no button at all. The confirm callback waits in ConfirmAction until
 * Confirm runs it. Coin purchases go back through the caller's delegates, while the store purchase
 * starts Unibiller directly.
 */
using UnityEngine;

/// <summary>
/// The dialog under NotificationPannel: title, text and buttons for each kind of message.
/// Confirm closes the panel, then runs the callback the dialog was opened with; Cancel only closes.
/// </summary>
public class Notification : MonoBehaviour
{
    [SerializeField] private NotificationPannel Pannel;
    [SerializeField] private UILabel TitleLabel;
    [SerializeField] private UILabel TextLabel;
    [SerializeField] private GameObject ConfirmButton;
    [SerializeField] private UILabel ConfirmLabel;
    [SerializeField] private GameObject CancelButton;
    [SerializeField] private UILabel CancelLabel;
    [SerializeField] private Transform IconPoint;

    /// <summary>
    /// Holds at most one callback. A new Show replaces a pending one without running it.
    /// </summary>
    private System.Action ConfirmAction;

    private void Show(string title, string text, string confirm, string cancel = null, System.Action confirmAction = null)
    {
        gameObject.SetActive(true);
        TitleLabel.text = title;
        TextLabel.text = text;
        // Only null hides a button; an empty string would show a button with a blank label.
        ConfirmButton.SetActive(confirm != null);
        ConfirmLabel.text = confirm ?? string.Empty;
        CancelButton.SetActive(cancel != null);
        CancelLabel.text = cancel ?? string.Empty;
        ConfirmAction = confirmAction;
    }

    public void Confirm()
    {
        // The callback runs after the panel has closed, so a dialog it opens, such as a purchase
        // error, stays up. The local copy keeps the callback even if closing resets ConfirmAction.
        System.Action action = ConfirmAction;
        Pannel.Close();
        if (action != null) action();
    }

    public void Cancel()
    {
        Pannel.Close();
    }

    public void OpenConformation(string msg, System.Action callback) { Show("ARE YOU SURE?", msg, "YES", "NO", callback); }

    public void OpenBuyVehicle(Car vehicle, UIVehicleicon icon, System.Action<Car> buyWithCoinsEvent, bool iapAllowed)
    {
        // Example: a Tank priced 500 gives "BUY TANK" and "Unlock it for 500 Credits?", plus the
        // unlock-all line when iapAllowed is set.
        Show("BUY " + vehicle.GetVehicleType.ToString().ToUpper(), "Unlock it for " + vehicle.price + " Credits?" + (iapAllowed ? "\nOr unlock every vehicle in the shop." : string.Empty),
            "BUY", "CANCEL", () => buyWithCoinsEvent(vehicle));
        // The model icon moves under the dialog only when one is given.
        if (icon) icon.SetParent(IconPoint);
    }

    public void OpenBuyPattern(PatternData data, System.Action<PatternData> buyWithCoinsEvent)
    {
        // The lambda captures data, so the delegate receives the pattern this dialog showed.
        Show("BUY " + data.name.ToUpper(), "Unlock this pattern for " + data.price + " Credits?", "BUY", "CANCEL", () => buyWithCoinsEvent(data));
    }

    /// <summary>
    /// Example: PurchaseManager passes price minus coins, so Gold Paint at 2500 with 2200 coins
    /// reads "You need 300 more Credits for Gold Paint."
    /// </summary>
    public void OpenPurchaseErrorCoin(int difrence, string purchaseName) { Show("NOT ENOUGH CREDITS", "You need " + difrence + " more Credits for " + purchaseName + ".", "OK"); }
    public void OpenPurchaseSuccess(string purchaseName, string mainText) { Show(purchaseName, mainText, "OK"); }

    public void OpenPaintPurchase(PaintType type, System.Action buyPaint, Car currentcar)
    {
        // basic and PatternOrColour share 0, so the basic paint is named here rather than by the enum.
        string paint = type == PaintType.basic ? "basic" : type.ToString();
        Show("BUY " + paint.ToUpper() + " PAINT", "Unlock " + paint + " paint for your " + currentcar.GetVehicleType + "?", "BUY", "CANCEL", buyPaint);
    }

    public void OpenIapPaint(PurchasableItem item)
    {
        // A failure of this purchase comes back through Unibiller's onPurchaseFailed event, which
        // PurchaseManager turns into OpenIAPFailed.
        Show(item.name, item.description + "\n" + item.localizedPriceString, "BUY", "CANCEL", () => Unibiller.initiatePurchase(item, string.Empty));
    }

    public void OpenRestoredPurchase(bool restored, string restoredlist) { Show(restored ? "PURCHASES RESTORED" : "NOTHING TO RESTORE", restoredlist, "OK"); }
    public void OpenIAPFailed(Unibill.PurchaseFailedEvent itemBoughtevent) { Show("PURCHASE FAILED", itemBoughtevent.Message, "OK"); }
    public void OpenError(string title, string msgBody) { Show(title, msgBody, "OK"); }
    /// <summary>
    /// These have no buttons, so only code closing the panel can dismiss them.
    /// </summary>
    public void OpenLoadingMessage(string title, string msgBody) { Show(title, msgBody, null); }
    public void OpenReconnecting(string msgBody) { Show("RECONNECTING", msgBody, null); }

    public void OpenDailyLogin(int amount, int days, int nextAmount)
    {
        // Example: days 3, amount 100 and nextAmount 150 read "Day 3: +100 Credits", then "Come
        // back tomorrow for 150 Credits." COLLECT has no callback and only closes the dialog.
        Show("DAILY BONUS", "Day " + days + ": +" + amount + " Credits\nCome back tomorrow for " + nextAmount + " Credits.", "COLLECT");
    }

    public void OpenHourLogin(int amount) { Show("HOURLY BONUS", "+" + amount + " Credits", "COLLECT"); }

    /// <summary>
    /// RATE stops the reminder; LATER keeps it for the next quit.
    /// </summary>
    public void OpenEnjoyingScreen(bool premium, bool amazon)
    {
        Show("ENJOYING THE GAME?", (premium ? "Thank you for going premium!\n" : string.Empty) + "Please rate us on " + (amazon ? "the Amazon Appstore." : "Google Play."),
            "RATE", "LATER", () => PlayerPrefs.SetInt("RateUsReminder", 0));
    }

    /// <summary>
    /// Only a coin note appends the amount, on its own line after a plus sign.
    /// </summary>
    public void ShowPushNote(string message, bool isCoin, string amount) { Show(isCoin ? "BONUS CREDITS!" : "NOTICE", message + (isCoin ? "\n+" + amount : string.Empty), "OK"); }

    public void Close()
    {
        // Clears every label so a later dialog with fewer buttons shows no stale text.
        TitleLabel.text = TextLabel.text = ConfirmLabel.text = CancelLabel.text = string.Empty;
        // Dropped so that no later Confirm can run the callback of a dialog that was closed.
        ConfirmAction = null;
        gameObject.SetActive(false);
    }
}
