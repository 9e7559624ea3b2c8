/*
 * Tests of the multiplayer side: the lobby list, joining, hosting and leaving rooms, the in-room
 * controls and weapons, the results screen and staying connected across a pause. Join chains an
 * OtherPlayers OpenRoom command with a RandomMatchmaker JoinExisting one, so most tests enter a
 * round with one line. Text and Count read the scene back: a label's text, and how many copies of
 * a prefab exist, found by the "(Clone)" suffix that Instantiate adds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiplayerTests : SceneTest
{
    static string Text(string label) => Get<UILabel>(label).text;
    /// <summary>
    /// Instantiate names a copy after its original plus "(Clone)", so a prefab named Mine is
    /// counted through objects named "Mine(Clone)".
    /// </summary>
    static int Count(string prefab) => Engine.Objects.Count(o => o.name == prefab + "(Clone)");
    /// <summary>
    /// For example Join(ModeType.DeathmatchMode) opens a room named DeathmatchMode with two players
    /// in that mode, joins an existing room of that mode and waits 0.2 seconds.
    /// </summary>
    static string Join(ModeType mode) => "OtherPlayers OpenRoom " + mode + " 2 " + mode + "\nRandomMatchmaker JoinExisting " + mode + "\nwait 0.2";

    [Fact]
    public void LobbyListsRoomsAndItsEntriesJoinHostGoBackAndReconnect()
    {
        Run("OtherPlayers OpenRoom \"Alice and Bob\" 3 DeathmatchMode");
        // Before connecting, the lobby shows only NOT CONNECTED; after a click on the first entry
        // it lists Host New Game, each room with its count out of 8 and its mode, and a back
        // entry.
        Assert.Equal("ServerName: NOT CONNECTED\n", Run("UI GoToLobby\nshow Lobby"));
        Assert.Equal("ServerName: Host New Game\nServerName: Alice and Bob\nServerPlayers: 3 / 8\nServerMode: Deathmatch Mode\nServerName: ...[Back]\n",
            Run("Server00 Clicked\nshow Lobby"));
        // Clicking the third entry, the back entry in the listing above, must show the newly
        // opened Carol room as well.
        Assert.Contains("ServerName: Carol\nServerPlayers: 1 / 8\nServerMode: Infection Mode", Run("OtherPlayers OpenRoom Carol 1 InfectionMode\nServer02 Clicked\nshow Lobby"));
        Run("Server01 Clicked");
        Assert.Equal("Alice and Bob", PhotonNetwork.room.name);
        Assert.Equal(4, PhotonNetwork.room.playerCount);
        Assert.False(Scene.Find("Lobby").activeSelf);
        PhotonNetwork.playerName = "Dave";
        // After quitting, hosting a game names the room after playerName and stores the round's
        // mode as an int under "mode".
        Run("GameControls ClickedQuit\nUI GoToLobby\nServer00 Clicked");
        Assert.Equal("Dave", PhotonNetwork.room.name);
        Assert.Equal((int)RandomMatchmaker.Instance.gameMode.ThisMode, PhotonNetwork.room.customProperties["mode"]);
    }

    [Fact]
    public void InARoomTheSavedNamePaintScoreMenuWeaponsAndQuitWork()
    {
        SaveGameHandler.instance.IncrementMoney(200);
        // With 200 added credits, the first Buy and the two confirms are taken to buy the Racing
        // Stripes pattern and the second Buy to apply it, which shows up as the "colour" player
        // property.
        Run("NameInput set_value \"Speedy\"\nOptions SaveName\nPhotonConnection RefreshServer\nCustomise Open\nPatternRacingStripes Buy\nNotification Confirm\nNotification Confirm\nPatternRacingStripes Buy");
        Assert.Equal("RacingStripes", PhotonNetwork.player.customProperties["colour"]);
        Assert.Equal(0, PhotonNetwork.player.customProperties["car"]);
        Run(Join(ModeType.DeathmatchMode));
        Assert.Equal("ScorePos: 1\nScorePlayers: Speedy\nScorePlayerScore: 0\n", Run("GameControls MenuPresed\nshow ScoreMenu"));
        Run("GameControls FireShot\nwait 0.2");
        GameObject car = ControlScript.Instance.newVehicle;
        // After 0.2 seconds the shot must be more than 5 units ahead of the car along z.
        Assert.True(Scene.Find("Projectile(Clone)").transform.position.z > car.transform.position.z + 5);
        Run("GameControls ChangeEquippedWeapon\nGameControls FireShot");
        Assert.Equal(1, Count("Mine"));
        Assert.Equal(1, Count("Projectile"));
        Run("GameControls ClickedQuit");
        Assert.False(PhotonNetwork.inRoom);
        Assert.True(Scene.Find("Landing").activeSelf && !Scene.Find("InGameUI").activeSelf);
        // Object's == counts a destroyed object as null, so this checks that quitting destroyed
        // the vehicle.
        Assert.True(car == null);
    }

    [Fact]
    public void ResultsShowPlaceMedalCoinsInfectionOutcomesNextMapShopSideAndCountdown()
    {
        ResultsScreen results = Get<ResultsScreen>("Results");
        BaseMode star = Get<BaseMode>("StarMode");
        UISprite trophy = Get<UISprite>("ResultsTrophy");
        string[] medals = { "trophy gold", "trophy silver", "trophy bronze" }, maps = { "Classic Map", "Coliseum", "Green Hill Park", "Race Track" };
        for (int pos = 1; pos <= 16; pos++)
        {
            results.OpenMultiPlayerResultsScreen(star, pos, 10 * pos, pos % 2, PlayerState.Survivor);
            Host.Frames(2);
            // Only 1, 2 and 3 get st, nd and rd, so 11, 12 and 13 read 11th, 12th and 13th.
            Assert.Equal(pos + (pos == 1 ? "st" : pos == 2 ? "nd" : pos == 3 ? "rd" : "th"), Text("ResultsPlaceValueLabel"));
            Assert.Equal(pos <= 3 ? medals[pos - 1] : "trophy white", trophy.spriteName);
            Assert.Equal(pos <= 3 ? Color.white : Color.black, trophy.color);
            Assert.Equal((10 * pos).ToString(), Text("ResultsBaseCoinValueLabel"));
            // Odd places get a bonus of 1 and the car menu; even places get no bonus text and the
            // upgrade menu instead.
            Assert.Equal(pos % 2 == 1 ? "1" : "", Text("ResultsBonusCoinValueLabel"));
            Assert.Equal(pos % 2 == 1, Scene.Find("ResultsCarMenu").activeSelf);
            Assert.Equal(pos % 2 == 0, Scene.Find("ResultsUpgradeMenu").activeSelf);
            // The next map cycles with pos % 4: place 1 names Coliseum and place 4 Classic Map.
            Assert.Equal("Next Map:" + maps[pos % 4] + " starts in:", Text("ResultsNextRoundLable"));
            results.Close();
        }
        results.OpenMultiPlayerResultsScreen(star, 1, 10, 0, PlayerState.Survivor);
        Host.Frames(1);
        Assert.Contains("ResultsEqupedVehicleName: Racer\nResultsEqupedVehiclePrice: EQUIPPED\nResultsBuyTextureName: ", Run("show Results"));
        Assert.Contains("Credits\nResultsOption1Name: ", Run("show ResultsCarMenu"));
        // The countdown rounds to the nearest second: 4.6 shows 5 and 4.4 shows 4, so it is not a
        // ceiling.
        results.UpdateTimer(4.6f);
        Assert.Equal("5", Text("ResultsCountdownValueLabel"));
        results.UpdateTimer(4.4f);
        Assert.Equal("4", Text("ResultsCountdownValueLabel"));
        BaseMode infection = Get<BaseMode>("InfectionMode");
        // Each row holds the place, the player state, and the expected place label, coin label,
        // base coin text and bonus coin text; place -1 with a zombie gives Zombies Win.
        foreach (object[] c in new[] { new object[] { 1, PlayerState.Survivor, "You Escaped", "Coins:", "30", "" },
            new object[] { 1, PlayerState.Zombie, "You were caught!", "Coins:", "", "5" }, new object[] { 1, PlayerState.HostZombie, "You were the host zombie", "Coins:", "", "5" },
            new object[] { -1, PlayerState.Zombie, "Zombies Win", "Coins:", "30", "5" }, new object[] { 2, PlayerState.Survivor, "Position:", "Coins Won:", "", "" } })
        {
            results.Close();
            results.OpenMultiPlayerResultsScreen(infection, (int)c[0], 30, 5, (PlayerState)c[1]);
            Assert.Equal(new[] { "Infection Mode", "Tags" }, new[] { Text("ResultsModeNameLabel"), Text("ResultsTypeLabel") });
            Assert.Equal(c.Skip(2).ToArray(), new object[] { Text("ResultsPlaceLabel"), Text("ResultsBaseCoinLabel"), Text("ResultsBaseCoinValueLabel"), Text("ResultsBonusCoinValueLabel") });
        }
    }

    [Fact]
    public void PausingDisconnectsUnlessAnAdvertIsShowingAndQuittingEndsTheAdvert()
    {
        Run("PhotonConnection RefreshServer");
        // While an advert is showing, a pause keeps the connection; after a round is quit, the
        // next pause disconnects and the lobby reports NOT CONNECTED.
        PhotonController.Instance.ShowingAdvert = true;
        Engine.Broadcast("OnApplicationPause", true);
        Assert.True(PhotonNetwork.connected);
        Engine.Broadcast("OnApplicationPause", false);
        Run(Join(ModeType.DeathmatchMode) + "\nGameControls ClickedQuit");
        Assert.True(PhotonNetwork.connected);
        Engine.Broadcast("OnApplicationPause", true);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal("ServerName: NOT CONNECTED\n", Run("UI GoToLobby\nshow Lobby"));
    }

    [Fact]
    public void HostedRoomsCarryTheirModeAsABoxedIntThatTheLobbyAndTheRoundReadBack()
    {
        Run("PhotonConnection RefreshServer");
        HashSet<ModeType> hosted = new HashSet<ModeType>();
        // Twenty hosted rounds are expected to cover four different modes, each stored as a boxed
        // int and named in the lobby split at capitals, as in "Deathmatch Mode".
        for (int i = 0; i < 20; i++)
        {
            Run("Server00 Clicked");
            object mode = PhotonNetwork.GetRoomList()[0].customProperties["mode"];
            BaseMode round = RandomMatchmaker.Instance.gameMode;
            Assert.Equal((int)round.ThisMode, Assert.IsType<int>(mode));
            Assert.Contains("ServerMode: " + CustomPatternUI.SplitAtCaptial(round.ThisMode.ToString()), Run("UI GoToLobby\nshow Lobby"));
            hosted.Add(round.ThisMode);
            Run("GameControls ClickedQuit\nUI GoToLobby");
        }
        Assert.Equal(4, hosted.Count);
    }

    [Fact]
    public void CarOffersAreNeverTheSameCar()
    {
        ResultsScreen results = Get<ResultsScreen>("Results");
        results.OpenMultiPlayerResultsScreen(Get<BaseMode>("StarMode"), 1, 0, 0, PlayerState.Survivor);
        // Locked coin or gem cars: three, then one (the other offer is an owned car), then none (two owned cars).
        foreach (string car in new[] { "", "Hoverboard", "LiteBike", "Bus" })
        {
            // Unlocking is cumulative and the Hoverboard step only unlocks and skips its checks,
            // so offers are checked with none, two and then three of these cars unlocked.
            if (car != "") SaveGameHandler.instance.GetCar(car).unlocked = true;
            if (car == "Hoverboard") continue;
            for (int i = 0; i < 20; i++)
            {
                Run("Results Refresh\nwait 0.1");
                if (Scene.Find("ResultsCarMenu").activeSelf)
                    Assert.NotEqual(Get<GarageIconScript>("ResultsOption1").CurrnetVehicleType, Get<GarageIconScript>("ResultsOption2").CurrnetVehicleType);
            }
        }
    }

    [Fact]
    public void WeaponButtonSwitchesBothWaysAndOnlyTheRoundsModeFires()
    {
        // In RaceBattleMode both shots are projectiles and the weapon switch is hidden.
        Run("PhotonConnection RefreshServer\n" + Join(ModeType.RaceBattleMode) + "\nGameControls FireShot\nGameControls FireShot");
        Assert.Equal(new[] { 2, 0 }, new[] { Count("Projectile"), Count("Mine") });
        Assert.False(Scene.Find("ChangeWeapon").activeSelf);
        Run("GameControls ClickedQuit\n" + Join(ModeType.DeathmatchMode));
        Assert.True(Scene.Find("ChangeWeapon").activeSelf);
        UISprite icon = Get<UISprite>("ChangeWeapon");
        // Each switch must flip both the label and the icon, so the list checks projectile, mine
        // and back to projectile.
        foreach (string[] weapon in new[] { new[] { "PROJECTILE", "black bowling ball" }, new[] { "MINE", "black bomb" }, new[] { "PROJECTILE", "black bowling ball" } })
        {
            Assert.Equal(weapon, new[] { Text("WeaponLabel"), icon.spriteName });
            Run("GameControls ChangeEquippedWeapon");
        }
        Run("GameControls ClickedQuit\n" + Join(ModeType.StarMode) + "\nGameControls FireShot");
        // The counts match those after the RaceBattleMode shots, so the StarMode shot adds no
        // projectile, mine or shell, and the weapon label is empty.
        Assert.Equal(new[] { 2, 0, 0 }, new[] { Count("Projectile"), Count("Mine"), Count("Shell") });
        Assert.Equal("", Text("WeaponLabel"));
    }
}
