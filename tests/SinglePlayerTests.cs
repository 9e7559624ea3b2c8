/*
 * Checks every single-player mode by starting it through the menu, standing in for driving and
 * collisions with trigger and collision commands, moving time with wait, and reading the in-game
 * and results text. Play opens the menu, picks a mode's button, starts it, waits 0.5 seconds and
 * then runs any extra commands. Each game's end is checked against the coins and leaderboard
 * scores it saves. Vehicle looks the spawned car up again on every access.
 */
using System;
using UnityEngine;
using Xunit;

public class SinglePlayerTests : SceneTest
{
    /// <summary>
    /// Name of the spawned car instance; commands and lookups use it to reach the car.
    /// </summary>
    const string Car = "Racer(Clone)";

    /// <summary>
    /// For example, Play("Coin") selects with "SinglePlayerUI ShowCoinMode CoinModeButton" before
    /// StartMode.
    /// </summary>
    string Play(string mode, string then = "")
    {
        return Run("SinglePlayerUI Open\nSinglePlayerUI Show" + mode + "Mode " + mode + "ModeButton\nSinglePlayerUI StartMode\nwait 0.5\n" + then);
    }

    static VehicleParent Vehicle => Get<VehicleParent>(Car);
    static int Saved(string key) => SaveGameHandler.instance.GetScore(key);
    /// <summary>
    /// Map scenes start at level 2; quitting returns to level 1.
    /// </summary>
    static int MapLevel(MapSelection map) => 2 + (int)map;

    [Fact]
    public void MenuShowsEachModeAndStartsIt()
    {
        // The high score shown for Coin Hunt comes from this key.
        SaveGameHandler.instance.SetScore("LEADERBOARD_ID_COINS", 12, true, false);
        string shown = Run("SinglePlayerUI Open\nshow SinglePlayerUI");
        Assert.Contains("ModeTitle: Coin Hunt\nModeDescription: Pick up all the coins", shown);
        Assert.Contains("ModeScore: High Score: 12", shown);
        // Each pair is the button prefix and the title it shows. Coin comes last, so StartMode
        // below starts Coin Hunt.
        foreach (string[] mode in new[] { new[] { "Pinball", "Pinball" }, new[] { "Bowling", "Bowling" }, new[] { "Shooting", "Shooting Range" },
            new[] { "Flag", "Flag Hunt" }, new[] { "Stunt", "Stunts" }, new[] { "Coin", "Coin Hunt" } })
            Assert.Contains("ModeTitle: " + mode[1], Run("SinglePlayerUI Show" + mode[0] + "Mode " + mode[0] + "ModeButton\nshow SinglePlayerUI"));
        Assert.Contains("GameModeName: Coin Hunt", Run("SinglePlayerUI StartMode\nwait 0.1\nshow InGameUI"));
        Assert.Equal(1, SaveGameHandler.instance.GetCar().gamesPlayed);
    }

    [Fact]
    public void FreeRoamStartsOnTheChosenMapWithoutScoreAndResetPutsTheCarBack()
    {
        // Free mode lists maps instead of modes.
        Run("SinglePlayerUI Open\nSinglePlayerUI ShowFreeMode FreeModeButton");
        Assert.True(Scene.Find("Maps").activeSelf && !Scene.Find("Modes").activeSelf);
        string shown = Run("SinglePlayerUI StartFreeRoamAirport\nwait 0.5\nGameControls AccelratorDown\nwait 2\nshow InGameUI");
        Assert.Equal(MapLevel(MapSelection.Airport), Application.loadedLevel);
        // Free roam shows no time or score fields.
        Assert.DoesNotMatch("GameTime|GameScore|GameHighScore", shown);
        Assert.True(Vehicle.transform.position.z > 10);
        Run("GameControls Restart");
        // Restart puts the car back exactly on the spawn point.
        Assert.Equal(Scene.Find("SpawnPoint").transform.position, Vehicle.transform.position);
    }

