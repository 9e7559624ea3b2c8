// Stands in for Photon PUN's PhotonNetwork and the Photon game server: an in-process server whose rooms are those this process creates.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonNetwork
{
	static readonly List<Room> rooms = new List<Room>();

	public static bool connected { get; private set; }
	public static ConnectionState connectionState { get { return connected ? ConnectionState.Connected : ConnectionState.Disconnected; } }
	public static bool offlineMode;
	public static bool insideLobby { get; private set; }
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer();
	public static string playerName { get { return player.name; } set { player.name = value; } }
	public static Room room { get; private set; }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get { return offlineMode || player.isMasterClient; } }
	public static PhotonPlayer[] playerList { get { return inRoom ? new[] { player } : new PhotonPlayer[0]; } }

	/// <summary>Host only: a fresh server (no rooms), disconnected, with a new local player.</summary>
	public static void ResetServer()
	{
		rooms.Clear(); connected = insideLobby = offlineMode = false; room = null; player = new PhotonPlayer();
	}

	/// <summary>Host only: a room that other players opened and play in (only their number is known here).</summary>
	public static void OpenRoomOfOthers(string roomName, int players, RoomOptions roomOptions)
	{
		rooms.Add(new Room(roomName, roomOptions) { playerCount = players, lastActorId = players });
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connected) { Debug.LogWarning("ConnectUsingSettings() failed: already connected."); return false; }
		connected = insideLobby = true;
		Engine.Broadcast("OnConnectedToMaster");
		Engine.Broadcast("OnJoinedLobby");
		return true;
	}

	public static void Disconnect()
	{
		if (!connected) return;
		if (inRoom) Leave();
		connected = insideLobby = false;
		Engine.Broadcast("OnDisconnectedFromPhoton");
	}

	/// <summary>The lobby's list: every visible room, with the custom properties listed for the lobby.</summary>
	public static RoomInfo[] GetRoomList()
	{
		return connected ? rooms.Where(r => r.visible).Select(r => r.ForLobby(r.propsListedInLobby)).ToArray() : new RoomInfo[0];
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		return CreateRoom(roomName, new RoomOptions { isVisible = isVisible, isOpen = isOpen, maxPlayers = maxPlayers, customRoomProperties = customRoomProperties, customRoomPropertiesForLobby = propsToListInLobby }, null);
	}

	/// <summary>Creates the room and joins it; false (nothing sent) when not connected or already in a room.</summary>
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!Ready("CreateRoom")) return false;
		if (string.IsNullOrEmpty(roomName)) roomName = Guid.NewGuid().ToString();
		if (rooms.Any(r => r.name == roomName)) return Fail("OnPhotonCreateRoomFailed", 32766, "A game with the specified id already exist.");
		var created = new Room(roomName, roomOptions ?? new RoomOptions());
		rooms.Add(created);
		Enter(created);
		Engine.Broadcast("OnCreatedRoom");
		Engine.Broadcast("OnJoinedRoom");
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!Ready("JoinRoom")) return false;
		var r = rooms.FirstOrDefault(x => x.name == roomName);
		if (r == null) return Fail("OnPhotonJoinRoomFailed", 32758, "Game does not exist");
		if (!r.open) return Fail("OnPhotonJoinRoomFailed", 32764, "Game closed");
		if (r.maxPlayers > 0 && r.playerCount >= r.maxPlayers) return Fail("OnPhotonJoinRoomFailed", 32765, "Game full");
		Enter(r);
		Engine.Broadcast("OnJoinedRoom");
		return true;
	}

	public static bool LeaveRoom()
	{
		if (!inRoom) { Debug.LogWarning("LeaveRoom() failed: not in a room."); return false; }
		Leave();
		Engine.Broadcast("OnLeftRoom");
		return true;
	}

	static bool Ready(string op)
	{
		if (connected && !inRoom) return true;
		Debug.LogError(op + "() failed: " + (connected ? "already in a room." : "not connected."));
		return false;
	}

	// The request went out; the server refuses it through the callback, as PUN reports it (code and message).
	static bool Fail(string callback, short code, string msg)
	{
		Engine.Broadcast(callback, (object)new object[] { code, msg });
		return true;
	}

	static void Enter(Room r)
	{
		r.playerCount++;
		player.ID = ++r.lastActorId;
		room = r;
		insideLobby = false;
	}

	static void Leave()
	{
		if (--room.playerCount <= 0) rooms.Remove(room);
		room = null;
		player.ID = -1;
		insideLobby = connected;
	}
}
