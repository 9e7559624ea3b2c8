/*
 * Runs a timed target-shooting round. InitialiseMode, called by SinglePlayerManager once the map
 * has loaded, finds every ShootingTarget under the scene object named "Targets" and stands them
 * up. Update then counts the clock down and refreshes the HUD, and each knocked-down target calls
 * TargetHit to add a point. _initialised is the shared gate: while it is false, Update stops and
 * targets ignore collisions. ModeReset restarts a round without reloading the map, but it uses
 * spManager, so InitialiseMode must have run first.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Shooting range: hitting targets scores one point each against the clock. Once more than 7
/// are down, driving into the reset box stands them all up again.
/// </summary>
public class ShootingRangeMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_SHOOTING";

    /// <summary>
    /// Hits since the last ResetAllTargets; unlike _score, it is cleared whenever the targets stand
    /// up again.
    /// </summary>
    public int targetsHit;

    private SinglePlayerManager spManager;

    private bool _initialised;

    float _timeRemaining;

    int _score;

    ShootingTarget[] _targets;

    [SerializeField]
    float maxTimeInSeconds = 90;

    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";

    public bool IsActive()
    {
        return _initialised;
    }

    public void ResetAllTargets()
    {
        // Needs _targets, so InitialiseMode finds the targets before it calls this.
        foreach (ShootingTarget target in _targets)
            target.StandUp();
        targetsHit = 0;
    }

    /// <summary>
    /// Called by a target when it is knocked down.
    /// </summary>
    public void TargetHit()
    {
        targetsHit++;
        _score++;
        MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.ShootingRange, "Targets: ", _timeRemaining, _score);
    }

    public void InitialiseMode()
    {
        spManager = GetComponent<SinglePlayerManager>();
        _targets = GameObject.Find("Targets").GetComponentsInChildren<ShootingTarget>();
        ResetAllTargets();
        _score = 0;
        _timeRemaining = maxTimeInSeconds;
        _initialised = true;
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.ShootingRange, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
    }

    void Update()
    {
        if (_initialised)
        {
            _timeRemaining -= Time.deltaTime;
            // Using <= 0 catches the frame that overshoots zero. The clamp keeps the HUD from
            // showing a negative clock, and the HUD update below still runs once after ModeFinish.
            if (_timeRemaining <= 0)
            {
                _timeRemaining = 0;
                ModeFinish();
            }
            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.ShootingRange, "Targets: ", _timeRemaining, _score);
        }
    }

    public void ModeReset()
    {
        _score = 0;
        _timeRemaining = maxTimeInSeconds;
        ResetAllTargets();
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.ShootingRange, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
        _initialised = true;
    }

    public void ModeFinish()
    {
        // Cleared first, so Update stops and targets ignore further hits while the round ends.
        _initialised = false;
        // One coin per target.
        SaveGameHandler.instance.IncrementMoney(_score);
        // The leaderboard later receives what GetScore returns after this SetScore, so the
        // uploaded value comes from the save data rather than from _score.
        SaveGameHandler.instance.SetScore(LeaderboardId, _score, true, false);
        SaveGameHandler.instance.SaveLocal(true);
        string finaltext = "YOU HIT " + _score.ToString() + " TARGETS.\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
        }

        if (Social.Active.localUser.authenticated)
        {
            // The end panel waits for this callback, which appends the upload result to the text
            // before the panel is shown.
            Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId), LeaderboardId,
                (bool success) => { finaltext += success ? "\n\nScore updated" : "\n\nScore upload failed"; MainUIControler.Instance.FinishSoloMode(SoloGameMode.ShootingRange, ModeName, finaltext, true); });
        }
        else
        {
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.ShootingRange, ModeName, finaltext, false);
        }
    }

    public void ShowScoreBoard()
    {
        GooglePlayManager.OpenLeaderBoard(LeaderboardId);
    }

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore(LeaderboardId);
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
