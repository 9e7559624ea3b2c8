/// <summary>
/// Each member has an explicit byte value, so renumbering one changes the code used for that mode
/// even if its name stays the same. Default is 0, so an unset JoinMode reads as Default.
/// </summary>
public enum JoinMode : byte
{
    /// <summary>
    /// Enter a room if it's already created or fail when it's not existing. This is similar to JoinRoom, except you can't choose a name.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Creates the room if it's missing. This is similar to JoinOrCreateRoom but takes some values from CreateRoom as pendant to JoinRoom. Use only for rooms that you don't join randomly.
    /// </summary>
    CreateIfNotExists = 1,

    /// <summary>
    /// Like CreateOrJoinRoom but passing some properties is skipped (lobby and filter has no effect) and those options are not known or fixed.
    /// </summary>
    JoinOrRejoin = 2,

    /// <summary>
    /// Only succeeds if the room is known and still exists on the server (not just cached previously). If play of the requesting player is known or became inactive, slots get freed.
    /// </summary>
    RejoinOnly = 3,
}

/// <summary>
/// There are no explicit values, so members number 0 to 3 in declaration order and inserting one
/// shifts the rest. Internal, so visible only within this assembly.
/// </summary>
internal enum JoinType
{
    /// <summary>Create a new room with the provided options</summary>
    CreateRoom,
    /// <summary>Join a room by name</summary>
    JoinRoom,
    /// <summary>Join a random room</summary>
    JoinRandomRoom,
    /// <summary>Join a room by name or create it if it does not exist</summary>
    JoinOrCreateRoom
}
