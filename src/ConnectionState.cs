/// <summary>
/// Connection State
/// </summary>
public enum ConnectionState
{
    /// <summary>
    /// Disconnected is 0, so an unset ConnectionState reads as Disconnected.
    /// </summary>
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
