/*
 * Receives OneSignal push notifications and turns them into in-game popups and credit deposits,
 * and can schedule a bonus notice for this device. A notification that arrives while the app is in
 * focus is shown at once only when scene 1 is loaded. Otherwise it is kept in the static cache and
 * replayed 0.2 seconds after the next Start, or after scene 1 loads. The static fields keep that
 * cache across scene loads, and Instance points at the most recently awakened handler.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NotificationHandler : MonoBehaviour {

	public static bool ShowOnNextLoad = false;
	public static string messageCached;
	public static Dictionary<string, object> additionalDataCached;

	public string NoteID = "non";
	public string pushToken = "non";

	public static NotificationHandler Instance = null;
	void Awake()
	{
		Instance = this;
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID","YOUR_GOOGLE_PROJECT_NUMBER" )
			.HandleNotificationReceived(Instance. HandleNotification)
				.EndInit();
	}


	// Use this for initialization
	void Start () {
		OneSignal.DeleteTag("UITest");
		OneSignal.DeleteTag("Testing2");

		OneSignal.SendTag("Platform", "Android");
		OneSignal.SendTag("Rewards", "Credits");

		if(ShowOnNextLoad)
		{
			// The flag is cleared as soon as the replay is scheduled, so a later load does not
			// show the same notification again.
			Invoke("InvokeNotification", 0.2f);
			ShowOnNextLoad = false;
		}

		OneSignal.IdsAvailable(IdsAvailable);
	}

		void OnLevelWasLoaded(int level){
			if(level == 1)
	   {
			   if(ShowOnNextLoad)
			   {
					Invoke("InvokeNotification", 0.2f);
					ShowOnNextLoad = false;
			   }
	   }
		}
		
		public void InvokeNotification()
		{
			HandleNotification(messageCached, additionalDataCached,false);
		}

	
	/// <summary>
	/// Stores the OneSignal user id in NoteID, which SendBounusNotice targets; until this callback
	/// runs, NoteID keeps its initial value.
	/// </summary>
	private void IdsAvailable (string userID, string pushToken) {
		NoteID = userID;
	}


	public void SendBounusNotice (int time = 60, string msg = "Your Bonus Coins are Ready"  ) {
		if(PlayerPrefs.GetString("Notifications") == "Enabled")
		{
			var options = new Dictionary<string, object>();
			options["contents"] = new Dictionary<string, string>() {{ "en", msg }};
			options ["include_player_ids"] = new List<string> () { NoteID };
			// Example: time = 60 schedules delivery one hour after the current UTC time.
			options["send_after"] = DateTime.Now.ToUniversalTime().AddMinutes(time).ToString("U");

		 	OneSignal.PostNotification(options);
		}
	}
	
	public void HandleNotification(OSNotification note) {
		HandleNotification(note.payload.body, note.payload.additionalData, note.isAppInFocus);
	}

	public void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
		// Notifications not in focus are shown here; when additionalData is null, nothing is shown
		// at all.
		if (!isActive)
		{
			if (additionalData != null) {
				string title = string.Empty;
				if(additionalData.ContainsKey("message"))
				{	title = additionalData["message"].ToString();	}
				else
				{	title = message;}

				if (additionalData.ContainsKey("bonusCredits")) 
				{
					// Example: a bonusCredits value of 50 deposits 50, and the popup line reads
					// "50 bonus credits".
					CurrencyManager.Instance.Deposit(System.Convert.ToInt32(additionalData["bonusCredits"]));
					MainUIControler.Instance.ShowPushNote(title, true, additionalData["bonusCredits"].ToString() + " bonus credits");
				}
				else
				{
					MainUIControler.Instance.ShowPushNote(title, false, string.Empty);
				}
			}
		} 
		else 
		{
			if(Application.loadedLevel == 1)
			{
				HandleNotification(message, additionalData,false);
			}
			else
			{
				ShowOnNextLoad = true;
				messageCached = message;
				additionalDataCached = additionalData;
			}
		}
	}
}
