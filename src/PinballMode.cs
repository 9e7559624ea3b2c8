/*
 * Runs pinball as a single-player mode: the car is relaunched for a fixed number of turns, and
 * bumper points add up across all of them. InitialiseMode looks up the SinglePlayerManager and
 * every PinballColliders under "Bumpers", so it must run before NewTurn, ModeReset or
 * ResetAllBumpers. A collider calls NewTurn when a turn ends; it stops the car, clears the bumpers
 * and respawns the car until no turns remain, and then ModeFinish pays coins, saves the score and
 * reports it to the leaderboard if signed in.
 */
using UnityEngine;
using GooglePlayGames;

public class PinballMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_PINBALL";

    public int turnsLeft;

    public int maxTurns = 3;

    public int bumperScore;

    [HideInInspector]
    public SinglePlayerManager spManager;

    bool _initialised;



    public PinballColliders[] bumpers;

    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";

    public bool IsActive()
    {
        return _initialised;
    }

    public void InitialiseMode()
    {
        spManager = GetComponent<SinglePlayerManager>();
        // Boost starts full and never refills during this mode.
        spManager.vehicle.GetComponent<VehicleParent>().boost = 1f;
        spManager.vehicle.GetComponent<VehicleParent>().boostFillRate = 0f;
        turnsLeft = maxTurns;
        bumpers = GameObject.Find("Bumpers").GetComponentsInChildren<PinballColliders>();
        _initialised = true;
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.PinballMode, ModeName, maxTurns,SaveGameHandler.instance.GetScore(LeaderboardId));
        bumperScore = 0;
    }

    public void NewTurn()
    {
        Physics.solverIterationCount = 1;
        // The car is stopped before the turn check, so it also halts on the call that ends the
        // mode.
        spManager.vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
        spManager.vehicle.GetComponent<VehicleParent>().boost = 1f;
        spManager.vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        // With maxTurns 3, InitialiseMode sets turnsLeft to 3, the next three NewTurn calls
        // respawn the car (2, 1, 0), and the fourth calls ModeFinish.
        if (turnsLeft > 0)
        {
            turnsLeft--;
            ResetAllBumpers();
            spManager.mapController.SinglePlayerSetup(spManager.vehicle);
            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
        }
        else
        {
            ModeFinish();
        }
    }

    public void ModeReset()
    {
        _initialised = true;
        bumperScore = 0;
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
        // ModeReset respawns the car itself and starts from maxTurns - 1, whereas InitialiseMode
        // starts from maxTurns.
        turnsLeft = maxTurns-1;
        ResetAllBumpers();
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.PinballMode, ModeName, maxTurns,SaveGameHandler.instance.GetScore(LeaderboardId));
        MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
    }

    public void ResetAllBumpers()
    {
        for (int i = 0; i < bumpers.Length; i++)
        {
            bumpers[i].ResetBumper();
        }
    }

    public void TriggerBumperScore(Transform pos, int value)
    {
        // Bumper hits count only while the mode is active, so hits after ModeFinish or ModeQuit
        // are ignored.
        if (_initialised)
        {
            bumperScore += value;
            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
            MainUIControler.Instance.playScorePopUp(pos, value, 0f);
        }
    }

    public void ModeFinish()
    {
        _initialised = false;
        // Coins are 1% of the points, truncated, so 250 points give 2 coins.
        SaveGameHandler.instance.IncrementMoney((int)(bumperScore * 0.01f));
        SaveGameHandler.instance.SetScore(LeaderboardId,bumperScore,true,false);
        SaveGameHandler.instance.SaveLocal(true);
        string finaltext = "YOU GOT " + bumperScore.ToString() + " POINTS.\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            // The status line is added only when not on the Amazon build; the upload below is
            // decided separately.
            finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";

        }

        if (Social.Active.localUser.authenticated)
        {
            // This uploads the score stored in SaveGameHandler, not bumperScore. The callback
            // rebuilds the text, replacing "Uploading score..." with the result, and the result
            // screen opens only once the callback runs.
            Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId), LeaderboardId
                , (bool success) => { finaltext = "YOU GOT " + bumperScore.ToString() + " POINTS.\nWANT TO TRY AGAIN?" + (success ? "\n\nScore updated" : "\n\nScore upload failed"); MainUIControler.Instance.FinishSoloMode(SoloGameMode.PinballMode, ModeName, finaltext,true); });
        }
        else
        {
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.PinballMode, ModeName, finaltext,false);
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
