using UnityEngine;

/// <summary>
/// The menu hub: opens screens by MenuState and forwards in-game messages to them.
/// </summary>
public class MainUIControler : MonoBehaviour
{
    public static MainUIControler Instance;

    void Awake()
    {
        Instance = this;
    }

    public void GoToLanding() { throw new System.NotImplementedException(); }
    public void GoToLobby() { throw new System.NotImplementedException(); }
    public void GoToSinglePlayer() { throw new System.NotImplementedException(); }
    public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float timeOrTurns, int highScore) { throw new System.NotImplementedException(); }
    public void UpdateSoloModeUI(SoloGameMode mode, string scoreText, float timeOrTurns, int score) { throw new System.NotImplementedException(); }
    public void UpdateInAirScore(float tempScore, float multiplier, bool hide) { throw new System.NotImplementedException(); }
    public void TimeAwarded(float seconds) { throw new System.NotImplementedException(); }
    public void SendUIMessage(string text, float seconds) { throw new System.NotImplementedException(); }
    public void FinishSoloMode(SoloGameMode mode, string modeName, string finaltext, bool showScoreButton) { throw new System.NotImplementedException(); }
    public void playScorePopUp(Transform pos, int value, float yadjust) { throw new System.NotImplementedException(); }
    public void ShowPushNote(string message, bool isCoin, string amount) { throw new System.NotImplementedException(); }
    public void OpenQuit(System.Action quitAction) { throw new System.NotImplementedException(); }
    public void Refresh() { throw new System.NotImplementedException(); }
    public UIVehicleicon getIcon(Vehicles vehicle) { throw new System.NotImplementedException(); }
    public void SendAnaliticsHit(string category, string action, string label, long value) { throw new System.NotImplementedException(); }
}
