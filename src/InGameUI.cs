using UnityEngine;

/// <summary>
/// The in-game overlay: speed, mode labels, messages, pause and score menus.
/// </summary>
public class InGameUI : MonoBehaviour
{
    public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float timeOrTurns, int highScore) { throw new System.NotImplementedException(); }
    public void UpdateSoloModeUI(SoloGameMode mode, string scoreText, float timeOrTurns, int score) { throw new System.NotImplementedException(); }
    public void UpdateInAirScore(float tempScore, float multiplier, bool hide) { throw new System.NotImplementedException(); }
    public void TimeAwarded(float seconds) { throw new System.NotImplementedException(); }
    public void SendUIMessage(string text, float seconds) { throw new System.NotImplementedException(); }
    public void setSpeed(string speed, float boost) { throw new System.NotImplementedException(); }
    public void OpenPauseMenu() { throw new System.NotImplementedException(); }
    public void OpenScoreMenu() { throw new System.NotImplementedException(); }
    public void ClickedQuit() { throw new System.NotImplementedException(); }
}
