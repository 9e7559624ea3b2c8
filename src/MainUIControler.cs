/*
 * The menu hub that other scripts reach through Instance. Each Go, SetUp and Finish method first
 * switches MenuState, which shows or closes screens, and then hands its data to the screen
 * concerned. The remaining methods forward HUD, notification, refresh and analytics calls to the
 * serialized panels without changing state. Callers depend on Awake having set Instance. The lobby
 * is rebuilt from Photon's room list each time it opens.
 */
using UnityEngine;

/// <summary>
/// The menu hub: opens screens by MenuState and forwards in-game messages to them.
/// </summary>
public class MainUIControler : MonoBehaviour
{
    /// <summary>
    /// The last component to run Awake wins; Instance stays null until one does.
    /// </summary>
    public static MainUIControler Instance;

    [SerializeField] private GameObject Landing;
    [SerializeField] private ShopControler Shop;
    [SerializeField] private Stats Stats;
    [SerializeField] private OptionsMenu Options;
    [SerializeField] private CustomiseMenuControler Customise;
    [SerializeField] private SinglePlayerUI SinglePlayerUI;
    [SerializeField] private ResultsScreen Results;
    [SerializeField] private InGameUI GameUI;
    [SerializeField] private NotificationPannel NotificationPannel;
    [SerializeField] private PinballModeGUI PinballGUI;
    /// <summary>
    /// Searched in array order by getIcon.
    /// </summary>
    [SerializeField] private UIVehicleicon[] Icons;

    private MenuState State;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the screens of the new state and hides the others; screens this scene lacks are skipped.
    /// </summary>
    private void ChangeState(MenuState state)
    {
        State = state;
        // Landing, Lobby and GameUI are switched both on and off here. The other screens are only
        // closed here; their own entry methods open them after the state change.
        if (Landing) Landing.SetActive(state == MenuState.Landing);
        if (Lobby) Lobby.SetActive(state == MenuState.Lobby);
        // Both in-game states share this HUD, so multiplayer rounds reuse the solo overlay.
        if (GameUI) GameUI.gameObject.SetActive(state == MenuState.SinglePlayerIngame || state == MenuState.MultiplayerIngame);
        if (SinglePlayerUI && state != MenuState.Single) SinglePlayerUI.Close();
        if (Results && state != MenuState.SinglePlayerResults && state != MenuState.MultiplayerResults) Results.Close();
        if (Options && state != MenuState.Options) Options.Close();
        if (Customise && state != MenuState.Customise) Customise.gameObject.SetActive(false);
        // Unlike the other screens, Shop.Close is called only while the shop is active.
        if (Shop && state != MenuState.Shop && Shop.gameObject.activeSelf) Shop.Close();
    }

    public void GoToLanding() { ChangeState(MenuState.Landing); }

    [SerializeField] private GameObject Lobby;
    [SerializeField] private UIGrid LobbyGrid;
    [SerializeField] private UIScrollView LobbyView;
    [SerializeField] private ServerButtonScript ServerButtonPrefab;

    /// <summary>
    /// The server list: Host, one entry per open room and Back, named in list order ("Server00"...) so
    /// the grid keeps that order; offline a single NOT CONNECTED entry.
    /// </summary>
    public void GoToLobby()
    {
        ChangeState(MenuState.Lobby);
        // Passing true also collects inactive buttons, so no stale entry survives.
        foreach (ServerButtonScript old in LobbyGrid.GetComponentsInChildren<ServerButtonScript>(true)) Destroy(old.gameObject);
        if (!PhotonNetwork.connected)
        {
            ServerButton(0).Disconected();
        }
        else
        {
            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            ServerButton(0).Host();
            // Example: with two rooms the buttons are Server00 Host, Server01 and Server02 for the
            // rooms, and Server03 Back.
            for (int i = 0; i < rooms.Length; i++) ServerButton(i + 1).ButtonSetUp(rooms[i], LobbyView);
            ServerButton(rooms.Length + 1).Back();
        }
        LobbyGrid.Reposition();
        // Scrolls the rebuilt list back to its start.
        LobbyView.ResetPosition();
    }

    private ServerButtonScript ServerButton(int index)
    {
        ServerButtonScript button = Instantiate(ServerButtonPrefab) as ServerButtonScript;
        button.name = "Server" + index.ToString("00");
        button.transform.parent = LobbyGrid.transform;
        // Assigning transform.parent keeps the world scale, so the local scale is reset to make
        // the button match the grid's units.
        button.transform.localScale = new Vector3(1, 1, 1);
        return button;
    }

    /// <summary>
    /// A joined room leaves the lobby for the round.
    /// </summary>
    void OnJoinedRoom() { ChangeState(MenuState.MultiplayerIngame); }

    public void GoToSinglePlayer()
    {
        ChangeState(MenuState.Single);
        // ChangeState runs first so the other screens are closed before this one opens.
        SinglePlayerUI.Open();
    }

    public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float timeOrTurns, int highScore)
    {
        // The state change activates the HUD before it is filled.
        ChangeState(MenuState.SinglePlayerIngame);
        GameUI.SetUpSoloGameMode(mode, modeName, timeOrTurns, highScore);
    }

    public void UpdateSoloModeUI(SoloGameMode mode, string scoreText, float timeOrTurns, int score) { GameUI.UpdateSoloModeUI(mode, scoreText, timeOrTurns, score); }
    public void UpdateInAirScore(float tempScore, float multiplier, bool hide) { GameUI.UpdateInAirScore(tempScore, multiplier, hide); }
    public void TimeAwarded(float seconds) { GameUI.TimeAwarded(seconds); }
    public void SendUIMessage(string text, float seconds) { GameUI.SendUIMessage(text, seconds); }

    public void FinishSoloMode(SoloGameMode mode, string modeName, string finaltext, bool showScoreButton)
    {
        ChangeState(MenuState.SinglePlayerResults);
        Results.FinishSoloMode(mode, modeName, finaltext, showScoreButton);
    }

    /// <summary>
    /// The popup text is just the value with a plus sign, e.g. 50 shows "+50".
    /// </summary>
    public void playScorePopUp(Transform pos, int value, float yadjust) { PinballGUI.InitScoreNotifier(pos, "+" + value); }
    public void ShowPushNote(string message, bool isCoin, string amount) { NotificationPannel.ShowPushNote(message, isCoin, amount); }
    public void OpenQuit(System.Action quitAction) { NotificationPannel.OpenQuit(quitAction); }

    /// <summary>
    /// The open screens show the save again, e.g. after a purchase.
    /// </summary>
    public void Refresh()
    {
        // Only active screens are refreshed. Each null check lets a scene that lacks a screen skip
        // it.
        if (Shop && Shop.gameObject.activeSelf) Shop.Refresh();
        if (Stats && Stats.gameObject.activeSelf) Stats.SetUp();
        if (SinglePlayerUI && SinglePlayerUI.gameObject.activeSelf) SinglePlayerUI.Refresh();
        if (Results && Results.gameObject.activeSelf) Results.Refresh();
        // PlayerLevel is reached through its own singleton rather than a field here.
        if (PlayerLevel.Instance) PlayerLevel.Instance.RefreshMenu();
    }

    public UIVehicleicon getIcon(Vehicles vehicle)
    {
        // The first icon for the vehicle wins. The result is null when no icon matches, so callers
        // must handle that.
        foreach (UIVehicleicon icon in Icons)
            if (icon.getthisVehicle == vehicle) return icon;
        return null;
    }

    public void SendAnaliticsHit(string category, string action, string label, long value)
    {
        GoogleAnalyticsV3.instance.LogEvent(category, action, label, value);
    }
}
