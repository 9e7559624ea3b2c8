/*
 * Runs a timed flag-collecting mode that uses one flag object, moving it rather than spawning new
 * ones. InitialiseMode creates the flag at a map position, links it back to this mode and points
 * the target arrow at it. Each pickup calls RepositionFlag, which counts the flag, adds 20 seconds
 * and moves the flag to the next position from the map controller. Update counts down, respawns a
 * car that falls below y -45 and refreshes the UI. ModeFinish pays one coin per flag, saves and
 * reports the count, and removes the arrow.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class SoloFlagMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_FLAGS";

    [HideInInspector]
    public SinglePlayerManager spManager;

    [SerializeField]
    GameObject _flagPrefab;

    SoloFlag _flagInstance;

    float _timeRemaining;

    int _flagsCollected;

    [HideInInspector]
    public int flagPositionIndex = 1;

    public float maxTimeInSeconds = 90;

    bool _initialised;

    float _notifierTimer;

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
        _timeRemaining = maxTimeInSeconds;
        // flagPositionIndex is passed by ref so the map controller can update it for each later
        // call; it starts at 1.
        Transform pos = spManager.mapController.GetFlagPos(ref flagPositionIndex);
        // The single flag instance is reused by RepositionFlag and ModeReset, so InitialiseMode
        // must run before either.
        _flagInstance = ((GameObject)Instantiate(_flagPrefab, pos.position, pos.rotation)).GetComponent<SoloFlag>();
        _flagInstance.flagMode = this;
        TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject,new Color());
        _initialised = true;
        _flagsCollected = 0;
        TargetArrow.Instance.SetColors(Color.yellow,Color.red);
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FlagMode, ModeName,maxTimeInSeconds,SaveGameHandler.instance.GetScore(LeaderboardId));
    }

    void Update()
    {
        if (_initialised)
        {

            _timeRemaining -= Time.deltaTime;
            _notifierTimer -= Time.deltaTime;

            if (_notifierTimer < 0)
                _notifierTimer = 0;

            if (_timeRemaining <= 0)
            {
                _timeRemaining = 0;
                ModeFinish();
            }

            // A car that falls is respawned and stopped, but the clock keeps running.
            if (spManager.vehicle.transform.position.y < -45f)
            {
                spManager.mapController.SinglePlayerSetup(spManager.vehicle);
                spManager.vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
                spManager.vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }

            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.FlagMode, "Flags: ", _timeRemaining,_flagsCollected);
        }

    }

    public void RepositionFlag(bool colected = true)
    {
        if (colected)
        {
            _flagsCollected++;
            // Collecting a flag with 5 seconds left brings the clock to 25 seconds.
            _timeRemaining += 20f;
            _notifierTimer = 2f;
            MainUIControler.Instance.playScorePopUp(_flagInstance.transform,1,0f);
            MainUIControler.Instance.TimeAwarded(20f);
        }

        Transform pos = spManager.mapController.GetFlagPos(ref flagPositionIndex);
        _flagInstance.transform.position =pos.position;
        _flagInstance.transform.rotation = pos.rotation;
        TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject,new Color());
    }

    public void ModeReset()
    {
        _timeRemaining = maxTimeInSeconds;
        _flagsCollected = 0;
        _notifierTimer = 0;
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
        TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject, new Color());
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FlagMode, ModeName,maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
        // Passing false moves the flag without counting a pickup or adding time.
        RepositionFlag(false);
        _initialised = true;
    }

    public void ModeFinish()
    {
        // Coins equal the number of flags collected.
        SaveGameHandler.instance.IncrementMoney(_flagsCollected);
        SaveGameHandler.instance.SetScore(LeaderboardId, _flagsCollected, true, false);
        SaveGameHandler.instance.SaveLocal(true);
        string finaltext = "YOU GOT " + _flagsCollected.ToString() + " FLAGS.\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";

        }

        if (Social.Active.localUser.authenticated)
        {
            // The saved score is reported. The callback appends the result after the "Uploading
            // score..." line, and only then opens the result screen.
            Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId), LeaderboardId,
                (bool success) => { finaltext = finaltext + (success ? "\n\nScore updated" : "\n\nScore upload failed"); MainUIControler.Instance.FinishSoloMode(SoloGameMode.FlagMode, ModeName, finaltext,true); });
        }
        else
        {
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.FlagMode, ModeName, finaltext,false);
        }

        // The arrow is removed after the result screen is requested.
        TargetArrow.Instance.RemoveTarget();
        _initialised = false;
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
        TargetArrow.Instance.RemoveTarget();
        _initialised = false;
    }
}
