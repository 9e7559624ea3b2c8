/*
 * End-of-match results for both play styles. FinishSoloMode fills a single text panel, while
 * OpenMultiPlayerResultsScreen fills the multiplayer panel and starts SetupLeftSideShop to build a
 * side shop. That coroutine alternates, run by run, between vehicle upgrades and a car offer made
 * of a paint and two other vehicles, picked at random by getrand and OpenCars. Close hides the
 * screen and resets both panels to their default text, which the next open then overwrites.
 * Refresh rebuilds the side shop when the multiplayer panel is showing.
 */
using UnityEngine;
using System.Collections;

public class ResultsScreen : MonoBehaviour
{
	[SerializeField]
	private SinglePlayerResults SinglePlayer;
	[SerializeField]
	private MultiResults MultiPlayer;

	[SerializeField]
	private InGameUI GameUI;

	/// <summary>
	/// Ordinal text for finishing places 1 to 16, indexed by place minus one.
	/// </summary>
	private string[] positionList = new string[] {"1st","2nd",
	"3rd","4th",
	"5th","6th",
	"7th","8th",
	"9th","10th",
	"11th","12th",
	"13th","14th",
	"15th","16th",};

	/// <summary>
	/// Inspector-bound references for the multiplayer panel; UseUpgrades picks which side shop the
	/// next run shows.
	/// </summary>
	[System.Serializable]
	private struct MultiResults
	{
		public UIWidget MultiPlayer;
		public UILabel ModeNameLabel;
		public UILabel TypeLabel;
		public UILabel PosLabel;
		public UILabel PlayersLabel;
		public UILabel ScoreLabel;

		public UILabel PlaceValueLabel;
		public UILabel PlaceLabel;
		public UILabel BaseCoinLabel;
		public UILabel BonusCoinLabel;

		public UILabel BaseCoinValueLabel;
		public UILabel BonusCoinValueLabel;

		public UISprite TrophySprite;
		public UILabel CountdownValueLabel;

		public GarageIconScript EqupedVehicle;
		public GarageIconScript BuyTexture;
		public GarageIconScript Option1;
		public GarageIconScript Option2;
		public UpgradeButtons[] Upgrades;
		public UILabel UpgradeString;
		public UILabel NextRoundLable;
		public GameObject UpgradeMenu;
		public GameObject CarMenu;
		public bool UseUpgrades;
	}
	[System.Serializable]
	private struct SinglePlayerResults
	{
		public UIWidget SinglePlayer;
		public UILabel Text;
		public GameObject scoreBoard;
	}

	public void Close()
	{
		gameObject.SetActive(false);
		CloseSingle();
		CloseMulti();
	}

	private void CloseSingle()
	{
		SinglePlayer.SinglePlayer.gameObject.SetActive(false);
		SinglePlayer.Text.text = string.Empty;
		SinglePlayer.scoreBoard.SetActive(false);
	}

	public void FinishSoloMode(SoloGameMode soloGameMode, string ModeName, string finaltext, bool showScoreButton)
	{
		gameObject.SetActive(true);
		SoundManager.PlayMusicLoop("ResultsScreen");
		SinglePlayer.SinglePlayer.gameObject.SetActive(true);
		SinglePlayer.Text.text = finaltext;
		SinglePlayer.scoreBoard.SetActive(showScoreButton);
	}

	public void OpenScoreBoard()
	{
		SinglePlayerManager.Instance.ShowScoreboard();
	}

	private void SinglePlayerRefresh()
	{

	}

	private void CloseMulti()
	{
		MultiPlayer.MultiPlayer.gameObject.SetActive(false);
		MultiPlayer.ModeNameLabel.text = string.Empty;
		MultiPlayer.TypeLabel.text = string.Empty;
		MultiPlayer.PosLabel.text = string.Empty;
		MultiPlayer.PlayersLabel.text = string.Empty;
		MultiPlayer.ScoreLabel.text = string.Empty;
		MultiPlayer.PlaceValueLabel.text = string.Empty;
		// These defaults are the ones infection mode replaces, so each open starts from the
		// standard labels.
		MultiPlayer.PlaceLabel.text = "Position:";
		MultiPlayer.BaseCoinLabel.text = "Coins Won:";
		MultiPlayer.BonusCoinLabel.text = "Bonus Coins:";
		MultiPlayer.BaseCoinValueLabel.text = string.Empty;
		MultiPlayer.BonusCoinValueLabel.text = string.Empty;
		MultiPlayer.CountdownValueLabel.text = string.Empty;
		MultiPlayer.EqupedVehicle.Clear();
		MultiPlayer.BuyTexture.Clear();
		MultiPlayer.Option1.Clear();
		MultiPlayer.Option2.Clear();
		MultiPlayer.CarMenu.SetActive(false);
		MultiPlayer.UpgradeMenu.SetActive(false);
	}

