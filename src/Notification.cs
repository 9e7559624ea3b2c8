using UnityEngine;

/// <summary>
/// The dialog under NotificationPannel: title, text and buttons for each kind of message.
/// </summary>
public class Notification : MonoBehaviour
{
    public void OpenConformation(string msg, System.Action callback) { throw new System.NotImplementedException(); }
    public void OpenBuyVehicle(Car vehicle, UIVehicleicon icon, System.Action<Car> buyWithCoinsEvent, bool iapAllowed) { throw new System.NotImplementedException(); }
    public void OpenBuyPattern(PatternData data, System.Action<PatternData> buyWithCoinsEvent) { throw new System.NotImplementedException(); }
    public void OpenPurchaseErrorCoin(int difrence, string purchaseName) { throw new System.NotImplementedException(); }
    public void OpenPurchaseSuccess(string purchaseName, string mainText) { throw new System.NotImplementedException(); }
    public void OpenPaintPurchase(PaintType type, System.Action buyPaint, Car currentcar) { throw new System.NotImplementedException(); }
    public void OpenIapPaint(PurchasableItem item) { throw new System.NotImplementedException(); }
    public void OpenRestoredPurchase(bool restored, string restoredlist) { throw new System.NotImplementedException(); }
    public void OpenIAPFailed(Unibill.PurchaseFailedEvent itemBoughtevent) { throw new System.NotImplementedException(); }
    public void OpenError(string title, string msgBody) { throw new System.NotImplementedException(); }
    public void OpenLoadingMessage(string title, string msgBody) { throw new System.NotImplementedException(); }
    public void OpenReconnecting(string msgBody) { throw new System.NotImplementedException(); }
    public void OpenDailyLogin(int amount, int days, int nextAmount) { throw new System.NotImplementedException(); }
    public void OpenHourLogin(int amount) { throw new System.NotImplementedException(); }
    public void OpenEnjoyingScreen(bool premium, bool amazon) { throw new System.NotImplementedException(); }
    public void ShowPushNote(string message, bool isCoin, string amount) { throw new System.NotImplementedException(); }
    public void Close() { throw new System.NotImplementedException(); }
}
