/// <summary>
/// What the reconnect dialog is waiting for.
/// </summary>
public enum ReconnectionState
{
    None,
    Reconnecting
}
