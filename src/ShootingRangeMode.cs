using UnityEngine;

/// <summary>
/// Shooting range: hitting targets scores.
/// </summary>
public class ShootingRangeMode : MonoBehaviour, ISinglePlayerGameMode
{
    public int targetsHit;

    public void ResetAllTargets() { throw new System.NotImplementedException(); }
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
