/*
 * Checks SaveGameHandler and the screens that show or spend saved values: stats, shop, hourly
 * bonus, results upgrades, paints and patterns. Most tests first write straight into the save and
 * then drive the UI with Run commands. Coins is the running balance, read after each step to trace
 * what was charged or paid. Several tests rebuild the scene and step a frame, so the values
 * checked afterwards must have come through the save.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavesTests : SceneTest
{
    static SaveGameHandler Save { get { return SaveGameHandler.instance; } }
    static int Coins { get { return Save.GetScore("Coins"); } }

    [Fact]
    public void StatsShowSavedScoresAndMostPlayedCar()
    {
        Save.SetScore("CoinBest", 12, true, false);
        // The fresh save has no other games played, so three on the bus makes it the most played
        // car.
        Save.GetCar(Vehicles.Bus).gamesPlayed = 3;
        string shown = Run("Stats SetUp\nshow Stats");
        Assert.Contains("faveLabel: Bus", shown);
        Assert.Contains("CoinBest: Best Star Score:12", shown);
    }

    [Fact]
    public void ShopListsTheStoreAndNothingIsPaid()
    {
        // The purchase count is 1 only while the shop opens, and Full Boost still reads Purchased
        // after it is reset to 0. The later no-purchase check therefore starts from zero.
        Unibiller.SetPurchaseCountForTest("com.fog.allboost", 1);
        Run("Shop Open\nwait 0.1");
        Unibiller.SetPurchaseCountForTest("com.fog.allboost", 0);
        // Rows are sorted left to right. Each row becomes its label texts and sprite names in
        // child order, joined by "|".
        string[] shown = Scene.Find("Grid").GetComponentsInChildren<IAPMenuButton>().OrderBy(b => b.transform.localPosition.x)
            .Select(b => string.Join("|", b.GetComponentsInChildren<UIWidget>().Select(w => w is UILabel ? ((UILabel)w).text : ((UISprite)w).spriteName))).ToArray();
        Assert.Equal(8, shown.Length);
        Assert.Equal("Premium|$1.99|Removes the adverts.|no ads", shown[0]);
        Assert.Equal("500 Credits|$0.99|500 credits to spend in the garage.|Coins1", shown[1]);
        Assert.StartsWith("Unlock All|$4.99|", shown[2]);
        Assert.StartsWith("Boost Level 1|$0.99|", shown[4]);
        Assert.StartsWith("Full Boost|Purchased|", shown[6]);
        Assert.EndsWith("|Coins4", shown[7]);
        // The 500 credits purchase is expected to fail. It shows the failure panel with the dimmer
        // and note camera, and neither pays coins nor counts a purchase.
        Assert.Contains("PURCHASE FAILED", Run("1Coins1 BuyMicro\nshow NotificationPannel"));
        Assert.True(Get<NotificationPannel>("NotificationPannel").Open && Scene.Find("Dimmer").activeSelf && Scene.Find("NoteCam").activeSelf);
        Assert.Equal(0, Coins);
        Assert.Equal(0, Unibiller.GetPurchaseCount("com.fog.500credits"));
        // Watching a video ad pays 15 credits.
        Assert.Contains("AddResult: +15 bonus credits!", Run("Shop ShowVideoAd\nshow Shop"));
        Assert.Equal(15, Coins);
    }

    [Fact]
    public void HourBonusPaysOnceAnHourAndSaysWhyNot()
    {
        // The times come from CurrencyManager.GetNistTime so the save is compared on the same
        // clock the bonus uses.
        DateTime now = CurrencyManager.GetNistTime(), hourAgo = now.AddHours(-1);
        Save.SetLastLoginDate(now.AddMinutes(-61).ToString());
        Assert.Contains("+10 Credits", Run("Shop collectHourBonus\nshow NotificationPannel"));
        Assert.Equal(10, Coins);
        // Console output is captured only around the second collect so the logged reason can be
        // read; the real writer is put back straight after.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Run("Notification Confirm\nShop collectHourBonus");
        Console.SetOut(console);
        Assert.Contains("Hour Bonus Not Available: Same hour on save and system.", log.ToString());
        // For example, at 14:05 this sets 13:59. That is a different clock hour but less than an
        // hour ago, and the balance is expected to stay at 10.
        Save.SetLastLoginDate(new DateTime(hourAgo.Year, hourAgo.Month, hourAgo.Day, hourAgo.Hour, 59, 0).ToString());
        Run("Shop collectHourBonus");
        Assert.Equal(10, Coins);
        // A login a day back pays again, from 10 to 20.
        Save.SetLastLoginDate(now.AddDays(-1).ToString());
        Run("Shop collectHourBonus");
        Assert.Equal(20, Coins);
    }

    /// <summary>Opens the multiplayer results twice, as the upgrade panel shows every second time.</summary>
    string OpenUpgrades()
    {
        ResultsScreen results = Get<ResultsScreen>("Results");
        for (int i = 0; i < 2; i++)
        {
            // Closing first makes each call a fresh opening; the panel is expected only on the
            // second.
            results.Close();
            results.OpenMultiPlayerResultsScreen(Get<BaseMode>("StarMode"), 1, 10, 0, PlayerState.Survivor);
            // One frame lets the panel refresh before it is printed.
            Host.Frames(1);
        }
        return Run("show ResultsUpgradeMenu");
    }

    [Fact]
    public void ResultsUpgradePanelBuysTheNextLevelAndShowsTheSavedLevelsAfterARestart()
    {
        // 30 credits buy level 1 at 25, leaving 5, which is short of the next price of 100.
        Save.IncrementMoney(30);
        Assert.Contains("ResultsAccelerationPrice: 25 cr", OpenUpgrades());
        // Only the button for the next level to buy is enabled.
        Assert.True(Get<UIButton>("ResultsAcceleration1").enabled && !Get<UIButton>("ResultsAcceleration2").enabled);
        Assert.Contains("ResultsAccelerationPrice: 100 cr", Run("ResultsAcceleration BuyUpgrade\nshow ResultsUpgradeMenu"));
        Assert.True(Get<UIButton>("ResultsAcceleration2").enabled && !Get<UIButton>("ResultsAcceleration1").enabled);
        // A purchase without enough credits briefly replaces the price with a message. After 2.1
        // seconds the price is back and nothing is charged.
        Assert.Contains("ResultsAccelerationPrice: not enough credits", Run("ResultsAcceleration BuyUpgrade\nshow ResultsUpgradeMenu"));
        Assert.Contains("ResultsAccelerationPrice: 100 cr", Run("wait 2.1\nshow ResultsUpgradeMenu"));
        Assert.Equal(5, Coins);
        Assert.Equal(2, Save.GetCar().acceleration);
        Save.IncrementMoney(3000);
        // Successive speed purchases return levels 1 to 5, costing 25, 100, 250, 500 and 1250,
        // which totals 2125. From 3005 that leaves 880.
        for (int level = 1; level <= 5; level++) Assert.Equal(level, PurchaseManager.Instance.PurchaseUpgrade(UpgradeType.Speed));
        Assert.Equal(3005 - 25 - 100 - 250 - 500 - 1250, Coins);
        // At the top level a further call returns 5 and charges nothing.
        Assert.Equal(5, PurchaseManager.Instance.PurchaseUpgrade(UpgradeType.Speed));
        Assert.Equal(880, Coins);
        Scene.Build();
        Host.Frames(1);
        string shown = OpenUpgrades();
        Assert.Contains("ResultsAccelerationPrice: 100 cr", shown);
        Assert.Contains("ResultsSpeedPrice: MAXED", shown);
    }

    [Fact]
    public void ScoresKeepTheHighestOrAddUpAndTheSaveSurvivesARestart()
    {
        // Traced results: keep-highest gives FlagBest 7 from 7 then 5, adding gives FlagWins 5
        // from 2 plus 3, and overwriting gives Last 4 from 9 then 4.
        Save.SetScore("FlagBest", 7, true, false);
        Save.SetScore("FlagBest", 5, true, false);
        Save.SetScore("FlagWins", 2, false, true);
        Save.SetScore("FlagWins", 3, false, true);
        Save.SetScore("Last", 9, false, false);
        Save.SetScore("Last", 4, false, false);
        CarInfo bus = Save.GetCar(Vehicles.Bus);
        bus.brakes = 3;
        bus.paintType = PaintType.gold;
        bus.CurrentColour = "Cyan";
        bus.paintBought[1].bought = true;
        // Only what is saved here survives the rebuild below.
        Save.SaveLocal(false);
        Scene.Build();
        Host.Frames(1);
        Assert.Equal(new[] { 7, 5, 4 }, new[] { "FlagBest", "FlagWins", "Last" }.Select(Save.GetScore));
        bus = Save.GetCar("Bus");
        // A colour name set through CurrentColour reads back as "Custom" with the matching colour.
        // paintBought[1] shows up as owning Gold but not Silver.
        Assert.Equal(new object[] { 3, PaintType.gold, "Custom", Color.cyan, true, false }, new object[] { bus.brakes, bus.paintType, bus.currentColour, bus.GetColour(),
            Save.OwnPremiumSkins("Bus", "Gold"), Save.OwnPremiumSkins("Bus", "Silver") });
        Assert.False(Save.GetCar(Vehicles.Bus).unlocked);
        Assert.True(Save.GetCar().unlocked);
    }

    [Fact]
    public void PaintRowsBuySetAndEquip()
    {
        // 1300 credits cover basic paint at 250 and silver at 1000, leaving 50, which is too
        // little for gold.
        Save.IncrementMoney(1300);
        string shown = Run("Customise Open\nshow Customise");
        Assert.Contains("BasicPrice: 250 Credits", shown);
        Assert.Contains("SilverPrice: 1000 Credits", shown);
        Assert.True(Scene.Find("SilverPreview").activeSelf && Scene.Find("SilverBuy").activeSelf && !Scene.Find("SilverSet").activeSelf);
        // Buy only asks for confirmation; nothing is charged until Confirm.
        Assert.Contains("BUY BASIC PAINT\nNoteText: Unlock basic paint for your Racer?", Run("PaintBasic Buy\nshow NotificationPannel"));
        Assert.Equal(1300, Coins);
        // Confirm charges 250, and Set then applies yellow to both the save and the racer's body.
        Run("Notification Confirm\nPaintBasic Set");
        Assert.Equal(1050, Coins);
        Assert.Equal(Color.yellow, Save.GetCar().GetColour());
        Assert.Equal(Color.yellow, Get<MeshRenderer>("RacerBody").material.color);
        Run("PaintSilver Buy\nNotification Confirm");
        Assert.Equal(50, Coins);
        Assert.Contains("SilverEquip: Equip", Run("show Customise"));
        // Set on an owned premium paint toggles it, so the label changes from Equip to Unequip.
        Assert.Contains("SilverEquip: Unequip", Run("PaintSilver Set\nshow Customise"));
        Assert.Equal(PaintType.silver, Save.GetCar().paintType);
        Assert.Equal("Silver", Get<MeshRenderer>("RacerBody").material.name);
        Run("PaintGold Buy\nNotification Confirm");
        Assert.Equal(50, Coins);
        Assert.Contains("NOT ENOUGH CREDITS", Run("show NotificationPannel"));
    }

    [Fact]
    public void PatternTilesBuyEquipAndPreview()
    {
        // 200 credits is exactly the Racing Stripes price.
        Save.IncrementMoney(200);
        string shown = Run("Customise Open\nshow PatternRacingStripes");
        Assert.Contains("Name: Racing Stripes", shown);
        Assert.Contains("Price: 200 Credits", shown);
        Assert.False(Scene.Find("PatternPolkaDots").activeSelf);
        // Preview changes the body material without buying.
        Run("PatternRacingStripes Preview");
        Assert.Equal("RacingStripes", Get<MeshRenderer>("RacerBody").material.name);
        Run("PatternRacingStripes Buy\nNotification Confirm");
        Assert.Equal(0, Coins);
        Assert.Contains("Price: OWNED", Run("show PatternRacingStripes"));
        // Buy on an owned tile equips it, and with a balance of 0 there is nothing to charge.
        Run("Notification Confirm\nPatternRacingStripes Buy");
        Assert.Equal("RacingStripes", Save.GetCar().currentColour);
        Scene.Build();
        Host.Frames(1);
        Assert.Equal("RacingStripes", Get<MeshRenderer>("RacerBody").material.name);
    }

    [Fact]
    public void CarModelsShowTheirSavedPaintAndTheMenuCarCyclesColours()
    {
        CarInfo bus = Save.GetCar(Vehicles.Bus);
        bus.unlocked = true;
        bus.CurrentColour = "PolkaDots";
        MeshRenderer body = Get<MeshRenderer>("BusBody");
        Run("IconBus setCar");
        // setCar reads the bus's save: a pattern name picks the material and a plain colour sets
        // the tint.
        Assert.Equal("PolkaDots", body.material.name);
        bus.CurrentColour = "Blue";
        Run("IconBus setCar");
        Assert.Equal(Color.blue, body.material.color);
        // A premium paint type takes over from the saved colour, which is still Blue.
        bus.paintType = PaintType.gold;
        Run("IconBus setCar");
        Assert.Equal("Gold", body.material.name);
        // After 1.1 seconds the menu car is expected to show the next colour, yellow.
        Run("MenuCar MoveToNextColour\nwait 1.1");
        Assert.Equal(Color.yellow, Get<MeshRenderer>("MenuCarBody").material.color);
    }
}
