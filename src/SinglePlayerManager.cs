using UnityEngine;

/// <summary>
/// Starts, resets and quits the single-player modes that sit beside it on this object.
/// </summary>
public class SinglePlayerManager : MonoBehaviour
{
    public static SinglePlayerManager Instance;

    // Scene 0 is the title and scene 1 the menu; the maps' scenes follow in MapSelection order.
    const int FirstMapLevel = 2;

    public GameObject vehicle;
    public MapController mapController;

    [SerializeField] VehicleParent[] vehiclePrefabs;
    [SerializeField] GameUIControlScript gameControls;

    ISinglePlayerGameMode _mode;
    SoloGameMode _nextMode;
    bool _loading;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (vehicle && _mode != null && _mode.IsActive())
            gameControls.RunUpdate();
    }

    ISinglePlayerGameMode GetMode(SoloGameMode mode)
    {
        switch (mode)
        {
            case SoloGameMode.FreeRoam: return GetComponent<SoloFreeRoam>();
            case SoloGameMode.PinballMode: return GetComponent<PinballMode>();
            case SoloGameMode.Bowling: return GetComponent<SoloBowlingMode>();
            case SoloGameMode.ShootingRange: return GetComponent<ShootingRangeMode>();
            case SoloGameMode.FlagMode: return GetComponent<SoloFlagMode>();
            case SoloGameMode.StuntMode: return GetComponent<SoloStuntMode>();
            default: return GetComponent<SoloCoinMode>();
        }
    }

    /// <summary>
    /// Loads the map (pinball and bowling have their own); the game starts once it is loaded.
    /// </summary>
    public void StartGame(SoloGameMode mode, MapSelection map)
    {
        if (mode == SoloGameMode.PinballMode)
            map = MapSelection.Pinball;
        else if (mode == SoloGameMode.Bowling)
            map = MapSelection.Bowling;
        _nextMode = mode;
        _loading = true;
        Application.LoadLevel(FirstMapLevel + (int)map);
    }

    /// <summary>
    /// Spawns the equipped car on the new map, hands it to the in-game controls, counts a game
    /// for it and starts the mode.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (!_loading)
            return;
        _loading = false;
        mapController = FindObjectOfType<MapController>();
        Vehicles type = ControlScript.Instance.carData.GetCarFromID(SaveGameHandler.instance.GetEquippedVehicle()).GetVehicleType;
        foreach (VehicleParent prefab in vehiclePrefabs)
            if (prefab.getthisVehicle == type)
                vehicle = ((VehicleParent)Instantiate(prefab)).gameObject;
        ControlScript.Instance.newVehicle = vehicle;
        AchievementTriggerManager.Instance.CurrentVehicle = type;
        mapController.SinglePlayerSetup(vehicle);
        gameControls.Activate(true);
        gameControls.GiveCar(vehicle.GetComponent<VehicleParent>());
        SaveGameHandler.instance.GetCar().gamesPlayed++;
        SaveGameHandler.instance.SaveLocal(false);
        SoundManager.PlayRandomMusicLoop("LevelMusic");
        _mode = GetMode(_nextMode);
        _mode.InitialiseMode();
    }

    public string getModeName(SoloGameMode mode)
    {
        return GetMode(mode).GetModeName();
    }

    public string getModeDiscription(SoloGameMode mode)
    {
        return GetMode(mode).GetModeDescription();
    }

    public string getModeScore(SoloGameMode mode)
    {
        return GetMode(mode).GetModeScore();
    }

    public void ShowScoreboard()
    {
        _mode.ShowScoreBoard();
    }

    public void Reset()
    {
        _mode.ModeReset();
    }

    /// <summary>
    /// Ends the mode and takes the car and the in-game controls away.
    /// </summary>
    public void Quit()
    {
        _mode.ModeQuit();
        _mode = null;
        gameControls.Close();
        Destroy(vehicle);
        vehicle = null;
    }
}
