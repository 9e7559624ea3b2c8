// The menu hub's part of the scene: "UI" (MainUIControler, analytics), "Landing" with "PlayerLevel",
// "NotificationPannel" with its dialog "Notification", "Options", "InGameUI", "SoundManager",
// "AchievementTriggerManager", "NotificationHandler", and "Device" (the outside world's side, see below).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's stand-in for the outside world: "Device Push <message> <bonusCredits> <inFocus>" delivers a
/// push from the push service (bonusCredits 0: none); "Device LoadLevel <n>" loads a level (1 is the menu);
/// "Device Tag <name>" and "Device Posted" print what the push service was told (a tag, the notices posted).
/// </summary>
public class Device : MonoBehaviour
{
    /// <summary>
    /// Builds a push as the push service would hand it over: the message becomes the payload body
    /// and additionalData is always a fresh dictionary, so a handler reading it never meets null.
    /// OneSignal.Deliver then passes the note on, with isAppInFocus telling whether the app was in
    /// front.
    /// </summary>
    public void Push(string message, int bonusCredits, bool inFocus)
    {
        OSNotification note = new OSNotification { isAppInFocus = inFocus };
        note.payload.body = message;
        note.payload.additionalData = new Dictionary<string, object>();
        // A zero or negative bonusCredits leaves the key out entirely rather than storing 0, so
        // "Device Push hello 0 true" carries an empty additionalData.
        if (bonusCredits > 0) note.payload.additionalData["bonusCredits"] = bonusCredits;
        OneSignal.Deliver(note);
    }

    public void LoadLevel(int level) { Application.LoadLevel(level); }
    /// <summary>
    /// Reads back what the game tagged on the push service; a name it never set prints "(no tag)"
    /// instead of failing.
    /// </summary>
    public string Tag(string name) { string value; return OneSignal.Tags.TryGetValue(name, out value) ? value : "(no tag)"; }
    /// <summary>
    /// Counts the notices posted so far, not the ones delivered with Push.
    /// </summary>
    public int Posted() { return OneSignal.PostedNotifications.Count; }
}

public static partial class Scene
{
    /// <summary>
    /// Text is written only when T is a UILabel, so for a plain UIWidget or UISprite the text
    /// argument is ignored. Passing active false hides the widget right after it is made.
    /// </summary>
    static T Label<T>(string name, GameObject parent, string text = "", bool active = true) where T : UIWidget
    {
        T w = Add<T>(name, parent);
        if (w is UILabel) (w as UILabel).text = text;
        w.gameObject.SetActive(active);
        return w;
    }

    /// <summary>
    /// The tween is left disabled so it does nothing until the page's controller enables it. Its
    /// 0.5 s lasts 15 frames of Host.FrameLength.
    /// </summary>
    static TweenAlpha Fade(GameObject page, float from, float to)
    {
        TweenAlpha tween = page.AddComponent<TweenAlpha>();
        tween.from = from; tween.to = to; tween.duration = 0.5f; tween.enabled = false;
        return tween;
    }

    static partial void BuildMenu()
    {
        Application.LoadLevel(1); // this scene is the menu, the game's level 1
        Add<Device>("Device");
        GameObject ui = Add("UI");
        ui.AddComponent<MainUIControler>();
        ui.AddComponent<GoogleAnalyticsV3>();
        GameObject landing = Add("Landing");
        PlayerLevel level = Add<PlayerLevel>("PlayerLevel", landing);
        // The PlayerName label becomes the PlayerLevel's NameLabel, so the player's name shows on
        // the landing screen.
        Set(level, "NameLabel", Label<UILabel>("PlayerName", level.gameObject));

        GameObject sound = Add("SoundManager");
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.musicSource = sound.AddComponent<AudioSource>();
        // A single music group, "LevelMusic", holding three tracks.
        Set(manager, "MusicGroups", new[] { new SoundManager.MusicGroup { name = "LevelMusic", tracks = new[] { "LevelMusic1", "LevelMusic2", "LevelMusic3" } } });

        GameObject pannelObject = Add("NotificationPannel");
        NotificationPannel pannel = pannelObject.AddComponent<NotificationPannel>();
        pannel.Dimmer = Label<UISprite>("Dimmer", pannelObject, active: false);
        pannel.Dimmer.gameObject.AddComponent<BoxCollider2D>();
        // The camera object is switched off right after it is made, but its Camera component is
        // still handed to the panel as NoteCam.
        GameObject cam = Add("NoteCam", pannelObject);
        cam.AddComponent<Camera>();
        cam.SetActive(false);
        Set(pannel, "NoteCam", cam.GetComponent<Camera>());
        Set(pannel, "LoadingText", Label<UILabel>("LoadingText", pannelObject, active: false));
        // QuitText is added while QuitMenu is still active and only then is the menu hidden. The
        // label keeps its own active flag and is hidden through its parent.
        UIWidget quit = Label<UIWidget>("QuitMenu", pannelObject);
        Label<UILabel>("QuitText", quit.gameObject, "Are you sure you want to quit?");
        quit.gameObject.SetActive(false);
        Set(pannel, "QuitMenu", quit);
        // The popup is a prefab, not a scene object. Its label is made with new GameObject and
        // parented by hand under it.
        GameObject popup = Engine.NewPrefab("AchievementPopup");
        AchievementPopupAnimation animation = popup.AddComponent<AchievementPopupAnimation>();
        GameObject popupLabel = new GameObject("AchievementLabel");
        popupLabel.transform.parent = popup.transform;
        Set(animation, "NameLabel", popupLabel.AddComponent<UILabel>());
        Set(pannel, "AchievementPrefab", animation);

        GameObject dialog = Add("Notification", pannelObject);
        Notification note = dialog.AddComponent<Notification>();
        Set(note, "Pannel", pannel);
        Set(note, "TitleLabel", Label<UILabel>("NoteTitle", dialog));
        Set(note, "TextLabel", Label<UILabel>("NoteText", dialog));
        // Each pass fills a pair of fields, for example ConfirmButton with the "ConfirmButton"
        // object and ConfirmLabel with its "ConfirmLabel" label.
        foreach (string button in new[] { "Confirm", "Cancel" })
        {
            GameObject b = Add(button + "Button", dialog);
            Set(note, button + "Button", b);
            Set(note, button + "Label", Label<UILabel>(button + "Label", b));
        }
        Set(note, "IconPoint", Add("IconPoint", dialog).transform);
        dialog.SetActive(false);
        Set(pannel, "NotificationObject", note);

        Set(Add<AchievementTriggerManager>("AchievementTriggerManager"), "Pannel", pannel);
        Add<NotificationHandler>("NotificationHandler");

        BuildOptions();
        BuildInGameUI();
    }

