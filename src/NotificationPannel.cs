#pragma warning disable 414
using UnityEngine;

public class NotificationPannel : MonoBehaviour
{
	[SerializeField]
	public UISprite Dimmer;

	[SerializeField]
	private Notification NotificationObject;
	[SerializeField]
	private Camera NoteCam;
	[SerializeField]
	private AchievementPopupAnimation AchievementPrefab;
	[SerializeField]
	private AchievementPopupAnimation AchievementDisplay;
	[SerializeField]
	private UILabel LoadingText;
	[SerializeField]
	private UIWidget QuitMenu;
	[SerializeField]
	private System.Action QuitAction;
	public bool Open = false;

	public bool reconnecting = false;
	public ReconnectionState recState;

	/// <summary>
	/// Set by the first instance to wake; any later copy destroys itself in Awake.
	/// </summary>
	private static NotificationPannel Instance;
	// Use this for initialization
	private void Awake()
	{
		// Any later instance is deactivated and destroyed at once, so the first one stays the only
		// panel.
		if (Instance)
		{
			gameObject.SetActive(false);
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(this);
			Instance = this;
		}
	}

	public void OpenConformation(string msg, System.Action Callback)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenConformation(msg, Callback);
	}

	public void OpenBuyVehicle(Car Vehicle, UIVehicleicon IcontoPass, System.Action<Car> BuyWithCoinsEvent, bool IapAllowed = true)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenBuyVehicle(Vehicle, IcontoPass, BuyWithCoinsEvent, IapAllowed);
	}

	public void OpenBuyPattern(PatternData Data, System.Action<PatternData> BuyWithCoinsEvent)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenBuyPattern(Data, BuyWithCoinsEvent);
	}

	public void OpenPurchaseErrorCoin(int difrence, string PurchaseName)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenPurchaseErrorCoin(difrence, PurchaseName);
	}

	public void OpenPurchaseSuccess(string PurchaseName, string MainText)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenPurchaseSuccess(PurchaseName, MainText);
	}

	public void OpenPaintPurchase(PaintType type, System.Action BuyPaint, Car currentcar)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenPaintPurchase(type, BuyPaint, currentcar);
	}

	public void OpenIapPaint(PurchasableItem item)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenIapPaint(item);
	}

	public void OpenRestoredPurchase(bool restored, string restoredlist)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenRestoredPurchase(restored, restoredlist);
	}
	public void OpenIAPFailed(Unibill.PurchaseFailedEvent itemBoughtevent)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenIAPFailed(itemBoughtevent);
	}


	/// <summary>
	/// Resets every overlay the panel owns: the quit menu hides, QuitAction falls back to Close,
	/// and the loading text is emptied. The camera stays on only while an achievement display
	/// exists or the notification object is still active.
	/// </summary>
	public void Close()
	{
		if (NotificationObject.gameObject.activeSelf)
		{
			NotificationObject.Close();
		}
		Dimmer.gameObject.SetActive(false);
		QuitMenu.gameObject.SetActive(false);
		Open = false;
		QuitAction = Close;
		LoadingText.text = string.Empty;
		ActivateCam(AchievementDisplay != null);
	}

	public void OpenError(string Title, string MsgBody)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenError(Title, MsgBody);
	}

	public void OpenLoadingMessage(string Title, string MsgBody)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenLoadingMessage(Title, MsgBody);
	}

	public void OpenReconnect(string MsgBody, ReconnectionState rState)
	{
		// The reconnection state is stored before the message opens, so it is already set while
		// the message is on screen.
		recState = rState;
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		NotificationObject.OpenReconnecting(MsgBody);
	}

	/// <summary>
	/// A request to turn the camera off is overridden while the notification object is active.
	/// Hiding the loading overlay or finishing an achievement therefore never blanks a dialog still
	/// on screen.
	/// </summary>
	public void ActivateCam(bool active)
	{
		if (NotificationObject.gameObject.activeSelf)
		{
			active = true;
		}
		NoteCam.gameObject.SetActive(active);
	}

	/// <summary>
	/// Like the other reward and prompt openers below, this does nothing while a notification is
	/// already shown, so it never replaces a message the player has not closed.
	/// </summary>
	public void OpenDailyLogin(int amount, int days, int nextAmount)
	{
		if (!NotificationObject.gameObject.activeSelf)
		{
			Dimmer.gameObject.SetActive(true);
			ActivateCam(true);
			Open = true;
			NotificationObject.OpenDailyLogin(amount, days, nextAmount);
		}
	}

	public void OpenHourLogin(int amount)
	{
		if (!NotificationObject.gameObject.activeSelf)
		{
			Dimmer.gameObject.SetActive(true);
			ActivateCam(true);
			Open = true;
			NotificationObject.OpenHourLogin(amount);
		}
	}

	/// <summary>
	/// Shown only when the RateUsReminder preference equals 1; a missing key reads 0 and shows
	/// nothing.
	/// </summary>
	public void OpenRateScreen()
	{
		if (PlayerPrefs.GetInt("RateUsReminder") == 1)
		{
			if (!NotificationObject.gameObject.activeSelf)
			{
				Dimmer.gameObject.SetActive(true);
				ActivateCam(true);
				Open = true;
				NotificationObject.OpenEnjoyingScreen( ControlScript.Instance.premiumVersion , ControlScript.Instance.amazonVersion );
			}
		}
	}

	public void ShowPushNote(string Message, bool isCoin = false, string amount = "")
	{
		if (!NotificationObject.gameObject.activeSelf)
		{
			Dimmer.gameObject.SetActive(true);
			ActivateCam(true);
			Open = true;
			NotificationObject.ShowPushNote(Message, isCoin, amount);
		}
	}

	/// <summary>
	/// The first achievement instantiates the popup from the prefab under this panel at local
	/// position (0, 350) with unit scale; later achievements queue onto that same instance.
	/// </summary>
	public void QueueNewAchievement(Achievement achievement)
	{
		ActivateCam(true);
		if (AchievementDisplay != null)
		{
			AchievementDisplay.QueueNewAchievement(achievement, true);
		}
		else
		{
			AchievementDisplay = Instantiate(AchievementPrefab) as AchievementPopupAnimation;
			AchievementDisplay.transform.parent = transform;
			AchievementDisplay.transform.localPosition = new Vector3(0f, 350f);
			AchievementDisplay.transform.localScale = new Vector3(1f, 1f, 1f);
			AchievementDisplay.QueueNewAchievement(achievement, this);
		}

	}

	/// <summary>
	/// The camera goes off unless a notification still needs it.
	/// </summary>
	public void AchievementDone()
	{
		if (!NotificationObject.gameObject.activeSelf)
		{
			ActivateCam(false);
		}
	}

	/// <summary>
	/// While loading, the dimmer's 2D collider is disabled; passing false hides the dimmer and text
	/// and enables the collider again. The message is written even when hiding.
	/// </summary>
	public void SetLoading(bool active, string msg = "Loading")
	{
		Dimmer.gameObject.SetActive(active);
		Dimmer.gameObject.collider2D.enabled = !active;
		LoadingText.text = msg;
		ActivateCam(active);
		LoadingText.gameObject.SetActive(active);
	}

	public void OpenQuit(System.Action QuitEvent)
	{
		Dimmer.gameObject.SetActive(true);
		ActivateCam(true);
		Open = true;
		QuitAction = QuitEvent;
		QuitMenu.gameObject.SetActive(true);
	}

	/// <summary>
	/// QuitAction runs before Close because Close replaces it with Close itself; the rate prompt
	/// then opens if its preference allows.
	/// </summary>
	public void ActivateQuitEvent()
	{
		QuitAction();
		Close();
		OpenRateScreen();
	}
}
