using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// Joins and hosts multiplayer rooms and holds the round's mode.
/// </summary>
public class RandomMatchmaker : MonoBehaviour
{
    public static RandomMatchmaker Instance;

    public MapList mapList;
    public BaseMode gameMode;
    public ShootingMode shootingMode;
    public RaceBattleMode raceBattleMode;

    /// <summary>
    /// Every mode a hosted room can play.
    /// </summary>
    [SerializeField]
    private BaseMode[] modes;
    [SerializeField]
    private int maxPlayers = 8;
    [SerializeField]
    private VehicleParent[] vehicles;
    [SerializeField]
    private Transform spawnPoint;
    [SerializeField]
    private GameUIControlScript controls;

    private BaseMode menuMode;

    void Awake()
    {
        Instance = this;
        menuMode = gameMode;
    }

    void Update()
    {
        if (PhotonNetwork.inRoom)
        {
            controls.RunUpdate();
        }
    }

    public void JoinExisting(string roomName)
    {
        PhotonNetwork.JoinRoom(roomName);
    }

    /// <summary>
    /// Hosts a room named after the player, playing a random mode; the lobby lists the mode with the
    /// room as a boxed int.
    /// </summary>
    public void NewGame()
    {
        Hashtable properties = new Hashtable();
        properties["mode"] = (int)modes[Random.Range(0, modes.Length)].ThisMode;
        RoomOptions options = new RoomOptions();
        options.maxPlayers = maxPlayers;
        options.customRoomProperties = properties;
        options.customRoomPropertiesForLobby = new string[] { "mode" };
        PhotonNetwork.CreateRoom(PhotonNetwork.playerName, options, TypedLobby.Default);
    }

    /// <summary>
    /// The room's mode becomes the round's mode; the player's car and paint are published, and the
    /// equipped car is spawned (a game counted for it) and handed to the in-game controls, with the
    /// weapons of a death match.
    /// </summary>
    void OnJoinedRoom()
    {
        ModeType mode = (ModeType)(int)PhotonNetwork.room.customProperties["mode"];
        foreach (BaseMode m in modes)
        {
            if (m.ThisMode == mode)
            {
                gameMode = m;
            }
        }
        CustomPropertiesHelper.instance.GenerateHashtable();
        Vehicles type = ControlScript.Instance.carData.GetCarFromID(SaveGameHandler.instance.GetEquippedVehicle()).GetVehicleType;
        VehicleParent vehicle = (VehicleParent)Instantiate(System.Array.Find(vehicles, v => v.getthisVehicle == type), spawnPoint.position, spawnPoint.rotation);
        ControlScript.Instance.newVehicle = vehicle.gameObject;
        AchievementTriggerManager.Instance.CurrentVehicle = type;
        SaveGameHandler.instance.GetCar().gamesPlayed++;
        SaveGameHandler.instance.SaveLocal(false);
        SoundManager.PlayRandomMusicLoop("LevelMusic");
        controls.Activate(false, gameMode.DeathMAtchMode);
        controls.GiveCar(vehicle);
        controls.ShowFireButton(gameMode.DeathMAtchMode || type == Vehicles.Tank, gameMode == shootingMode);
        controls.ChangeSwitchWeaponButton(shootingMode.weaponType);
        controls.SetWepponLable(gameMode == shootingMode ? shootingMode.weaponType.ToString() : string.Empty);
    }

    /// <summary>
    /// Out of the room the in-game controls go and the menu's mode is back, so a tank fires its own
    /// shells again.
    /// </summary>
    void OnLeftRoom()
    {
        gameMode = menuMode;
        controls.SetWepponLable(string.Empty);
        controls.Close();
    }
}
