using UnityEngine;

/// <summary>
/// The menu hub: opens screens by MenuState and forwards in-game messages to them.
/// </summary>
public class MainUIControler : MonoBehaviour
{
    public static MainUIControler Instance;

    [SerializeField] private GameObject Landing;
    [SerializeField] private ShopControler Shop;
    [SerializeField] private Stats Stats;
    [SerializeField] private OptionsMenu Options;
    [SerializeField] private SinglePlayerUI SinglePlayerUI;
    [SerializeField] private ResultsScreen Results;
    [SerializeField] private InGameUI GameUI;
    [SerializeField] private NotificationPannel NotificationPannel;
    [SerializeField] private PinballModeGUI PinballGUI;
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
        if (Landing) Landing.SetActive(state == MenuState.Landing);
        if (GameUI) GameUI.gameObject.SetActive(state == MenuState.SinglePlayerIngame || state == MenuState.MultiplayerIngame);
        if (SinglePlayerUI && state != MenuState.Single) SinglePlayerUI.Close();
        if (Results && state != MenuState.SinglePlayerResults && state != MenuState.MultiplayerResults) Results.Close();
        if (Options && state != MenuState.Options) Options.Close();
        if (Shop && state != MenuState.Shop && Shop.gameObject.activeSelf) Shop.Close();
    }

    public void GoToLanding() { ChangeState(MenuState.Landing); }
    public void GoToLobby() { throw new System.NotImplementedException(); }

    public void GoToSinglePlayer()
    {
        ChangeState(MenuState.Single);
        SinglePlayerUI.Open();
    }

    public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float timeOrTurns, int highScore)
    {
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

    public void playScorePopUp(Transform pos, int value, float yadjust) { PinballGUI.InitScoreNotifier(pos, "+" + value); }
    public void ShowPushNote(string message, bool isCoin, string amount) { NotificationPannel.ShowPushNote(message, isCoin, amount); }
    public void OpenQuit(System.Action quitAction) { NotificationPannel.OpenQuit(quitAction); }

    /// <summary>
    /// The open screens show the save again, e.g. after a purchase.
    /// </summary>
    public void Refresh()
    {
        if (Shop && Shop.gameObject.activeSelf) Shop.Refresh();
        if (Stats && Stats.gameObject.activeSelf) Stats.SetUp();
        if (SinglePlayerUI && SinglePlayerUI.gameObject.activeSelf) SinglePlayerUI.Refresh();
        if (Results && Results.gameObject.activeSelf) Results.Refresh();
        if (PlayerLevel.Instance) PlayerLevel.Instance.RefreshMenu();
    }

    public UIVehicleicon getIcon(Vehicles vehicle)
    {
        foreach (UIVehicleicon icon in Icons)
            if (icon.getthisVehicle == vehicle) return icon;
        return null;
    }

    public void SendAnaliticsHit(string category, string action, string label, long value)
    {
        GoogleAnalyticsV3.instance.LogEvent(category, action, label, value);
    }
}