    [Fact]
    public void ControlsDriveBoostSoundTheHornChangeTheViewPauseAndRestart()
    {
        // A US region gives miles per hour; 2.237 converts metres per second to mph.
        BuildIn("en-US");
        Play("Coin", "GameControls AccelratorDown\nGameControls RightDown\nwait 2");
        Assert.True(Vehicle.forwardSpeed > 10 && Vehicle.transform.eulerAngles.y > 10);
        Assert.Contains("GameSpeed: " + Mathf.Round(Vehicle.forwardSpeed * 2.237f) + " mph", Run("show InGameUI"));
        float speed = Vehicle.forwardSpeed;
        Run("GameControls RightUp\nGameControls AccelratorUp\nwait 1");
        Assert.True(Vehicle.forwardSpeed < speed);
        // Tapping the accelerator twice with a short gap is expected to fill boost to 1.
        Run("GameControls AccelratorDown\nGameControls AccelratorUp\nwait 0.5\nGameControls AccelratorDown\nwait 0.5\nGameControls AccelratorUp");
        Assert.Equal(1f, Vehicle.boost);
        // A double tap held down for a second spends boost to below 0.6.
        Run("GameControls AccelratorDown\nGameControls AccelratorUp\nGameControls AccelratorDown\nwait 1");
        Assert.True(Vehicle.boost < 0.6f);

        Run("GameControls HornOn");
        Assert.True(Get<AudioSource>(Car).isPlaying);
        Run("GameControls HornOff");
        Assert.False(Get<AudioSource>(Car).isPlaying);
        Func<Vector3> view = () => Scene.Find("Main Camera").transform.position - Vehicle.transform.position;
        Vector3 before = view();
        Run("GameControls CameraPressed\nwait 0.1");
        Assert.NotEqual(before, view());
        // While paused the clock is expected not to move: two printouts 2 seconds apart match.
        string clock = Run("GameControls MenuPresed\nwait 2\nshow GameTime");
        Assert.True(Scene.Find("PauseMenu").activeSelf);
        Assert.Equal(clock, Run("wait 2\nshow GameTime"));
        // Restart resets the Coin Hunt clock to one minute.
        Assert.Contains("GameTime: Time: 1:00", Run("GameControls Restart\nshow InGameUI"));
        Assert.Contains("ModeTitle: Coin Hunt", Run("GameControls ClickedQuit\nshow SinglePlayerUI"));
        // Quitting destroys the car, hides the controls and returns to level 1.
        Assert.True(Scene.Find(Car) == null && !Scene.Find("GameControls").activeSelf && Application.loadedLevel == 1);
    }

    [Fact]
    public void SpeedIsShownInKilometresInAMetricRegion()
    {
        BuildIn("en-GB");
        Play("Coin", "GameControls AccelratorDown\nwait 1");
        // A UK region gives km/h, using a factor of 3.599.
        Assert.Contains("GameSpeed: " + Mathf.Round(Vehicle.forwardSpeed * 3.599f) + " km/h", Run("show InGameUI"));
    }

    [Fact]
    public void CoinModePaysTheCoinsPickedUpAndKeepsTheBest()
    {
        Play("Coin");
        // A coin's worth is 3 minus its type's number, so type 0 is worth 3.
        int value = 3 - (int)Get<SoloCoin>("Coin(Clone)").type;
        Assert.Contains("GameScore: Coins: " + value, Run("Coin(Clone) OnTriggerEnter " + Car + "\nwait 0.1\nshow InGameUI"));
        // After 60 seconds the round ends and pays the coins picked up.
        Assert.Contains("ResultsText: YOU GOT " + value + " COINS.", Run("wait 60\nshow Results"));
        Assert.Equal(value, Saved("Coins"));
        // A second round with no pickups leaves the best score at the first round's value.
        Run("GameControls Restart\nwait 61");
        Assert.Equal(value, Saved("LEADERBOARD_ID_COINS"));
    }

