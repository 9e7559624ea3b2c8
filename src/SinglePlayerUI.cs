/*
 * Runs the single-player menu: a mode panel whose buttons set the current mode and its preview
 * sprite, and a map panel used only for free roam. ModeSetUp fills the title, description and
 * score labels from SinglePlayerManager after every mode change. Every mode except FreeRoam starts
 * on the Coliseum map. Free roam instead switches to the map panel and starts from one of the map
 * buttons with the chosen map.
 */
using UnityEngine;

public class SinglePlayerUI : MonoBehaviour {
	[SerializeField] private UILabel ModeTitle;
	[SerializeField] private UILabel ModeDisctription;
	[SerializeField] private UILabel ScoreLable;
	[SerializeField] private UISprite ModeLevel;
	[SerializeField] private Transform VehiclePoint;
	[SerializeField] private UILabel StartButton;
	[SerializeField] private GameObject Modes;
	[SerializeField] private GameObject Maps;

	private SoloGameMode currentmode = SoloGameMode.FreeRoam;

	public void Open()
	{
		gameObject.SetActive(true);
        // Opening always resets to coin mode with its sprite and the mode panel showing, whatever
        // was chosen before.
        currentmode = SoloGameMode.CoinMode;
        ModeLevel.spriteName = "fog arena";
        ModeSetUp();
		Maps.SetActive(false);
		Modes.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void ModeSetUp()
	{
		ModeTitle.text = SinglePlayerManager.Instance.getModeName(currentmode);
		ModeDisctription.text = SinglePlayerManager.Instance.getModeDiscription(currentmode);
		ScoreLable.text = SinglePlayerManager.Instance.getModeScore(currentmode);
		// Choosing free roam switches panels at once through StartMode instead of waiting for the
		// start button.
		if(currentmode == SoloGameMode.FreeRoam){
			StartMode();
		}
		else
		{
			StartButton.text = "Start";
		}
	}

	public void StartMode()
	{
		// For FreeRoam this method only toggles the two panels and the button text; the game
		// itself starts from a StartFreeRoam method.
		if(currentmode != SoloGameMode.FreeRoam)
		{
			SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Coliseum);
		}
		else
		{
			// Example: just after free roam is chosen from the mode panel, the maps are hidden, so
			// they are shown and the button reads back; calling again restores the mode panel.
			if(Maps.activeSelf)
			{
				Maps.SetActive(false);
				Modes.SetActive(true);
				StartButton.text = "Show maps";

			}
			else
			{
				Maps.SetActive(true);
				Modes.SetActive(false);
                StartButton.text = "back";
			}
				

		}

	}

	public void ShowCoinMode(UISprite mode)
	{
		currentmode = SoloGameMode.CoinMode;
		// Each Show method copies the clicked sprite's name into the preview, then rebuilds the
		// labels for the new mode.
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();
	}

	public void ShowPinballMode(UISprite mode)
	{
		currentmode = SoloGameMode.PinballMode;
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();
	}

	public void ShowBowlingMode(UISprite mode)
	{
		currentmode = SoloGameMode.Bowling;
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();
	}

	public void ShowShootingMode(UISprite mode)
	{
		currentmode = SoloGameMode.ShootingRange;
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();

	}

	public void ShowFlagMode(UISprite mode)
	{
		currentmode = SoloGameMode.FlagMode;
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();

	}

	public void ShowStuntMode(UISprite mode)
	{
		currentmode = SoloGameMode.StuntMode;
		ModeLevel.spriteName = mode.spriteName;
		ModeSetUp();
	}
    public void ShowFreeMode(UISprite mode)
    {
        currentmode = SoloGameMode.FreeRoam;
        ModeLevel.spriteName = mode.spriteName;
        ModeSetUp();
    }

	/// <summary>
	/// These run with currentmode, which is FreeRoam whenever the map panel was reached through
	/// ShowFreeMode; they differ only in the map they pass.
	/// </summary>
	public void StartFreeRoamAirport(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Airport);
	}
	public void StartFreeRoamBlockFortt(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.BlockFort);
	}
	public void StartFreeRoamClassicMap(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.ClassicMap);
	}
	public void StartFreeRoamColiseum(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Coliseum);
	}
	public void StartFreeRoamRaceTrack(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.RaceTrack);
	}
	public void StartFreeRoamShoppingMall(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.ShoppingMall);
	}
	public void StartFreeRoamPark(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.GreenHillPark);
	}
	public void StartFreeRoamPort(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Port);
	}
	public void StartFreeRoamAirCraft(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.AircraftCarrier);
	}
	public void StartFreeRoamFarm(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Farm);
	}
	public void StartFreeRoamTown(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Town);
	}
	public void StartFreeRoamIceCap(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.IceCap);
	}
	public void StartFreeRoamUnderwater(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.UnderWater);
	}
	public void StartFreeRoamOffice(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Office);
	}
	public void StartFreeRoamGolf(){
		SinglePlayerManager.Instance.StartGame(currentmode, MapSelection.Golf);
	}

	public void Refresh()
	{
	}
}