    static void BuildOptions()
    {
        // The options page and the FAQ page are swapped by two fades: OptionsTween takes the page
        // from 1 to 0 and FaqTween takes the FAQ from 0 to 1. The whole screen starts hidden.
        GameObject options = Add("Options");
        OptionsMenu menu = options.AddComponent<OptionsMenu>();
        UIWidget page = Label<UIWidget>("OptionsPage", options);
        UIWidget faq = Label<UIWidget>("FaqPage", options);
        Label<UILabel>("FaqText", faq.gameObject, "FAQ: coins come from games, the hourly bonus, videos and the shop.");
        Set(menu, "OptionsWidget", page);
        Set(menu, "OptionsTween", Fade(page.gameObject, 1f, 0f));
        Set(menu, "FaqWidget", faq);
        Set(menu, "FaqTween", Fade(faq.gameObject, 0f, 1f));
        foreach (string label in new[] { "GraphicsLabel", "ParticlesLabel", "SoundLabel", "PushLabel" })
            Set(menu, label, Label<UILabel>(label, page.gameObject));
        Set(menu, "FaqLabel", Label<UILabel>("FaqLabel", options));
        Set(menu, "MusicSlider", Add<UISlider>("MusicSlider", page.gameObject));
        Set(menu, "EffectSlider", Add<UISlider>("EffectSlider", page.gameObject));
        // The field named NameLabel receives a UIInput, not a label.
        Set(menu, "NameLabel", Add<UIInput>("NameInput", page.gameObject));
        // The invalid-name notice starts hidden, and its own fade brings it in from 0 to 1.
        UILabel invalid = Label<UILabel>("Invalid", page.gameObject, active: false);
        Set(menu, "InvalidLable", invalid);
        Set(menu, "Invalid", Fade(invalid.gameObject, 0f, 1f));
        options.SetActive(false);
    }

    static void BuildInGameUI()
    {
        GameObject game = Add("InGameUI");
        InGameUI gameUI = game.AddComponent<InGameUI>();
        // Each field is the word plus "Label" and each object is "Game" plus the word, so
        // ScoreLabel is filled with the object "GameScore".
        foreach (string label in new[] { "ModeName", "Time", "Score", "HighScore", "InAir", "Message", "TimeAwarded", "Speed" })
            Set(gameUI, label + "Label", Label<UILabel>("Game" + label, game));
        Set(gameUI, "BoostBar", Add<UISlider>("GameBoost", game));
        // Both menus are hidden right after they are made. The pause text and the score labels are
        // added to them afterwards, looked up by name.
        foreach (string menu in new[] { "PauseMenu", "ScoreMenu" })
        {
            GameObject m = Add(menu, game);
            Set(gameUI, menu, m);
            m.SetActive(false);
        }
        Label<UILabel>("PauseText", Find("PauseMenu"), "PAUSED");
        foreach (string label in new[] { "Pos", "Players", "PlayerScore" })
            Set(gameUI, label + "Label", Label<UILabel>("Score" + label, Find("ScoreMenu")));
        game.SetActive(false);
    }

    /// <summary>
    /// Returns null when the object is absent, so the wiring below can ask for screens from parts
    /// this build leaves out.
    /// </summary>
    static T Part<T>(string name) where T : Component
    {
        GameObject found = Find(name);
        return found == null ? null : found.GetComponent<T>();
    }

    /// <summary>The hub's references to every screen; the screens of parts not in this build are left empty.</summary>
    static partial void WireMenu()
    {
        MainUIControler hub = Part<MainUIControler>("UI");
        Set(hub, "Landing", Find("Landing"));
        Set(hub, "Shop", Part<ShopControler>("Shop"));
        Set(hub, "Stats", Part<Stats>("Stats"));
        Set(hub, "Options", Part<OptionsMenu>("Options"));
        Set(hub, "Customise", Part<CustomiseMenuControler>("Customise"));
        Set(hub, "SinglePlayerUI", Part<SinglePlayerUI>("SinglePlayerUI"));
        Set(hub, "Results", Part<ResultsScreen>("Results"));
        Set(hub, "GameUI", Part<InGameUI>("InGameUI"));
        Set(hub, "NotificationPannel", Part<NotificationPannel>("NotificationPannel"));
        Set(hub, "PinballGUI", Part<PinballModeGUI>("PinballModeGUI"));
        // One lookup per Vehicles member, named "Icon" plus the member. Missing icons are dropped,
        // so the array is empty when no icons were built.
        Set(hub, "Icons", Array.FindAll(Array.ConvertAll((Vehicles[])Enum.GetValues(typeof(Vehicles)), v => Part<UIVehicleicon>("Icon" + v)), i => i != null));
        Set(Part<InGameUI>("InGameUI"), "Controls", Part<GameUIControlScript>("GameControls"));
    }
}