    [Fact]
    public void PinballBumpersClimbTheLadderAndTheLastBallEndsTheGame()
    {
        string hit = "Bumper OnCollisionEnter " + Car + "\n";
        // Seven hits are sent, but the total counts only six. The expected sum treats the
        // back-to-back pair as one, then climbs 25, 50, 75, 100 and stays at 150, giving 550.
        string shown = Play("Pinball", hit + hit + string.Concat(System.Linq.Enumerable.Repeat("wait 0.6\n" + hit, 5)) + "wait 0.1\nshow InGameUI\nshow PinballModeGUI");
        Assert.Equal(MapLevel(MapSelection.Pinball), Application.loadedLevel);
        Assert.Contains("GameScore: Score: " + (25 + 50 + 75 + 100 + 150 + 150), shown);
        Assert.Contains("BumperScore5: +150", shown);
        // The hull and the car both count as a lost ball at the resetter.
        Assert.Contains("GameTime: Turns: 3", Run("Resetter OnTriggerEnter CarHull\nshow InGameUI"));
        Assert.Contains("GameTime: Turns: 0", Run("Resetter OnTriggerEnter " + Car + "\nResetter OnTriggerEnter " + Car + "\nResetter OnTriggerEnter " + Car + "\nshow InGameUI"));
        Assert.Contains("ResultsText: YOU GOT 550 POINTS.", Run("Resetter OnTriggerEnter " + Car + "\nshow Results"));
        // The 550-point game is expected to pay 5 coins.
        Assert.Equal(5, Saved("Coins"));
        Assert.Contains("GameTime: Turns: 2", Run("GameControls Restart\nshow InGameUI"));
        Assert.False(Scene.Find("Results").activeSelf);
        // The second game scores one hit and then loses its balls, so the best stays 550.
        Run(hit + "Resetter OnTriggerEnter " + Car + "\nResetter OnTriggerEnter " + Car + "\nResetter OnTriggerEnter " + Car);
        Assert.Equal(550, Saved("LEADERBOARD_ID_PINBALL"));
        Assert.Contains("ModeTitle", Run("Results OpenQuit\nNotificationPannel ActivateQuitEvent\nshow SinglePlayerUI"));
        Assert.True(Scene.Find(Car) == null && !Scene.Find("Results").activeSelf);
    }

    [Fact]
    public void BowlingPinsAddTimeAndPointsOnlyAStrikeFillsBoostAndAFallEndsTheRun()
    {
        string pins = "";
        // Pins 1 to 9 are hit by the car and pin 10 by pin 9; the test expects that to count as a
        // strike.
        for (int i = 1; i <= 10; i++) pins += "Pin" + i + " OnCollisionEnter " + (i == 10 ? "Pin9" : Car) + "\n";
        Play("Bowling");
        Assert.Equal(MapLevel(MapSelection.Bowling), Application.loadedLevel);
        // Boost starts low so that a refill to 1 is visible.
        Vehicle.boost = 0.2f;
        string shown = Run(pins + "wait 2.1\nshow InGameUI");
        Assert.Contains("GameMessage: STRIKE!", shown);
        Assert.Contains("GameTimeAwarded: +10", shown);
        Assert.Contains("GameTime: Time: 1:38", shown);
        Assert.Equal(1f, Vehicle.boost);
        Vehicle.boost = 0.2f;
        // Without pin 10 only nine fall, and boost is not refilled.
        shown = Run(pins.Replace("Pin10 OnCollisionEnter Pin9\n", "") + "wait 2.1\nshow InGameUI");
        Assert.Contains("GameMessage: 9 PINS", shown);
        Assert.True(Vehicle.boost < 0.5f);
        // The car is made kinematic and moved below y = -100 to stand in for a fall; the expected
        // result is 10 + 9 = 19 points and 1 coin.
        Get<Rigidbody>(Car).isKinematic = true;
        Vehicle.transform.position = new Vector3(0, -101, 0);
        Assert.Contains("ResultsText: YOU SCORED 19\n COINS EARNED: 1.", Run("wait 0.1\nshow Results"));
        Assert.Equal(1, Saved("Coins"));
    }

