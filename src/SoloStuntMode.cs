/*
 * Runs a timed stunt mode scored by the vehicle's own VehicleParent.score. The shown score eases
 * toward that value each frame so gains count up on screen, while the in-air score and multiplier
 * go straight to the UI. If no target is set, it is taken from ControlScript.newVehicle, and
 * Update waits, without running the clock, until one exists. InitialiseMode and ModeReset turn on
 * ControlScript.isStunt, and ModeFinish and ModeQuit turn it off.
 */
using UnityEngine;
using GooglePlayGames;

public class SoloStuntMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_STUNTS";

    [HideInInspector]
    public SinglePlayerManager spManager;

    float _timeRemaining;

    bool _initialised;

    float score;

    public VehicleParent targetScript;

    public float maxTimeInSeconds = 90;


    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";


    void Update()
    {
        if (_initialised)
        {
			// No time passes until a VehicleParent is found.
			if(targetScript == null)
			{
				if(ControlScript.Instance.newVehicle != null)
				{
					targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();
				}
				return;
			}
            _timeRemaining -= Time.deltaTime;

            if (_timeRemaining <= 0)
            {
                _timeRemaining = 0;
                ModeFinish();
            }

            // A gap under 1 snaps straight to the target, which also covers a vehicle score that
            // has dropped. A gap from 1 to 100 closes at 100 points per second. A larger gap
            // closes at its own size per second, so a 500-point gap moves about 8.3 points in a 60
            // fps frame and slows as it shrinks.
            if(targetScript.score != score)
            {
                float tempScore = targetScript.score - score;
				if(tempScore < 1)
				{
					score = targetScript.score;
				}
				else if(tempScore < 100)
				{
					tempScore = 100;
					score = Mathf.MoveTowards(score,targetScript.score,tempScore * Time.deltaTime);
				}
				else
				{
					score = Mathf.MoveTowards(score,targetScript.score,tempScore *Time.deltaTime);
				}
            }

            MainUIControler.Instance.UpdateInAirScore(targetScript.tempScore, targetScript.tempScoreMultiplier, targetScript.tempScore == 0);
            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.StuntMode, "Score:\n", _timeRemaining, (int)score);
        }
    }

    public void InitialiseMode()
    {
        _timeRemaining = maxTimeInSeconds;
        _initialised = true;
		// If newVehicle is still null here, targetScript stays null and the next use of it throws,
		// so a vehicle must exist before this call.
		if(targetScript == null && ControlScript.Instance.newVehicle != null)
		{
			targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();
		}
        ControlScript.Instance.isStunt = true;
        
        targetScript.setStuntMode(true);
        SinglePlayerManager.Instance.mapController.SinglePlayerSetup(targetScript.gameObject);
        SinglePlayerManager.Instance.mapController.SpawnStuntCoins();

        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.StuntMode,ModeName,maxTimeInSeconds,SaveGameHandler.instance.GetScore(LeaderboardId));
    }

    public void ModeReset()
    {
        _timeRemaining = maxTimeInSeconds;
        score = 0;
		if(targetScript == null && ControlScript.Instance.newVehicle != null)
		{
			targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();
		}
        // The vehicle's own score is cleared as well as the shown one, so the catch-up starts from
        // 0.
        targetScript.score = 0;
        targetScript.startDrop = true;
        _initialised = true;
        SinglePlayerManager.Instance.mapController.SpawnStuntCoins();


        ControlScript.Instance.isStunt = true;
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.StuntMode,ModeName,maxTimeInSeconds,SaveGameHandler.instance.GetScore(LeaderboardId));

        SinglePlayerManager.Instance.mapController.SinglePlayerSetup(targetScript.gameObject);
        
    }

    public void ModeFinish()
    {
		// The result is the vehicle's score, not the shown one still counting up to it.
		score = targetScript.score;
		string finaltext = "YOU GOT " + ((int)score).ToString() + " Points.\nWANT TO TRY AGAIN?";
		
        // This mode pays no coins; only the score is saved and reported.
        SaveGameHandler.instance.SetScore(LeaderboardId, (int) score,true,false);
        SaveGameHandler.instance.SaveLocal(true);

		if(!ControlScript.Instance.amazonVersion)
		{
			finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";

		}
		
		if(Social.Active.localUser.authenticated)
		{
			// The saved score is reported. The callback appends the result to finaltext, and only
			// then opens the result screen.
			Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId),LeaderboardId,
            (bool success) => { finaltext += success ? "\n\nScore updated" : "\n\nScore upload failed"; MainUIControler.Instance.FinishSoloMode(SoloGameMode.StuntMode, ModeName, finaltext,true); });

		}
		else
		{
            
			MainUIControler.Instance.FinishSoloMode(SoloGameMode.StuntMode,ModeName,finaltext,false);
		}
		TargetArrow.Instance.RemoveTarget();
		_initialised = false;
        ControlScript.Instance.isStunt = false;
    }

    public void ModeQuit()
    {
        ControlScript.Instance.isStunt = false;
        _initialised = false;
    }

    public void ShowScoreBoard()
    {
        GooglePlayManager.OpenLeaderBoard(LeaderboardId);
    }

    public bool IsActive()
    {
        return _initialised;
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
}
