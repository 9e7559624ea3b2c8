/*
 * Drives the shop panel. Opening it initializes Unity Ads for the running platform and builds one
 * button per purchasable item; closing it destroys those buttons, so the next open rebuilds them
 * from the current save state. Item lists come from Unibiller in a fixed eight-slot order that
 * SetUpIaps and Refresh index directly: slot 0 is the premium unlock, and slots 2 and 3 are the
 * boosts. A rewarded video and an hourly bonus also credit currency through CurrencyManager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShopControler : MonoBehaviour
{
	[SerializeField] private List<IAPMenuButton> Iaps;
	[SerializeField] private IAPMenuButton IapPrefab;
	[SerializeField] private UIGrid Grid;
	[SerializeField] private UIScrollView View;
	[SerializeField] private UILabel AddResult;
	
	public void Open()
	{
		gameObject.SetActive(true);
		AddResult.text = string.Empty;

		if (UnityEngine.Advertisements.Advertisement.isSupported)
		{
			if (Application.platform==RuntimePlatform.Android)
			{
				UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_ANDROID_GAME_ID");
			}
			else if (Application.platform==RuntimePlatform.IPhonePlayer)
			{
				UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_IOS_GAME_ID");
			}
			else if (Application.platform==RuntimePlatform.WindowsEditor)
			{
                // The Windows editor reuses the Android game id.
                UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_ANDROID_GAME_ID");
			}
		}

		StartCoroutine(SetUpIaps());
	}
	public IEnumerator SetUpIaps()
	{
		// Buttons are built only when the list is empty, which Close guarantees; reopening without
		// closing only repositions the grid.
		if (Iaps.Count == 0) 
		{
                View.ResetPosition();
                PurchasableItem[] items;
                // premiumVersion selects the unsuffixed product ids from getPre; otherwise getFree
                // appends the version suffix.
                if (ControlScript.Instance.premiumVersion)
                    items = getPre();
                else
                    items = getFree();
                foreach(PurchasableItem item in items)
                {
				IAPMenuButton button = Instantiate(IapPrefab) as IAPMenuButton;
				button.Set(item);
				button.transform.parent = Grid.transform;
				// Scale is reset to 1 after reparenting under the grid so each button keeps its
				// designed size.
				button.transform.localScale = new Vector3(1,1,1);
                Iaps.Add(button);
                    Grid.Reposition();
					View.ResetPosition();
				}

				if (ControlScript.Instance.unlockedPremiumVersion || ControlScript.Instance.premiumVersion)
					Iaps[0].Own();

				// At boost level 4, both the single-boost slot and the all-boost slot are shown as
				// owned.
				if (SaveGameHandler.instance.GetBoostLevel() == 4)
				{
					Iaps[2].Own();
					Iaps[3].Own();
				}

				// These indexes assume the eight-slot order built by getFree and getPre.
				Iaps[0].SetIcon("no ads", 0);
				Iaps[1].SetIcon("unlock all", 2);
				Iaps[2].SetIcon("25 boost", 4);
				Iaps[3].SetIcon("100 boost", 6);
				
				Iaps[4].SetIcon("Coins1", 1);
				Iaps[5].SetIcon("Coins2", 3);
				Iaps[6].SetIcon("Coins3", 5);
				Iaps[7].SetIcon("Coins4", 7);

				Grid.Reposition();
				View.ResetPosition();
		}
		else
			yield return new WaitForEndOfFrame();
		
		// The grid is repositioned again after a frame has ended, on both the build path and the
		// already-built path.
		yield return new WaitForEndOfFrame();
		Grid.Reposition();
		View.ResetPosition();
		yield return new WaitForEndOfFrame();
	}

	public void Refresh()
	{
		// With no buttons built there is nothing to refresh; ownership is reapplied after each
		// button's own Refresh.
		if (Iaps.Count != 0)
		{
            foreach (IAPMenuButton button in Iaps)
			{
				button.Refresh();
			}

			if (ControlScript.Instance.unlockedPremiumVersion || ControlScript.Instance.premiumVersion)
				Iaps[0].Own();
			
			if (SaveGameHandler.instance.GetBoostLevel() == 4)
			{
				Iaps[2].Own();
				Iaps[3].Own();
			}
		}
	}
    PurchasableItem[] getFree()
    {
        PurchasableItem[] IPs = new PurchasableItem[8];
        string Vend = CurrencyManager.getVestionAppend();
        IPs[0] = Unibiller.GetPurchasableItemById("com.fog.unlockpremium" + Vend);
        IPs[1] = Unibiller.GetPurchasableItemById("com.fog.unlockall" + Vend);
        // Slot 2 offers the next boost: level 0 gives boost1, 1 gives boost2, 2 gives boost3, and
        // any other level, including 3 and 4, gives boost4.
        switch (SaveGameHandler.instance.GetBoostLevel())
        {
            case 0: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost1" + Vend);
                break;
            case 1: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost2" + Vend);
                break;
            case 2: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost3" + Vend);
                break;
            default: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost4" + Vend);
                break;
        }
        IPs[3] = Unibiller.GetPurchasableItemById("com.fog.allboost" + Vend);
        IPs[4] = Unibiller.GetPurchasableItemById("com.fog.500credits" + Vend);
        IPs[5] = Unibiller.GetPurchasableItemById("com.fog.2000credits" + Vend);
        IPs[6] = Unibiller.GetPurchasableItemById("com.fog.5000credits" + Vend);
        IPs[7] = Unibiller.GetPurchasableItemById("com.fog.20000credits" + Vend);
        
        return IPs;
    }
    PurchasableItem[] getPre()
    {
        PurchasableItem[] IPs = new PurchasableItem[8];
        // Slot 0 uses a different product id here than the premium unlock in the free list.
        IPs[0] = Unibiller.GetPurchasableItemById("com.fog.unlockpremiumfree");
        IPs[1] = Unibiller.GetPurchasableItemById("com.fog.unlockall");
        switch (SaveGameHandler.instance.GetBoostLevel())
        {
            case 0: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost1");
                break;
            case 1: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost2");
                break;
            case 2: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost3");
                break;
            default: IPs[2] = Unibiller.GetPurchasableItemById("com.fog.boost4");
                break;
        }
        IPs[3] = Unibiller.GetPurchasableItemById("com.fog.allboost");
        IPs[4] = Unibiller.GetPurchasableItemById("com.fog.500credits");
        IPs[5] = Unibiller.GetPurchasableItemById("com.fog.2000credits");
        IPs[6] = Unibiller.GetPurchasableItemById("com.fog.5000credits");
        IPs[7] = Unibiller.GetPurchasableItemById("com.fog.20000credits");
        
        return IPs;
    }
	
	public void Close()
	{
		gameObject.SetActive(false);

		if (Iaps.Count != 0)
		{
			for(int i=0; i<Iaps.Count; i++)
			{
				Destroy(Iaps[i].gameObject);
			}
			// A fresh list leaves Count at zero, so the next SetUpIaps builds the buttons again.
			Iaps = null;
			Iaps = new List<IAPMenuButton> ();
		}
	}

	public void ShowVideoAd()
	{
		if(UnityEngine.Advertisements.Advertisement.IsReady()){
			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback += videoCallback;
            // videoCallback clears this flag whatever the result; when no ad is ready, the flag is
            // never set.
            PhotonController.Instance.ShowingAdvert = true;
            UnityEngine.Advertisements.Advertisement.Show(null, options);
			
		}else{
			AddResult.text = "Video Error";
		}
	}
	public void collectHourBonus()
	{
		string s = CurrencyManager.GetNistTime().ToString();
		// A string outside 15 to 22 characters is treated as a failed time fetch, and no bonus is
		// paid.
		if(s.Length > 22 || s.Length < 15)
		{
			Debug.LogError("Getting Nist Time Failed, don't give hourly bonus.");
			return;
		}
		string[] NistSplit = s.Split(new char[4] { '/', ':', ' ', '.' });
		string[] LastLogSplit = SaveGameHandler.instance.GetLastLoginDate().Split(new char[4] { '/', ':', ' ', '.' });

		// Paid once more than 60 whole minutes have passed since the last collection, dates included.
		if(DateTime.Parse(s).Ticks / TimeSpan.TicksPerMinute - DateTime.Parse(SaveGameHandler.instance.GetLastLoginDate()).Ticks / TimeSpan.TicksPerMinute > 60)
		{
			// Storing the same string that was just parsed means the next comparison parses the
			// same format. Example: a saved 10:00 and a current 11:00 on the same day give 60, so
			// no bonus; 11:01 gives 61 and pays hourBonus(10).
			SaveGameHandler.instance.SetLastLoginDate(s);
			CurrencyManager.Instance.hourBonus(10);
            DB.Log(DB.Dave, "Hour Bonus Collected");
		}
		else
		{
            // The reason is only for the log and compares the fourth and fifth fields of both
            // split strings; if neither test holds, it stays empty.
            string reason = string.Empty;
            if (LastLogSplit[3] == NistSplit[3]) reason = "Same hour on save and system.";
            else if (Int32.Parse(LastLogSplit[4]) >= Int32.Parse(NistSplit[4])) reason = "Saved minute [" + LastLogSplit[4] + "] >= System Minute [" + NistSplit[4] + "]";
            DB.Log(DB.Dave, "Hour Bonus Not Available: " + reason);
		}
	}

	public void videoCallback(UnityEngine.Advertisements.ShowResult videoResult){
		if(videoResult == UnityEngine.Advertisements.ShowResult.Failed){
			AddResult.text = "Video failed";
		}else if (videoResult == UnityEngine.Advertisements.ShowResult.Skipped){
			//Player Closed the ad.			
			AddResult.text = "Video skipped!";
		}else if (videoResult == UnityEngine.Advertisements.ShowResult.Finished){
			AddResult.text = "+15 bonus credits!";
			// Only a finished video deposits 15 credits; a failed or skipped video just updates
			// the label.
			CurrencyManager.Instance.Deposit(15);
		}	
        PhotonController.Instance.ShowingAdvert = false;
	}
}
