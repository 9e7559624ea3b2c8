using UnityEngine;

/// <summary>
/// Coin hunt against the clock; the menu's default mode.
/// </summary>
public class SoloCoinMode : MonoBehaviour, ISinglePlayerGameMode
{
    public void InitialiseMode() { throw new System.NotImplementedException(); }
    public void ModeReset() { throw new System.NotImplementedException(); }
    public void ModeFinish() { throw new System.NotImplementedException(); }
    public void ModeQuit() { throw new System.NotImplementedException(); }
    public void ShowScoreBoard() { throw new System.NotImplementedException(); }
    public bool IsActive() { throw new System.NotImplementedException(); }
    public string GetModeDescription() { throw new System.NotImplementedException(); }
    public string GetModeScore() { throw new System.NotImplementedException(); }
    public string GetModeName() { throw new System.NotImplementedException(); }
}
