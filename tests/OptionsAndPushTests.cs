/*
 * Checks the options page and push notifications by driving the scene with Run command strings,
 * then reading the printed widget text, component state and the values recorded on OneSignal. The
 * settings test changes each control once, rebuilds the scene and reopens the page, so what it
 * reads back must have been saved. The push tests send pushes through Device commands and check
 * the panel text, the coins paid and when a deferred note appears.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class OptionsAndPushTests : SceneTest
{
    /// <summary>
    /// Prints the options page's labels; assertions match substrings of this text.
    /// </summary>
    string Options() { return Run("show Options"); }

    [Fact]
    public void OptionsChangeAndKeepTheSettings()
    {
        // Each setting is changed once from the fresh defaults; the sliders only take effect
        // through UpdateMusic and UpdateEffect after set_value.
        Run("Options Open\nOptions ChangeGraphcs\nOptions SoundToggle\nOptions NoteToggle\nOptions ParticlesToggle\n" +
            "MusicSlider set_value 0.25\nOptions UpdateMusic\nEffectSlider set_value 0.5\nOptions UpdateEffect\nOptions Close");
        // One NoteToggle from the fresh save sets the tag to Enabled at once, before any rebuild.
        Assert.Equal("Enabled", OneSignal.Tags["Notifications"]);
        // Rebuilding and stepping one frame stands in for a restart, so the values checked next
        // must come from the save.
        Scene.Build();
        Host.Frames(1);
        Run("Options Open");
        Assert.Contains("Graphics Quality: Low\nParticlesLabel: Particles:\nOff\nSoundLabel: Sound Effects:\nOff\nPushLabel: Push Notifications:\nOn", Options());
        Assert.Equal(0.25f, Get<UISlider>("MusicSlider").value);
        Assert.Equal(0.5f, SoundManager.Instance.SoundEffectLevel);
        // Two more ChangeGraphcs presses take quality from Low to High, and each toggle flips
        // back.
        Run("Options ChangeGraphcs\nOptions ChangeGraphcs\nOptions SoundToggle\nOptions NoteToggle\nOptions ParticlesToggle");
        Assert.Contains("Graphics Quality: High\nParticlesLabel: Particles:\nOn\nSoundLabel: Sound Effects:\nOn\nPushLabel: Push Notifications:\nOff", Options());
        Assert.Equal("Disabled", OneSignal.Tags["Notifications"]);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void FaqPageTweensInAndBack()
    {
        // The second ToggleFaq comes while the first tween is running; the FAQ page is expected
        // partway, with alpha strictly between 0 and 1.
        Run("Options Open\nOptions ToggleFaq\nwait 0.2\nOptions ToggleFaq");
        Assert.True(Get<UIWidget>("FaqPage").alpha > 0f && Get<UIWidget>("FaqPage").alpha < 1f);
        Run("wait 0.6");
        Assert.Equal(0f, Get<UIWidget>("OptionsPage").alpha);
        Assert.Contains("FaqLabel: BACK", Options());
        Run("Options ToggleFaq\nwait 0.6");
        Assert.Equal(1f, Get<UIWidget>("OptionsPage").alpha);
        Assert.Contains("FaqLabel: FAQ/HELP", Options());
    }

    [Fact]
    public void SaveNameKeepsACleanNameAndMasksABannedOne()
    {
        Run("Options Open\nNameInput set_value \"Speedy\"\nOptions SaveName");
        Assert.Contains("Invalid: [00FF00]SAVED[-]", Options());
        Assert.Contains("PlayerName: Speedy", Run("show Landing"));
        // A banned word is expected to have its first four letters masked on the landing screen,
        // while the options page shows the invalid-name message.
        Run("NameInput set_value \"shitbag\"\nOptions SaveName");
        Assert.Contains("INVALD\nNAME", Options());
        Assert.Contains("PlayerName: ****bag", Run("show Landing"));
        // After 3.1 seconds the message is expected to be cleared.
        Run("wait 3.1");
        Assert.DoesNotContain("NAME", Options());
    }

    [Fact]
    public void PushesRegisterPayAndWaitForTheMenu()
    {
        Assert.Equal("Android", OneSignal.Tags["Platform"]);
        Assert.Equal("Credits", OneSignal.Tags["Rewards"]);
        Assert.Equal(OneSignal.DeviceId, NotificationHandler.Instance.NoteID);
        // A push with 50 credits and false as its last argument opens the panel at once and pays
        // the credits.
        Assert.Contains("Free coins\n+50 bonus credits", Run("Device Push \"Free coins\" 50 false\nshow NotificationPannel"));
        Assert.Equal(50, SaveGameHandler.instance.GetScore("Coins"));
        // With true and level 2 loaded, the push shows nothing; it appears once level 1 loads and
        // 0.3 seconds pass.
        Assert.Equal("", Run("Notification Confirm\nDevice LoadLevel 2\nDevice Push \"Later\" 0 true\nshow NotificationPannel"));
        Assert.Contains("NoteText: Later", Run("Device LoadLevel 1\nwait 0.3\nshow NotificationPannel"));
    }

    [Fact]
    public void BonusNoticeIsPostedOnlyWhenNotificationsAreEnabled()
    {
        // Notifications are off in a fresh save, so nothing is posted.
        Run("NotificationHandler SendBounusNotice");
        Assert.Empty(OneSignal.PostedNotifications);
        Run("Options NoteToggle\nNotificationHandler SendBounusNotice");
        Assert.Equal(new List<string> { NotificationHandler.Instance.NoteID }, OneSignal.PostedNotifications[0]["include_player_ids"]);
    }
}
