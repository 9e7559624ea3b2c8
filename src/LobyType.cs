using System.Linq;

/// <summary>
/// Types of lobbies. Each have their own rules how they treat room lists to send to your client.
/// </summary>
/// <remarks>
/// Types of lobbies. Each have their own rules how they treat room lists to send to your client.
/// For example, the AsyncRandomLobby does not send anything by default.<br/>
/// Learn more here: <a href="http://doc.photonengine.com/en/realtime/current/lobby-and-matchmaking/lobby" target="_blank">Photon Lobby and Matchmaking</a>
/// </remarks>
public enum LobbyType : byte
{
    /// <summary>This is the default lobby used in all matchmaking.</summary>
    Default = 0,

    /// <summary>
    /// This lobby is used for SQL typed matchmaking. See: OpJoinRoom.<br/>
    ///<br/>
    /// The filter must be a string, SQL syntax query limited to 1 kB of chars on the beta servers.<br/>
    ///<br/>
    /// Using string keys that consist only of numbers, will result in a number/int (MAYBE!).
    /// </summary>
    SqlLobby = 2,

    /// <summary>
    /// This lobby is used for matchmaking that considers room properties. But you can use it, to keep a room away from random-matchmaking. See: OpJoinRandomRoom.<br/>
    ///<br/>
    /// It is good practice to set a MatchMakingMode when you use this type of lobby.<br/>
    ///<br/>
    /// Make sure that the filter does not generate too many rooms in one lobby. The best way is to have one dedicated lobby per game-mode (as opposed to lobbies per map or player-count!).
    /// </summary>
    /// <remarks>
    /// For 28 players, the server allocates 1K of memory at least (more if the filter takes more).<br/>
    /// 1M of server memory can take 1.000 (1K)* 1.000 (1K) * byte = 1 MB * 1.000 = 1 GB (!)<br/>
    /// Besides the filter itself, there is the additional data per room (including name and current number of players which is an int) which takes extra memory.<br/>
    /// Using a standard filter like C0, which contains some 30 options, the size would be much lower again.<br/>
    ///<br/>
    /// The key-value pairs have a size cost on the server. That's why they need to be in a custom bag - so developers have to chose what they send to the servers.<br/>
    ///<br/>
    /// Check your consumption in the dashboard and ask before it might explode. It's better to test with a bulk of test users beforehand.<br/>
    ///<br/>
    /// For 28 players, your room CustomProperties filter will allocate 1K of memory at least. If you need a filter with more data in it, the usage will be more.
    /// </remarks>
    AsyncRandomLobby = 3
}

/// <summary>
/// Values 0, 1 and 2 are fixed byte codes and should be kept when adding members. FillRoom is 0, so
/// an unset field of this type selects FillRoom.
/// </summary>
public enum MatchmakingMode : byte
{
    /// <summary>Fills up rooms (oldest first) to get players together as fast as possible. Default.</summary>
    /// <remarks>Makes most sense with MaxPlayers &gt; 0 and games that can only start with more players.</remarks>
    FillRoom = 0,

    /// <summary>Distributes players across available rooms sequentially but takes filter into account.
    /// Without filter, rooms get players evenly distributed.</summary>
    SerialMatching = 1,

    /// <summary>Joins a (fully) random room. Expected properties must match but aren't evaluated in (slow) SQL.</summary>
    RandomMatching = 2
}
