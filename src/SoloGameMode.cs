/// <summary>
/// The single-player modes.
/// </summary>
public enum SoloGameMode
{
    FreeRoam,
    CoinMode,
    PinballMode,
    Bowling,
    ShootingRange,
    FlagMode,
    StuntMode
}
