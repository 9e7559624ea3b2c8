/*
 * Runs the in-game HUD. A solo mode sets it up once and then pushes score and timer text on each
 * update. Messages and time bonuses clear themselves in Update once their deadlines pass. The
 * pause toggle stops the game clock through Time.timeScale, and OnDisable restores it. The score
 * menu fills its labels from the matchmaker's current mode.
 */
using UnityEngine;

/// <summary>
/// The in-game overlay: speed, mode labels, messages, pause and score menus.
/// </summary>
public class InGameUI : MonoBehaviour
{
    [SerializeField] private UILabel ModeNameLabel;
    [SerializeField] private UILabel TimeLabel;
    [SerializeField] private UILabel ScoreLabel;
    [SerializeField] private UILabel HighScoreLabel;
    [SerializeField] private UILabel InAirLabel;
    [SerializeField] private UILabel MessageLabel;
    [SerializeField] private UILabel TimeAwardedLabel;
    [SerializeField] private UILabel SpeedLabel;
    [SerializeField] private UISlider BoostBar;
    [SerializeField] private GameObject PauseMenu;
    [SerializeField] private GameObject ScoreMenu;
    [SerializeField] private UILabel PosLabel;
    [SerializeField] private UILabel PlayersLabel;
    [SerializeField] private UILabel PlayerScoreLabel;
    [SerializeField] private GameUIControlScript Controls;
    [SerializeField] private float TimeAwardedShown = 2f;

    /// <summary>
    /// Deadlines in Time.time, which is scaled time. While the pause menu holds timeScale at 0
    /// these deadlines stop counting down, so a message outlasts the pause.
    /// </summary>
    private float messageHideTime;
    private float timeAwardedHideTime;

    void Update()
    {
        // The non-empty test keeps an already-cleared label from being reassigned every frame.
        if (MessageLabel.text != string.Empty && Time.time >= messageHideTime) MessageLabel.text = string.Empty;
        if (TimeAwardedLabel.text != string.Empty && Time.time >= timeAwardedHideTime) TimeAwardedLabel.text = string.Empty;
    }

    /// <summary>
    /// Pinball counts turns, the other modes seconds; free roam has neither timer nor high score (-1).
    /// </summary>
    public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float timeOrTurns, int highScore)
    {
        gameObject.SetActive(true);
        PauseMenu.SetActive(false);
        // The pause menu is closed just above, so the clock is restarted too; otherwise a pause
        // left from an earlier round would stay in force.
        Time.timeScale = 1f;
        ScoreMenu.SetActive(false);
        ModeNameLabel.text = modeName;
        TimeLabel.text = mode == SoloGameMode.FreeRoam ? string.Empty : TimeOrTurns(mode, timeOrTurns);
        ScoreLabel.text = string.Empty;
        HighScoreLabel.text = highScore < 0 ? string.Empty : "High Score: " + highScore;
        // Resets and hides the in-air combo label for the new round.
        UpdateInAirScore(0f, 1f, true);
        MessageLabel.text = TimeAwardedLabel.text = string.Empty;
    }

    public void UpdateSoloModeUI(SoloGameMode mode, string scoreText, float timeOrTurns, int score)
    {
        TimeLabel.text = TimeOrTurns(mode, timeOrTurns);
        ScoreLabel.text = scoreText + score;
    }

    private string TimeOrTurns(SoloGameMode mode, float timeOrTurns)
    {
        if (mode == SoloGameMode.PinballMode) return "Turns: " + (int)timeOrTurns;
        // Rounded up and floored at zero. Example: 75.2 s becomes 76, shown as "Time: 1:16", and
        // -0.5 shows "Time: 0:00". The pinball branch truncates instead, so 3.9 turns shows
        // "Turns: 3".
        int seconds = Mathf.Max(0, Mathf.CeilToInt(timeOrTurns));
        return "Time: " + seconds / 60 + ":" + (seconds % 60).ToString("00");
    }

    public void UpdateInAirScore(float tempScore, float multiplier, bool hide)
    {
        InAirLabel.gameObject.SetActive(!hide);
        // Example: tempScore 120.7 with multiplier 1.5 shows "+120 x1.5".
        InAirLabel.text = hide ? string.Empty : "+" + (int)tempScore + " x" + multiplier;
    }

    public void TimeAwarded(float seconds)
    {
        TimeAwardedLabel.text = "+" + seconds;
        // A second award replaces the text and restarts the display time, rather than adding to
        // it.
        timeAwardedHideTime = Time.time + TimeAwardedShown;
    }

    public void SendUIMessage(string text, float seconds)
    {
        MessageLabel.text = text;
        messageHideTime = Time.time + seconds;
    }

    public void setSpeed(string speed, float boost)
    {
        // The speed arrives already formatted; only the unit suffix comes from the global metric
        // setting.
        SpeedLabel.text = speed + (ControlScript.metricUnits ? " km/h" : " mph");
        BoostBar.value = boost;
    }

    /// <summary>
    /// The menu button opens the pause menu, stopping the game's clock, and a second press closes it.
    /// </summary>
    public void OpenPauseMenu()
    {
        PauseMenu.SetActive(!PauseMenu.activeSelf);
        // Derived from the menu's state after the toggle, so the clock and the menu cannot
        // disagree.
        Time.timeScale = PauseMenu.activeSelf ? 0f : 1f;
    }

    void OnDisable()
    {
        // Disabling the HUD in the middle of a pause would otherwise leave the whole game frozen.
        Time.timeScale = 1f;
    }

    public void OpenScoreMenu()
    {
        ScoreMenu.SetActive(!ScoreMenu.activeSelf);
        // The labels are filled only when the menu opens; closing it leaves their last text.
        if (ScoreMenu.activeSelf)
            RandomMatchmaker.Instance.gameMode.OpenScore(PosLabel, PlayersLabel, PlayerScoreLabel);
    }

    public void ClickedQuit()
    {
        Controls.ClickedQuit();
    }
}
