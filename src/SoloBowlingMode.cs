/*
 * Runs a timed bowling mode in which knocked pins both score points and add time. Score, remaining
 * time and the cached VehicleParent are static, so IncrementScore needs no instance and every
 * instance shares them. Update counts down, sends time and score to the UI, and ends the run when
 * time reaches zero or the car falls more than 100 units below the BowlingController's lowest
 * piece. ModeFinish pays a tenth of the score in coins, saves it, and reports it to the
 * leaderboard if signed in.
 */
using UnityEngine;
using GooglePlayGames;

public class SoloBowlingMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_BOWLING";

    private SinglePlayerManager spManager;

    private bool _initialised;

    private static float _timeRemaining = 0;

    static float _notifierTimer;

    [SerializeField]
    private float maxTimeInSeconds = 90;

    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";

    BowlingController bc;

    static public int GetScore { get { return _score; } }

    static int _score = 0;

    public static VehicleParent vp;

    public bool IsActive()
    {
        return _initialised;
    }

    public static void IncrementScore(int score)
    {
        _notifierTimer += 2f;

        // Each pin adds one second as well as one point, so 7 pins add 7 seconds and 7 points.
        _timeRemaining += score;
        _score += score;
        MainUIControler.Instance.TimeAwarded(score);

        // The VehicleParent is found once and cached; InitialiseMode clears it so a new vehicle is
        // picked up.
        if (!vp)
            vp = FindObjectOfType<SinglePlayerManager>().vehicle.GetComponent<VehicleParent>();
        // score / 10 is integer division, so a 10-pin strike adds 1 and fills the boost, while 1
        // to 9 pins add 0.
        vp.boost = Mathf.Clamp(vp.boost + score / 10, 0f, 1f);

        if (score == 10)
            MainUIControler.Instance.SendUIMessage("STRIKE!", 4f);
        else
            MainUIControler.Instance.SendUIMessage(score + " PINS", 4f);
    }

    public static void ResetScore()
    {
        _score = 0;
    }

    public void InitialiseMode()
    {
        // Clearing vp makes the next IncrementScore look up the current vehicle.
        vp = null;
        bc = FindObjectOfType<BowlingController>();
        spManager = GetComponent<SinglePlayerManager>();
        _notifierTimer = 0;
        _score = 0;

        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.Bowling, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));

        _timeRemaining = maxTimeInSeconds;
        _initialised = true;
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

            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.Bowling, "Score: ", _timeRemaining, _score);

            // Falling more than 100 units below the lowest piece ends the run, even if time is
            // left.
            if (spManager.vehicle.transform.position.y < bc.lowestPiece - 100f)
                ModeFinish();
        }
    }

    public void ModeReset()
    {
        _timeRemaining = maxTimeInSeconds;
        _notifierTimer = 0;
        _score = 0;
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.Bowling, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
        _initialised = true;
        _score = 0;
        // The BowlingController resets its own state after the score and the vehicle are reset.
        bc.ResetMode();
    }

    public void ModeFinish()
    {
        // Coins use integer division, so a score of 47 pays 4 coins.
        SaveGameHandler.instance.IncrementMoney(_score / 10);
        SaveGameHandler.instance.SetScore(LeaderboardId, _score, true, false);
        SaveGameHandler.instance.SaveLocal(true);
        string finaltext = "YOU SCORED " + _score.ToString() + "\n COINS EARNED: " + _score / 10 + ".\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";

        }

        if (Social.Active.localUser.authenticated)
        {
            
            // The saved score is reported, and the callback shows finaltext unchanged, so the
            // "Uploading score..." line stays. The result screen waits for the callback.
            Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId), LeaderboardId,
                (bool success) => { MainUIControler.Instance.FinishSoloMode(SoloGameMode.Bowling, ModeName, finaltext,true); });
        }
        else
        {
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.Bowling, ModeName, finaltext, false);
        }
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
        _initialised = false;
    }
}
