// The single-player part of the scene: "SinglePlayerManager" with the seven modes, "SinglePlayerUI",
// "GameControls", "Results", "PinballModeGUI" (popups "BumperScore1".."5"), "TargetArrow", CameraScript on
// "Main Camera", the prefabs (one car per Vehicles member, e.g. "Racer", spawned as "Racer(Clone)"; "Flag",
// "Coin", "Shell") and "Map". The one map stands in for every map's scene: "SpawnPoint", "FlagPos1".."4",
// "StuntCoinPos1".."3", the coin area, the pinball table ("Bumpers" with "Bumper" children, "Resetter"), the
// bowling lane ("BowlingLane" with "Pin1".."Pin10") and the range ("Targets" with "Target1".."Target10", "ResetBox").
// A car: the root (tag PlayerCar: Rigidbody, collider, VehicleParent, Horn) and "CarBody" (tag EnemyCar) with
// "CarFrame" and, under it, the collider "CarHull" (tag EnemyCar), so the flag and the reset box see it too.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The point's world position is set, not an offset from its parent. Children of "Bumpers" (0,
    /// 0, -60) therefore give their full coordinates.
    /// </summary>
    static GameObject Point(string name, GameObject parent, float x, float y, float z)
    {
        GameObject point = Add(name, parent);
        point.transform.position = new Vector3(x, y, z);
        return point;
    }

    static GameObject Prefab<T>(string name) where T : Collider
    {
        GameObject prefab = Engine.NewPrefab(name);
        prefab.AddComponent<T>().isTrigger = true;
        return prefab;
    }

    /// <summary>Fills a serialized struct field from name/value pairs.</summary>
    static void SetStruct(object target, string field, params object[] pairs)
    {
        FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        object value = f.GetValue(target);
        for (int i = 0; i < pairs.Length; i += 2)
            f.FieldType.GetField((string)pairs[i]).SetValue(value, pairs[i + 1]);
        f.SetValue(target, value);
    }

    /// <summary>
    /// Each car prefab is named after its type, for example "Racer". Only the Tank gets the shell.
    /// </summary>
    static VehicleParent CarPrefab(Vehicles type, Rigidbody shell)
    {
        GameObject car = Engine.NewPrefab(type.ToString());
        car.tag = "PlayerCar";
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        AudioSource source = car.AddComponent<AudioSource>();
        Horn horn = car.AddComponent<Horn>();
        Set(horn, "source", source);
        Set(horn, "hornClip", Resources.Load<AudioClip>("Horn"));
        VehicleParent vehicle = car.AddComponent<VehicleParent>();
        vehicle.TheHorn = horn;
        Set(vehicle, "thisVehicle", type);
        if (type == Vehicles.Tank) Set(vehicle, "shell", shell);
        GameObject body = Add("CarBody", car);
        body.tag = "EnemyCar";
        GameObject hull = Add("CarHull", Add("CarFrame", body));
        hull.tag = "EnemyCar";
        hull.AddComponent<BoxCollider>();
        return vehicle;
    }

    static partial void BuildSingle()
    {
        // "Main Camera" must already be in the scene.
        Find("Main Camera").AddComponent<CameraScript>();
        GameObject arrow = Add("TargetArrow");
        arrow.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
        arrow.AddComponent<TargetArrow>();
        // The coin prefab is made before the map because the map controller takes it too.
        SoloCoin coin = Prefab<SphereCollider>("Coin").AddComponent<SoloCoin>();
        BuildMap(coin);

        GameObject spm = Add("SinglePlayerManager");
        SinglePlayerManager manager = spm.AddComponent<SinglePlayerManager>();
        string[,] modes = {
            { "Free Roam", "Drive where you like: no clock, no score." },
            { "Coin Hunt", "Pick up all the coins you can before the clock runs out: gold 3, silver 2, bronze 1." },
            { "Pinball", "You are the ball: hit the bumpers again and again for more points. Four balls." },
            { "Bowling", "Knock down the pins: every pin adds a point and a second." },
            { "Shooting Range", "Knock down the targets; drive into the reset box to stand them up again." },
            { "Flag Hunt", "Follow the arrow to the flag: every flag gives 20 more seconds." },
            { "Stunts", "Fly: air time scores when you land, stunt coins multiply it." } };
        MonoBehaviour[] components = { spm.AddComponent<SoloFreeRoam>(), spm.AddComponent<SoloCoinMode>(), spm.AddComponent<PinballMode>(),
            spm.AddComponent<SoloBowlingMode>(), spm.AddComponent<ShootingRangeMode>(), spm.AddComponent<SoloFlagMode>(), spm.AddComponent<SoloStuntMode>() };
        for (int i = 0; i < components.Length; i++)
        {
            Set(components[i], "ModeName", modes[i, 0]);
            Set(components[i], "Description", modes[i, 1]);
        }
        SoloCoinMode coinMode = spm.GetComponent<SoloCoinMode>();
        Set(coinMode, "_coinPrefab", coin);
        // One spawn area between the map's CoinAreaMin (-40, 0.5, -40) and CoinAreaMax (40, 0.5,
        // 40). It is found by name, so BuildMap must run first.
        Set(coinMode, "spawnAreas", new[] { new Cube { Min = Find("CoinAreaMin").transform, Max = Find("CoinAreaMax").transform, _distributionRatio = 1f } });
        GameObject flag = Prefab<BoxCollider>("Flag");
        flag.AddComponent<SoloFlag>();
        Set(spm.GetComponent<SoloFlagMode>(), "_flagPrefab", flag);
        // The Prefab helper makes the collider a trigger; here it becomes solid again. The shell's
        // Rigidbody goes to every car, but only the Tank keeps it.
        GameObject shell = Prefab<SphereCollider>("Shell");
        shell.GetComponent<Collider>().isTrigger = false;
        Rigidbody shellBody = shell.AddComponent<Rigidbody>();
        // One prefab per Vehicles member, in the enum's order.
        Set(manager, "vehiclePrefabs", ((Vehicles[])Enum.GetValues(typeof(Vehicles))).Select(v => CarPrefab(v, shellBody)).ToArray());

        GameObject controls = Add("GameControls");
        GameUIControlScript control = controls.AddComponent<GameUIControlScript>();
        Set(control, "ButtonPressed", Color.grey);
        // Each object's name is the field name with a capital first letter: "leftButton" becomes
        // "LeftButton", while "AccelratorButton" stays as it is.
        foreach (string button in new[] { "leftButton", "rightButton", "AccelratorButton", "BrakeButton", "HandbrakeButton", "BoostButton", "FireButton", "ChangeWeapon", "HornButton" })
            Set(control, button, Add<UISprite>(char.ToUpper(button[0]) + button.Substring(1), controls));
        Set(control, "MobileControls", Add<UIWidget>("MobileControls", controls));
        Set(control, "WepponLable", Add<UILabel>("WeaponLabel", controls));
        controls.SetActive(false);
        Set(manager, "gameControls", control);

        BuildSinglePlayerUI();
        BuildResults();
        GameObject pinball = Add("PinballModeGUI");
        // Five score popups, "BumperScore1" to "BumperScore5", each with its own label.
        pinball.AddComponent<PinballModeGUI>().bumperValues = Enumerable.Range(1, 5).Select(i =>
        {
            ScorePopup popup = Add<ScorePopup>("BumperScore" + i, pinball);
            popup.labelText = popup.gameObject.AddComponent<UILabel>();
            return popup;
        }).ToArray();
    }

    static void BuildMap(SoloCoin coin)
    {
        GameObject map = Add("Map");
        MapController controller = map.AddComponent<MapController>();
        Set(controller, "spawnPoint", Point("SpawnPoint", map, 0, 1, 0).transform);
        // Four flag spots, 40 units out from the centre along the map's sides and corners.
        Set(controller, "flagPositions", new[] { Point("FlagPos1", map, 0, 0, 40), Point("FlagPos2", map, 40, 0, 40),
            Point("FlagPos3", map, 40, 0, -40), Point("FlagPos4", map, -40, 0, 0) }.Select(p => p.transform).ToArray());
        // The three stunt coins hang at heights 6, 8 and 10.
        Set(controller, "stuntCoinPositions", new[] { Point("StuntCoinPos1", map, 0, 6, 30), Point("StuntCoinPos2", map, 30, 8, 0),
            Point("StuntCoinPos3", map, -30, 10, 0) }.Select(p => p.transform).ToArray());
        Set(controller, "coinPrefab", coin);
        GameObject area = Add("CoinArea", map);
        Point("CoinAreaMin", area, -40, 0.5f, -40);
        Point("CoinAreaMax", area, 40, 0.5f, 40);

        GameObject bumpers = Point("Bumpers", map, 0, 0, -60);
        Material plain = new Material(Shader.Find("Diffuse"));
        // Five hit colours from yellow toward red at t = i / 5: i = 1 gives t = 0.2, mostly
        // yellow, and i = 5 gives pure red.
        Material[] hit = Enumerable.Range(1, 5).Select(i => new Material(plain) { color = Color.Lerp(Color.yellow, Color.red, i / 5f) }).ToArray();
        for (int i = 0; i < 3; i++)
        {
            // Three bumpers all named "Bumper": i = 0 at (-6, 0, -60), i = 1 at (0, 0, -66), i = 2
            // at (6, 0, -60).
            GameObject bumper = Point("Bumper", bumpers, i * 6 - 6, 0, -60 - i % 2 * 6);
            bumper.tag = "PinballBumper";
            bumper.AddComponent<MeshRenderer>().sharedMaterial = plain;
            bumper.AddComponent<SphereCollider>();
            PinballColliders colliders = bumper.AddComponent<PinballColliders>();
            colliders.defaultMaterial = plain;
            colliders.hitMaterial = hit;
        }
        // The resetter is a trigger with PinballColliders but no materials set.
        GameObject resetter = Point("Resetter", map, 0, 0, -80);
        resetter.AddComponent<BoxCollider>().isTrigger = true;
        resetter.AddComponent<PinballColliders>();

        GameObject lane = Point("BowlingLane", map, 0, 0, 80);
        lane.AddComponent<BowlingController>();
        // Row r holds r + 1 pins, so four rows give 1 + 2 + 3 + 4 = 10, numbered across the rows
        // by pin. For example row 2, i = 0 is Pin4 at (-0.6, 0, 101).
        for (int row = 0, pin = 1; row < 4; row++)
            for (int i = 0; i <= row; i++, pin++)
                Point("Pin" + pin, lane, i * 0.6f - row * 0.3f, 0, 100 + row * 0.5f).AddComponent<BowlingPin>().gameObject.AddComponent<BoxCollider>();

        GameObject targets = Point("Targets", map, 60, 0, 0);
        // Ten targets in a line at x = 70, with z = 3i - 15: Target1 at -12 and Target10 at 15.
        for (int i = 1; i <= 10; i++)
            Point("Target" + i, targets, 70, 0, i * 3 - 15).AddComponent<ShootingTarget>().gameObject.AddComponent<BoxCollider>();
        // The reset box is a trigger at x = 55, on the near side of the target line.
        GameObject box = Point("ResetBox", map, 55, 0, 0);
        box.AddComponent<BoxCollider>().isTrigger = true;
        box.AddComponent<ResetBox>();
    }

    static void BuildSinglePlayerUI()
    {
        GameObject screen = Add("SinglePlayerUI");
        SinglePlayerUI ui = screen.AddComponent<SinglePlayerUI>();
        Set(ui, "ModeTitle", Add<UILabel>("ModeTitle", screen));
        Set(ui, "ModeDisctription", Add<UILabel>("ModeDescription", screen));
        Set(ui, "ScoreLable", Add<UILabel>("ModeScore", screen));
        Set(ui, "ModeLevel", Add<UISprite>("ModeLevel", screen));
        Set(ui, "VehiclePoint", Add("VehiclePoint", screen).transform);
        Set(ui, "StartButton", Add<UILabel>("StartLabel", screen));
        GameObject modes = Add("Modes", screen);
        // Each mode button's sprite is the lower-cased word plus " arena", for example "coin
        // arena".
        foreach (string mode in new[] { "Coin", "Pinball", "Bowling", "Shooting", "Flag", "Stunt", "Free" })
            Add<UISprite>(mode + "ModeButton", modes).spriteName = mode.ToLower() + " arena";
        Set(ui, "Modes", modes);
        Set(ui, "Maps", Add("Maps", screen));
        screen.SetActive(false);
    }

    static void BuildResults()
    {
        GameObject results = Add("Results");
        ResultsScreen screen = results.AddComponent<ResultsScreen>();
        UIWidget single = Add<UIWidget>("SingleResults", results);
        // Fills the SinglePlayer struct in one pass: its widget, the results text and the
        // scoreboard button.
        SetStruct(screen, "SinglePlayer", "SinglePlayer", single, "Text", Add<UILabel>("ResultsText", single.gameObject),
            "scoreBoard", Add("ScoreboardButton", single.gameObject));
        UIWidget multi = Add<UIWidget>("MultiResults", results);
        GameObject upgrades = Add("ResultsUpgradeMenu", multi.gameObject);
        GameObject cars = Add("ResultsCarMenu", multi.gameObject);
        // Each UpgradeType gets a row with a price label and five level buttons, for example
        // "ResultsSpeed1" to "ResultsSpeed5" if the enum has Speed.
        SetStruct(screen, "MultiPlayer", "MultiPlayer", multi, "TrophySprite", Add<UISprite>("ResultsTrophy", multi.gameObject),
            "UpgradeMenu", upgrades, "CarMenu", cars, "Upgrades", ((UpgradeType[])Enum.GetValues(typeof(UpgradeType))).Select(type =>
            {
                UpgradeButtons row = Add<UpgradeButtons>("Results" + type, upgrades);
                Set(row, "Type", type);
                Set(row, "Price", Add<UILabel>("Results" + type + "Price", row.gameObject));
                Set(row, "upgradeLevel", Enumerable.Range(1, 5).Select(i => Add<UIButton>("Results" + type + i, row.gameObject)).ToArray());
                return row;
            }).ToArray());
        foreach (string label in new[] { "ModeNameLabel", "TypeLabel", "PosLabel", "PlayersLabel", "ScoreLabel", "PlaceValueLabel", "PlaceLabel",
            "BaseCoinLabel", "BonusCoinLabel", "BaseCoinValueLabel", "BonusCoinValueLabel", "CountdownValueLabel", "UpgradeString", "NextRoundLable" })
            SetStruct(screen, "MultiPlayer", label, Add<UILabel>("Results" + label, label == "UpgradeString" ? upgrades : multi.gameObject));
        // Four garage tiles on the car menu, each stored in the MultiPlayer field of the same
        // name.
        foreach (string tile in new[] { "EqupedVehicle", "BuyTexture", "Option1", "Option2" })
        {
            GarageIconScript icon = Add<GarageIconScript>("Results" + tile, cars);
            Set(icon, "NameLabel", Add<UILabel>("Results" + tile + "Name", icon.gameObject));
            Set(icon, "PriceLabel", Add<UILabel>("Results" + tile + "Price", icon.gameObject));
            Set(icon, "PatternTexture", Add<UITexture>("Results" + tile + "Pattern", icon.gameObject));
            Set(icon, "ModelPoint", Add("Results" + tile + "Model", icon.gameObject).transform);
            SetStruct(screen, "MultiPlayer", tile, icon);
        }
        // Both result panels and the screen itself start hidden.
        single.gameObject.SetActive(false);
        multi.gameObject.SetActive(false);
        results.SetActive(false);
    }

    static partial void WireSingle()
    {
        GameObject gameUI = Find("InGameUI");
        // Without the menu part there is no InGameUI, and the controls and results are left
        // unwired.
        if (gameUI == null) return;
        Find("GameControls").GetComponent<GameUIControlScript>().gameUI = gameUI.GetComponent<InGameUI>();
        Set(Find("Results").GetComponent<ResultsScreen>(), "GameUI", gameUI.GetComponent<InGameUI>());
    }
}
