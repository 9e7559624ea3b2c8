/*
 * Free roam with no timer, score or leaderboard. InitialiseMode sets up the UI with 60 seconds and
 * -1 where the other modes pass a saved high score. ModeReset only respawns the vehicle. Finishing
 * or quitting just clears the active flag.
 */
using UnityEngine;
using GooglePlayGames;

public class SoloFreeRoam : MonoBehaviour, ISinglePlayerGameMode
{
    private SinglePlayerManager spManager;

    private bool _initialised;

    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";
    public void InitialiseMode()
    {
        spManager = GetComponent<SinglePlayerManager>();
        Debug.Log("Solo Free Roam Mode Initialised");
        _initialised = true;
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FreeRoam, ModeName, 60f,-1);
    }
    public bool IsActive()
    {
        return _initialised;
    }
    public void ModeReset()
    {
        Debug.Log("Mode Reset");
        // Only the vehicle is respawned; the active flag is left as it is.
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
    }

    public void ModeFinish()
    {
        _initialised = false;
    }

    /// <summary>
    /// No leaderboard exists for this mode, so this does nothing.
    /// </summary>
    public void ShowScoreBoard()
    {
    }

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        // An empty string means no high-score line is shown for this mode.
        return string.Empty;
    }


    public string GetModeName()
    {
        return ModeName;
    }

    public void ModeQuit()
    {
        _initialised = false;
    }
}
