/// <summary>
/// Menu State
/// </summary>
public enum MenuState
{
    /// <summary>
    /// Members are numbered implicitly from zero in declaration order, so Landing is 0 and
    /// SinglePlayerIngame is 12.
    /// </summary>
    Landing,
    Lobby,
    Single,
    Garage,
    Customise,
    Shop,
    Options,
    Achievement,
    FAQ,
    MultiplayerResults,
    MultiplayerIngame,
    SinglePlayerResults,
    SinglePlayerIngame
}
