// The multiplayer part of the scene: "PhotonConnection", "PhotonController", "CustomPropertiesHelper",
// "RandomMatchmaker" (map list; one child per mode: "StarMode", "InfectionMode", "DeathmatchMode", "RaceBattleMode"),
// "Lobby" (the server list: "LobbyView" scrolling "LobbyGrid", entries "Server00"... from the "ServerButton" prefab),
// the weapons' prefabs "Projectile" and "Mine", and "OtherPlayers" (the outside world's side, see below).
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's stand-in for the other players on the game server: "OtherPlayers OpenRoom <name> <players> <mode>"
/// opens a room that they play in (8 at most), its mode listed in the lobby as the game lists it;
/// "OtherPlayers Shots <Projectile|Mine>" prints how many of the player's shots or mines they see.
/// </summary>
public class OtherPlayers : MonoBehaviour
{
    public void OpenRoom(string name, int players, ModeType mode)
    {
        ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
        properties["mode"] = (int)mode;
        PhotonNetwork.OpenRoomOfOthers(name, players, new RoomOptions { maxPlayers = 8, customRoomProperties = properties, customRoomPropertiesForLobby = new[] { "mode" } });
    }

    public int Shots(string prefab) { return System.Linq.Enumerable.Count(Engine.Objects, o => o.name == prefab + "(Clone)"); }
}

public static partial class Scene
{
    static ServerButtonScript serverButton;

    static partial void BuildMulti()
    {
        Add<OtherPlayers>("OtherPlayers");
        Add<PhotonConnection>("PhotonConnection");
        Add<PhotonController>("PhotonController");
        Add<CustomPropertiesHelper>("CustomPropertiesHelper");
        RandomMatchmaker matchmaker = Add<RandomMatchmaker>("RandomMatchmaker");
        matchmaker.mapList = matchmaker.gameObject.AddComponent<MapList>();
        Set(matchmaker.mapList, "maps", new[] { MapSelection.ClassicMap, MapSelection.Coliseum, MapSelection.GreenHillPark, MapSelection.RaceTrack });
        matchmaker.gameMode = Mode<BaseMode>("StarMode", "Stars", false);
        matchmaker.shootingMode = Mode<ShootingMode>("DeathmatchMode", "Frags", true);
        matchmaker.raceBattleMode = Mode<RaceBattleMode>("RaceBattleMode", "Checkpoints", true);
        Set(matchmaker, "modes", new[] { matchmaker.gameMode, Mode<BaseMode>("InfectionMode", "Tags", false), matchmaker.shootingMode, matchmaker.raceBattleMode });
        GameObject projectile = Engine.NewPrefab("Projectile");
        projectile.AddComponent<Rigidbody>();
        GameObject mine = Engine.NewPrefab("Mine");
        mine.AddComponent<Rigidbody>();
        Set(matchmaker.shootingMode, "projectile", projectile);
        Set(matchmaker.shootingMode, "mine", mine);
        Set(matchmaker.raceBattleMode, "projectile", projectile);

        GameObject lobby = Add("Lobby");
        Add<UIGrid>("LobbyGrid", Add<UIScrollView>("LobbyView", lobby).gameObject);
        lobby.SetActive(false);
        GameObject button = Engine.NewPrefab("ServerButton");
        ServerButtonScript entry = button.AddComponent<ServerButtonScript>();
        foreach (string[] label in new[] { new[] { "NameLable", "ServerName" }, new[] { "RoomLimit", "ServerPlayers" }, new[] { "GameMode", "ServerMode" } })
        {
            GameObject l = new GameObject(label[1]);
            l.transform.parent = button.transform;
            Set(entry, label[0], l.AddComponent<UILabel>());
        }
        Set(entry, "Drag", button.AddComponent<UIDragScrollView>());
        serverButton = entry;
    }

    /// <summary>A round's mode on its own child of "RandomMatchmaker", named after its ModeType.</summary>
    static T Mode<T>(string mode, string scoreType, bool deathMatch) where T : BaseMode
    {
        T m = Add<T>(mode, Find("RandomMatchmaker"));
        m.ThisMode = (ModeType)System.Enum.Parse(typeof(ModeType), mode);
        m.ModeName = CustomPatternUI.SplitAtCaptial(mode);
        m.ScoreType = scoreType;
        m.DeathMAtchMode = deathMatch;
        return m;
    }

    /// <summary>The hub's lobby fields; the in-game controls, the cars and the map's spawn point for a round; the
    /// multiplayer results' fixed captions.</summary>
    static partial void WireMulti()
    {
        MainUIControler hub = Find("UI").GetComponent<MainUIControler>();
        RandomMatchmaker matchmaker = Find("RandomMatchmaker").GetComponent<RandomMatchmaker>();
        Set(hub, "Lobby", Find("Lobby"));
        Set(hub, "LobbyView", Find("LobbyView").GetComponent<UIScrollView>());
        Set(hub, "LobbyGrid", Find("LobbyGrid").GetComponent<UIGrid>());
        Set(hub, "ServerButtonPrefab", serverButton);
        GameUIControlScript controls = Find("GameControls").GetComponent<GameUIControlScript>();
        Set(matchmaker, "controls", controls);
        Set(matchmaker.shootingMode, "controls", controls);
        Set(matchmaker, "spawnPoint", Find("SpawnPoint").transform);
        foreach (string[] label in new[] { new[] { "PlaceLabel", "Position:" }, new[] { "BaseCoinLabel", "Coins Won:" }, new[] { "BonusCoinLabel", "Bonus Coins:" } })
            Find("Results" + label[0]).GetComponent<UILabel>().text = label[1];
        Set(matchmaker, "vehicles", typeof(SinglePlayerManager).GetField("vehiclePrefabs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find("SinglePlayerManager").GetComponent<SinglePlayerManager>()));
    }
}