	public void OpenMultiPlayerResultsScreen(BaseMode gameMode, int postiion, int coins, int Bonus, PlayerState playerState)
	{
		gameObject.SetActive(true);
		SoundManager.PlayMusicLoop("ResultsScreen");
		StartCoroutine(SetupLeftSideShop());
		MultiPlayer.MultiPlayer.gameObject.SetActive(true);
		MultiPlayer.ModeNameLabel.text = gameMode.ModeName;
		MultiPlayer.TypeLabel.text = gameMode.ScoreType;
		gameMode.OpenScore(MultiPlayer.PosLabel, MultiPlayer.PlayersLabel, MultiPlayer.ScoreLabel);
		// Infection mode uses postiion as an outcome code. 1 with Survivor shows base coins, 1
		// with any other state shows bonus coins, and -1 means the zombies won and shows both.
		// Other values leave the reset labels untouched.
		if(gameMode.ThisMode == ModeType.InfectionMode)
		{
			if (postiion == 1)
			{
				MultiPlayer.BaseCoinLabel.text = "Coins:";

				if (playerState == PlayerState.Survivor)
				{
					MultiPlayer.PlaceLabel.text = "You Escaped";
					MultiPlayer.BaseCoinValueLabel.text = coins.ToString();
				}
				else
				{
					if (playerState == PlayerState.HostZombie)
					{
						MultiPlayer.PlaceLabel.text = "You were the host zombie";
					}
					else
					{
						MultiPlayer.PlaceLabel.text = "You were caught!";
					}
					MultiPlayer.BonusCoinValueLabel.text = Bonus.ToString();
				}
			}
			else if (postiion == -1)
			{
				MultiPlayer.PlaceLabel.text = "Zombies Win";
				MultiPlayer.BaseCoinLabel.text = "Coins:";
				MultiPlayer.BaseCoinValueLabel.text = coins.ToString();
				MultiPlayer.BonusCoinValueLabel.text = Bonus.ToString(); 
			}
		}
		else
		{
			// The colour is reset first because places below third tint the sprite black, and that
			// tint would otherwise carry into the next open.
			MultiPlayer.TrophySprite.color = Color.white;
			switch (postiion)
			{
				case 1:
					MultiPlayer.TrophySprite.spriteName = "trophy gold";
					break;
				case 2:
					MultiPlayer.TrophySprite.spriteName = "trophy silver";
					break;
				case 3:
					MultiPlayer.TrophySprite.spriteName = "trophy bronze";
					break;
				default:
					MultiPlayer.TrophySprite.spriteName = "trophy white";
					MultiPlayer.TrophySprite.color = Color.black;
					break;
			}
			// The place must be 1 to 16 here; for example, 4 reads index 3, "4th".
			MultiPlayer.PlaceValueLabel.text = positionList[postiion - 1];
			MultiPlayer.BaseCoinValueLabel.text = coins.ToString();
			// A zero or negative bonus leaves the bonus value blank.
			if (Bonus > 0)
			{
				MultiPlayer.BonusCoinValueLabel.text = Bonus.ToString();
			}
			else
			{
				MultiPlayer.BonusCoinValueLabel.text = string.Empty;
			}
		}
		MultiPlayer.NextRoundLable.text = "Next Map:" + RandomMatchmaker.Instance.mapList.getNextMapName() + " starts in:";
	}

	/// <summary>
	/// Each branch waits for the end of the frame before finishing. UseUpgrades flips only once the
	/// run completes, so the next opening or refresh shows the other panel.
	/// </summary>
	IEnumerator SetupLeftSideShop()
	{
		CarInfo info = SaveGameHandler.instance.GetCar();
		if (MultiPlayer.UseUpgrades)
		{
			MultiPlayer.UpgradeMenu.SetActive(true);
			MultiPlayer.CarMenu.SetActive(false);
			setUpgrades(info);
			yield return new WaitForEndOfFrame();
		}
		else
		{
			MultiPlayer.UpgradeMenu.SetActive(false);
			MultiPlayer.CarMenu.SetActive(true);
			CarData data = ControlScript.Instance.carData;
			Car CarDetails = data.GetCarFromID(SaveGameHandler.instance.GetEquippedVehicle());
			UIVehicleicon icon = MainUIControler.Instance.getIcon(CarDetails.GetVehicleType);
			MultiPlayer.EqupedVehicle.SetUp(info, CarDetails, icon);
			yield return new WaitForEndOfFrame();
			bool owned = false;
			if (CarDetails.isCustomizable)
			{
				// getrand reports through owned whether the offered paint is already bought, and
				// BuyTexture is set up with that flag.
				PatternData PatternToBeBought = getrand(data, info, ref owned);
				MultiPlayer.BuyTexture.SetUp(PatternToBeBought, owned, icon);
			}
			else
			{
				MultiPlayer.BuyTexture.TextureUnavilable();
			}
			OpenCars(data);
		}
		MultiPlayer.UseUpgrades = !MultiPlayer.UseUpgrades;
	}
	private void setUpgrades(CarInfo info)
	{
		MultiPlayer.UpgradeString.text = "Upgrade your vehicle: " + info.name;
		foreach (UpgradeButtons button in MultiPlayer.Upgrades)
		{
			button.SetUp(info);
		}
	}
	/// <summary>
	/// Picks uniformly among the car's unbought paints, skipping Silver, Gold and Police. When none
	/// remain, Owned is set true and a random pattern from CarData is returned instead.
	/// </summary>
	private PatternData getrand(CarData data, CarInfo info, ref bool Owned)
	{
		BetterList<global::Owned> notOwned = new BetterList<global::Owned>();
		foreach (global::Owned paint in info.paintBought)
		{
			if (!paint.bought && paint.name != "Silver" && paint.name != "Gold" && paint.name != "Police")
			{
				notOwned.Add(paint);
			}
		}
		if (notOwned.size == 0)
		{
			Owned = true;
			return data.GetRandomPatternResults();
		}
		else
		{
			Owned = false;
			int index = Random.Range(0, notOwned.size);
			return data.GetPatternbyName(notOwned[index].name);
		}
	}

