using UnityEngine;

/// <summary>
/// A multiplayer round's mode.
/// </summary>
public class BaseMode : MonoBehaviour
{
    public string ModeName;
    public string ScoreType;
    public ModeType ThisMode;
    public bool DeathMAtchMode;

    public void OpenScore(UILabel posLabel, UILabel playersLabel, UILabel scoreLabel) { throw new System.NotImplementedException(); }
}
