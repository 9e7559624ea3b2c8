// Stands in for Photon PUN's room types (RoomInfo, Room, RoomOptions, TypedLobby) of the in-process game server.
using System.Linq;
using ExitGames.Client.Photon;

/// <summary>A room as the lobby lists it: its custom properties are only those listed for the lobby.</summary>
public class RoomInfo
{
	public string name { get; protected set; }
	public int playerCount { get; internal set; }
	public int maxPlayers { get; set; }
	public bool open { get; set; } = true;
	public bool visible { get; set; } = true;
	public Hashtable customProperties { get; protected set; } = new Hashtable();

	internal RoomInfo ForLobby(string[] lobbyProps)
	{
		var info = new RoomInfo { name = name, playerCount = playerCount, maxPlayers = maxPlayers, open = open, visible = visible };
		foreach (var p in customProperties.Where(p => lobbyProps != null && lobbyProps.Contains(p.Key))) info.customProperties[p.Key] = p.Value;
		return info;
	}
}

/// <summary>A room on the server (PhotonNetwork.room once joined).</summary>
public class Room : RoomInfo
{
	internal string[] propsListedInLobby;

	internal Room(string roomName, RoomOptions o)
	{
		name = roomName; maxPlayers = o.maxPlayers; open = o.isOpen; visible = o.isVisible;
		propsListedInLobby = o.customRoomPropertiesForLobby;
		if (o.customRoomProperties != null) foreach (var p in o.customRoomProperties) customProperties[p.Key] = p.Value;
	}
}

public class RoomOptions
{
	public int maxPlayers;
	public bool isVisible = true, isOpen = true;
	public Hashtable customRoomProperties;
	public string[] customRoomPropertiesForLobby;
}

public class TypedLobby { public static readonly TypedLobby Default = new TypedLobby(); }