	/// <summary>
	/// Builds two car offers. Owned cars other than the equipped one go to Owned, and locked cars
	/// bought with gems or coins go to notOwned. Locked cars are preferred; owned cars only fill
	/// slots that locked ones cannot.
	/// </summary>
	private void OpenCars(CarData data)
	{
		BetterList<Car> notOwned = new BetterList<Car>();
		BetterList<Car> Owned = new BetterList<Car>();

		Car thisCar;
		int currentCar = SaveGameHandler.instance.GetEquippedVehicle();

		for (int i = 0; i < data.NumberOfCars; i++)
		{
			thisCar = data.GetCarFromIterator(i);
			if (SaveGameHandler.instance.GetCar(thisCar.GetSaveName).unlocked)
			{
				if(thisCar.GetOldID != currentCar)
				{
					Owned.Add(thisCar);
				}
			}
			else if (thisCar.GetPurchaseType == TransactionType.Gems || thisCar.GetPurchaseType == TransactionType.Coins)
			{
				notOwned.Add(thisCar);
			}
		}
		int size = notOwned.size;
		int index1 = 0;
		int index2 = 1;

		if (size > 1)
		{
			// Range is max-exclusive, so index1 falls in 1..size-1 and index2 in 0..size-1. On a
			// tie, index2 becomes 0, which keeps the two distinct. For example, size 5 drawing 3
			// and 3 gives 3 and 0.
			index1 = Random.Range(1, size);
			index2 = Random.Range(0, size);
			if (index1 == index2)
			{
				index2 = 0;
			}
		}
		else if ( size == 1 )
		{
			index1 = 0;
			index2 = 1;

			// With a single locked car, a random owned car, if there is one, fills the second slot
			// at index 1.
			if (Owned.size > 0) notOwned.Add(Owned[Random.Range(0, Owned.size)]);
		}
		else if (size == 0)
		{
			// With no locked cars, up to two owned cars are copied into notOwned and offered from
			// indices 0 and 1.
			size = Owned.size;

			index1 = Random.Range(1, size);
			index2 = Random.Range(0, size);

			if (index1 == index2)
			{
				index2 = 0;
			}
			if (size > 1) notOwned.Add(Owned[index1]);
			if (size > 0) notOwned.Add(Owned[index2]);

			// notOwned was empty, so the copied cars now sit at its start and the slots read
			// indices 0 and 1.
			index1 = 0;
			index2 = 1;
		}

		// A slot with no car to offer is left empty.
		if (index1 < notOwned.size) MultiPlayer.Option1.SetUp(SaveGameHandler.instance.GetCar(notOwned[index1].GetSaveName), notOwned[index1], MainUIControler.Instance.getIcon(notOwned[index1].GetVehicleType), false);
		if (index2 < notOwned.size) MultiPlayer.Option2.SetUp(SaveGameHandler.instance.GetCar(notOwned[index2].GetSaveName), notOwned[index2], MainUIControler.Instance.getIcon(notOwned[index2].GetVehicleType), false);
	}

	/// <summary>
	/// Whole seconds with rounding, for example 4.6 shows "5".
	/// </summary>
	public void UpdateTimer(float resultsTimer)
	{
		MultiPlayer.CountdownValueLabel.text = resultsTimer.ToString("0");
	}

	public void OpenQuit()
	{
		MainUIControler.Instance.OpenQuit(GameUI.ClickedQuit);
	}

	/// <summary>
	/// The four garage icons are cleared before SetupLeftSideShop restarts, so no earlier offer
	/// lingers in a slot the new run leaves empty.
	/// </summary>
	private void MultiplayerRefesh()
	{
		Vehicles CarType = MultiPlayer.EqupedVehicle.CurrnetVehicleType;
		MultiPlayer.EqupedVehicle.Clear();
		MultiPlayer.BuyTexture.Clear();
		MultiPlayer.Option1.Clear();
		MultiPlayer.Option2.Clear();
		
		StartCoroutine(SetupLeftSideShop());
		
	}
	public void Refresh()
	{
		// The multiplayer panel's visibility decides which view is rebuilt; otherwise
		// SinglePlayerRefresh is called.
		if(MultiPlayer.MultiPlayer.gameObject.activeSelf)
		{
			MultiplayerRefesh();
		}
		else
		{
			SinglePlayerRefresh();
		}
	}
}