    [Fact]
    public void FlagCountsAddsTimeMovesOnUnderTheArrowAndPaysAtTheEnd()
    {
        Play("Flag");
        Transform flag = Scene.Find("Flag(Clone)").transform, arrow = Scene.Find("TargetArrow").transform;
        // The first flag is expected at FlagPos2 and moves to FlagPos3 once taken, with the arrow
        // pointing at it to within a degree.
        Assert.Equal(Scene.Find("FlagPos2").transform.position, flag.position);
        string shown = Run("Flag(Clone) OnTriggerEnter CarHull\nwait 0.4\nshow InGameUI\nshow PinballModeGUI");
        Assert.Contains("GameScore: Flags: 1", shown);
        Assert.Contains("GameTime: Time: 1:50", shown);
        Assert.Contains("BumperScore1: +1", shown);
        Assert.Equal(Scene.Find("FlagPos3").transform.position, flag.position);
        Assert.True(Vector3.Angle(arrow.forward, flag.position - arrow.position) < 1f);
        Assert.Contains("ResultsText: YOU GOT 1 FLAGS.", Run("wait 110\nshow Results"));
        Assert.Equal(1, Saved("Coins"));
    }

    [Fact]
    public void StuntAirTimeScoresOnLandingAndTheShownScoreCountsUp()
    {
        Play("Stunt", "wait 0.5");
        // No stunt score exists before the car leaves the ground.
        Assert.Equal(0f, Vehicle.score);
        Assert.Contains("GameInAir: +", Run(Car + " AddForce 0,450,0\nwait 1\nshow InGameUI"));
        Run("Coin(Clone) OnTriggerEnter " + Car + "\nwait 2.5");
        float score = Vehicle.score;
        Assert.True(score > 400);
        Assert.DoesNotContain("GameInAir", Run("wait 1\nshow InGameUI"));
        // The shown score is expected to count up until it matches the car's score.
        Assert.Contains("GameScore: Score:\n" + (int)score, Run("wait 2\nshow InGameUI"));
        Vehicle.score += 50;
        // After 50 more points are added, the display climbs by 20 in 0.2 seconds.
        Assert.Contains("GameScore: Score:\n" + ((int)score + 20), Run("wait 0.2\nshow InGameUI"));
        Run("wait 82");
        // Points added near the end still count, so the result and the saved best are the score
        // plus 1050.
        Vehicle.score += 1000;
        Assert.Contains("ResultsText: YOU GOT " + ((int)score + 1050) + " Points.", Run("wait 8\nshow Results"));
        Assert.Equal((int)score + 1050, Saved("LEADERBOARD_ID_STUNTS"));
    }

    [Fact]
    public void ShootingTargetsScoreAndTheResetBoxStandsThemUpAfterMoreThanSeven()
    {
        Play("Shooting");
        string hits = "";
        for (int i = 1; i <= 7; i++) hits += "Target" + i + " OnCollisionEnter " + Car + "\n";
        // A repeated hit on Target1 does not count, and the reset box leaves seven hits standing.
        Run(hits + "Target1 OnCollisionEnter " + Car + "\nResetBox OnTriggerEnter CarHull");
        Assert.Equal(7, Get<ShootingRangeMode>("SinglePlayerManager").targetsHit);
        // An eighth hit makes the reset box clear the count.
        Run("Target8 OnCollisionEnter " + Car + "\nResetBox OnTriggerEnter CarHull");
        Assert.Equal(0, Get<ShootingRangeMode>("SinglePlayerManager").targetsHit);
        // The shown total keeps counting across resets: 8 + 1 = 9.
        Assert.Contains("GameScore: Targets: 9", Run("Target1 OnCollisionEnter " + Car + "\nwait 0.1\nshow InGameUI"));
    }

    [Fact]
    public void ResultsShowTheTextAndTheScoreboardButtonOnlyWhenUploaded()
    {
        // With no sign-in, the results ask the player to sign in and the scoreboard button stays
        // hidden.
        Assert.Contains("Sign into Google Game Services", Play("Flag", "wait 91\nshow Results"));
        Assert.False(Scene.Find("ScoreboardButton").activeSelf);
        // Nobody signs in here: the uploaded path is the mode's upload callback, as the hub receives it.
        Assert.Contains("ResultsText: uploaded", Run("UI FinishSoloMode FlagMode \"Flag Hunt\" \"uploaded\" true\nshow Results"));
        Assert.True(Scene.Find("ScoreboardButton").activeSelf);
    }
}
