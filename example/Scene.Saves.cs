// The save and shop part of the scene: the save, coin and purchase managers on "ControlScript" with the car
// table; the screens "Stats", "Shop" and "Customise"; the car models ("Icon" + car, "MenuCar").
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Zero means the time server has not been started yet. Because the field is static, later
    /// rebuilds in the same process reuse the running server.
    /// </summary>
    static int timeServerPort;

    static partial void BuildSaves()
    {
        // The time server stand-in, started once per process; the hour bonus asks it.
        if (timeServerPort == 0) timeServerPort = new DaytimeServer().Start();
        // The currency manager's static host and port are set again on every build, so the hourly
        // bonus always asks this local server.
        CurrencyManager.TimeServerHost = "127.0.0.1";
        CurrencyManager.TimeServerPort = timeServerPort;

        // The ControlScript object must already exist before this part runs. It gets a fresh
        // CarData and the save, coin, purchase and colour managers.
        GameObject control = Find("ControlScript");
        control.GetComponent<ControlScript>().carData = new CarData();
        control.AddComponent<SaveGameHandler>();
        control.AddComponent<CurrencyManager>();
        control.AddComponent<PurchaseManager>();
        ColourManager colours = control.AddComponent<ColourManager>();
        colours.hoverboardMaterial = Skin("Hoverboard");
        colours.liteBikeMaterial = Skin("LiteBike");

        Stats stats = Add<Stats>("Stats");
        // Each name is both the Stats field and the label object's name, spelled as the fields
        // are, for example "FalgWins".
        foreach (string label in new[] { "faveLabel", "dropsLabel", "CoinWins", "CoinBest", "FalgWins", "FlagBest", "ZombieWins", "SurvivorWins",
            "ZombieTags", "EndWins", "EndBest", "DeathWins", "DeathBest", "StuntWins", "StuntBest" })
            Set(stats, label, Add<UILabel>(label, stats.gameObject));

        ShopControler shop = Add<ShopControler>("Shop");
        // The shop's item button is a prefab that the shop copies. Iaps starts as an empty list.
        GameObject button = Engine.NewPrefab("IAPButton");
        IAPMenuButton iap = button.AddComponent<IAPMenuButton>();
        foreach (string label in new[] { "Name", "Price", "Discription" }) Set(iap, label, Add<UILabel>(label, button));
        Set(iap, "IAPButton", button.AddComponent<UIButton>());
        Set(iap, "IconName", Add<UISprite>("Icon", button));
        Set(shop, "Iaps", new List<IAPMenuButton>());
        Set(shop, "IapPrefab", iap);
        Set(shop, "Grid", Add<UIGrid>("Grid", shop.gameObject));
        Set(shop, "View", Add<UIScrollView>("View", shop.gameObject));
        Set(shop, "AddResult", Add<UILabel>("AddResult", shop.gameObject));
        shop.gameObject.SetActive(false);

        CustomiseMenuControler customise = Add<CustomiseMenuControler>("Customise");
        // Three paint rows, basic, silver and gold, all under the Customise screen.
        Set(customise, "paints", new[] { PaintRow(PaintType.basic, "Basic", customise.gameObject), PaintRow(PaintType.silver, "Silver", customise.gameObject),
            PaintRow(PaintType.gold, "Gold", customise.gameObject) });
        GameObject tile = Engine.NewPrefab("PatternTile");
        CustomPatternUI pattern = tile.AddComponent<CustomPatternUI>();
        Set(pattern, "DisplayPattern", Add<UITexture>("Texture", tile));
        Set(pattern, "NameLable", Add<UILabel>("Name", tile));
        Set(pattern, "PriceLable", Add<UILabel>("Price", tile));
        Set(pattern, "ButtonLabel", Add<UILabel>("Button", tile));
        Set(pattern, "lockTexture", Add("Lock", tile));
        Set(customise, "patternPrefab", pattern);
        Set(customise, "patternGrid", Add<UIGrid>("Patterns", customise.gameObject));
        customise.gameObject.SetActive(false);
        // The purchase manager gets the Customise screen, which is hidden by now.
        Set(control.GetComponent<PurchaseManager>(), "customise", customise);

        // One turning icon per Vehicles member, for example "IconRacer", each with its own body
        // and skin.
        foreach (Vehicles vehicle in Enum.GetValues(typeof(Vehicles)))
        {
            UIVehicleicon icon = Add<UIVehicleicon>("Icon" + vehicle);
            Model(icon, vehicle.ToString());
            Set(icon, "thisVehicle", vehicle);
            Set(icon, "rot", icon.gameObject.AddComponent<TweenRotation>());
        }
        UIVehicleMainScreen menuCar = Add<UIVehicleMainScreen>("MenuCar");
        Model(menuCar, "MenuCar");
        TweenColor fade = menuCar.gameObject.AddComponent<TweenColor>();
        // From and to are both red, so playing the tween yields red throughout.
        fade.from = fade.to = Color.red;
        Set(menuCar, "Colour", fade);
    }

    /// <summary>
    /// A Diffuse material named after the skin, with the texture of the same name loaded from
    /// Resources.
    /// </summary>
    static Material Skin(string name)
    {
        Material skin = new Material(Shader.Find("Diffuse"));
        skin.name = name;
        skin.mainTexture = Resources.Load<Texture>(name);
        return skin;
    }

    static void Model(UIVehicleicon icon, string name)
    {
        MeshRenderer body = Add<MeshRenderer>(name + "Body", icon.gameObject);
        body.sharedMaterial = Skin(name);
        Set(icon, "ColourChange", new[] { body });
        Set(icon, "MaterialToChangeForSkin", 0);
    }

    /// <summary>
    /// Children are named after the row, for example "GoldBuy", "GoldPreview", "GoldSet",
    /// "GoldAdvanced" and "GoldPrice". The equip label sits under the set button and reads "Set"
    /// for basic and "Equip" otherwise.
    /// </summary>
    static PaintScript PaintRow(PaintType type, string name, GameObject parent)
    {
        PaintScript row = Add<PaintScript>("Paint" + name, parent);
        row.type = type;
        Set(row, "BuyButton", Add(name + "Buy", row.gameObject));
        Set(row, "PreviewButton", Add(name + "Preview", row.gameObject));
        GameObject set = Add(name + "Set", row.gameObject);
        Set(row, "SetButton", set);
        Set(row, "Advanced", Add(name + "Advanced", row.gameObject));
        Set(row, "Price", Add<UILabel>(name + "Price", row.gameObject));
        UILabel equip = Add<UILabel>(name + "Equip", set);
        equip.text = type == PaintType.basic ? "Set" : "Equip";
        Set(row, "EquipButton", equip);
        return row;
    }

    /// <summary>
    /// Without the menu part there is no panel, and the currency and purchase managers are left
    /// without notifications.
    /// </summary>
    static partial void WireSaves()
    {
        GameObject pannel = Find("NotificationPannel");
        if (pannel == null) return;
        NotificationPannel notifications = pannel.GetComponent<NotificationPannel>();
        Set(Find("ControlScript").GetComponent<CurrencyManager>(), "notifications", notifications);
        Set(Find("ControlScript").GetComponent<PurchaseManager>(), "notifications", notifications);
    }
}
