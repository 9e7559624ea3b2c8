/*
 * Tests of the notification panel and the menus that use it, driving the scene with Run scripts
 * and reading what the panel shows. Dialog returns the panel's visible text, and an empty string
 * is taken to mean the panel is closed, so tests check both what a call opens and that closing
 * clears it. The tests cover which dialog wins when several are requested, when confirm callbacks
 * run relative to closing, the loading text and achievement queue with their camera, a bus
 * achievement timer in a free-roam run, and the banned-word mask.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    NotificationPannel Pannel { get { return Get<NotificationPannel>("NotificationPannel"); } }
    string Dialog() { return Run("show NotificationPannel"); }

    [Fact]
    public void EachDialogShowsItsTextAndConfirmRunsTheCallbackAfterClosing()
    {
        // Each pair opens one kind of dialog and gives text it must show; for example
        // OpenDailyLogin(20, 3, 30) must read "Day 3: +20 Credits" and then promise 30 Credits
        // tomorrow.
        var opens = new List<(Action, string)> {
            (() => Pannel.OpenPurchaseErrorCoin(40, "Gold"), "You need 40 more Credits for Gold."),
            (() => Pannel.OpenPurchaseSuccess("BUS", "The bus is yours"), "The bus is yours"),
            (() => Pannel.OpenRestoredPurchase(true, "Unlock all"), "PURCHASES RESTORED"),
            (() => Pannel.OpenIAPFailed(new Unibill.PurchaseFailedEvent(null, "x", "Not bought")), "Not bought"),
            (() => Pannel.OpenError("Oops", "Broken"), "Broken"),
            (() => Pannel.OpenLoadingMessage("Wait", "Joining"), "Joining"),
            (() => Pannel.OpenReconnect("Lost", ReconnectionState.Reconnecting), "RECONNECTING"),
            (() => Pannel.OpenDailyLogin(20, 3, 30), "Day 3: +20 Credits\nCome back tomorrow for 30 Credits."),
            (() => Pannel.OpenHourLogin(10), "+10 Credits"),
            (() => Pannel.ShowPushNote("Hi", true, "5 bonus credits"), "Hi\n+5 bonus credits") };
        foreach (var (open, text) in opens)
        {
            open();
            Assert.Contains(text, Dialog());
            Pannel.Close();
            // Closing must clear the text, so one dialog's leftovers can never satisfy the next
            // pair's check.
            Assert.Equal("", Dialog());
        }
        int bought = 0;
        // The callback opens another dialog, and the test expects that dialog to stay shown, so
        // confirming must close the first dialog before it runs the callback.
        Pannel.OpenConformation("Spend 100?", () => { bought++; Pannel.OpenPurchaseSuccess("DONE", "Spent"); });
        Assert.Contains("NoteText: Spend 100?\nConfirmLabel: YES\nCancelLabel: NO", Dialog());
        Run("Notification Confirm");
        Assert.Equal(1, bought);
        Assert.Contains("Spent", Dialog());
        Run("Notification Confirm");
        Assert.False(Pannel.Open);
        Pannel.OpenConformation("Again?", () => bought++);
        // Cancel closes without the callback, so bought stays at 1.
        Run("Notification Cancel");
        Assert.Equal(1, bought);
        Car bus = ControlScript.Instance.carData.GetCarFromID(3);
        string got = "";
        // Each purchase dialog's confirm appends its item, so the final "BusFlamesGold" proves the
        // three callbacks ran once each, in order, with the bus, the Flames pattern and the gold
        // paint.
        Pannel.OpenBuyVehicle(bus, MainUIControler.Instance.getIcon(Vehicles.Bus), c => got += c.GetSaveName);
        Assert.Contains("BUY BUS", Dialog());
        Run("Notification Confirm");
        Pannel.OpenBuyPattern(ControlScript.Instance.carData.GetPatternbyName("Flames"), p => got += p.name);
        Run("Notification Confirm");
        Pannel.OpenPaintPurchase(PaintType.gold, () => got += "Gold", bus);
        Assert.Contains("BUY GOLD PAINT", Dialog());
        Run("Notification Confirm");
        Assert.Equal("BusFlamesGold", got);
    }

    [Fact]
    public void BonusAndRateScreensNeverCoverAnOpenDialog()
    {
        PlayerPrefs.SetInt("RateUsReminder", 1);
        // With RateUsReminder set to 1, the four requests below must each leave the error dialog
        // on screen.
        Pannel.OpenError("Oops", "Broken");
        Pannel.OpenDailyLogin(20, 3, 30);
        Pannel.OpenHourLogin(10);
        Pannel.OpenRateScreen();
        Pannel.ShowPushNote("Hi");
        Assert.Contains("NoteText: Broken", Dialog());
        Pannel.Close();
        Pannel.OpenHourLogin(10);
        Assert.Contains("HOURLY BONUS", Dialog());
    }

    [Fact]
    public void QuitRunsTheActionThenClosesThenAsksForARating()
    {
        bool quit = false;
        PlayerPrefs.SetInt("RateUsReminder", 1);
        // The assertion inside the action checks that the quit dialog is still up when it runs, so
        // the action comes before the close.
        MainUIControler.Instance.OpenQuit(() => { quit = true; Assert.Contains("QuitText", Dialog()); });
        Run("NotificationPannel ActivateQuitEvent");
        Assert.True(quit);
        string shown = Dialog();
        Assert.DoesNotContain("QuitText", shown);
        Assert.Contains("ENJOYING THE GAME?", shown);
        Run("Notification Confirm");
        Assert.Equal(0, PlayerPrefs.GetInt("RateUsReminder"));
    }

    [Fact]
    public void LoadingTextShowsAndHides()
    {
        Run("NotificationPannel SetLoading true \"Joining\"");
        Assert.Contains("LoadingText: Joining", Dialog());
        // While loading, the dimmer's 2D collider is off; hiding the loading text must also turn
        // off the NoteCam object.
        Assert.False(Pannel.Dimmer.gameObject.collider2D.enabled);
        Run("NotificationPannel SetLoading false");
        Assert.Equal("", Dialog());
        Assert.False(Scene.Find("NoteCam").activeSelf);
    }

    [Fact]
    public void AchievementsShowOneAfterAnotherThenTheCameraGoes()
    {
        Pannel.QueueNewAchievement(new Achievement { name = "First" });
        Pannel.QueueNewAchievement(new Achievement { name = "Second" });
        Assert.Contains("First", Dialog());
        // Each wait of 3.1 seconds is taken to outlast one popup, so the first wait brings the
        // second and the next ends the queue.
        Run("wait 3.1");
        Assert.Contains("Second", Dialog());
        Assert.True(Scene.Find("NoteCam").activeSelf);
        Run("wait 3.1");
        Assert.Null(Scene.Find("AchievementPopup(Clone)"));
        Assert.False(Scene.Find("NoteCam").activeSelf);
    }

    [Fact]
    public void TheBusKeptAbove50QueuesItsAchievementAndDroppingUnderOrQuittingEndsTheRun()
    {
        PlayerPrefs.SetInt("EquippedVehicle", 3); // a save with the bus (id 3) equipped
        BuildIn("en-US");
        // Twenty seconds of acceleration, then three with the pedal up; per the test's name,
        // dropping under 50 is what stops the bus timer.
        Run("SinglePlayerUI Open\nSinglePlayerUI ShowFreeMode FreeModeButton\nSinglePlayerUI StartFreeRoamAirport\nwait 0.5\n" +
            "GameControls AccelratorDown\nwait 20\nGameControls AccelratorUp\nwait 3");
        Assert.False(AchievementTriggerManager.Instance.BusTimerActive);
        Run("GameControls AccelratorDown\nwait 30");
        // Thirty seconds of acceleration is not yet enough for the achievement, but three more
        // are, as the next assertion shows.
        Assert.DoesNotContain("bomb_on_the_bus", Dialog());
        Assert.Contains(GoogleConstSave.achievement_bomb_on_the_bus, Run("wait 3\nshow NotificationPannel"));
        Run("GameControls ClickedQuit\nwait 0.1");
        Assert.False(AchievementTriggerManager.Instance.BusTimerActive);
    }

    [Fact]
    public void BannedWordsAreMaskedAnyCase()
    {
        // Masking keeps the word's length and ignores case: "Shit" and "FUCK" each become four
        // asterisks, giving "Mr****y****".
        Assert.Equal("Dave", BannedWords.checkSwearing("Dave"));
        Assert.Equal("Mr****y****", BannedWords.checkSwearing("MrShityFUCK"));
    }
}
