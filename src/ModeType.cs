/// <summary>
/// This enum lists the modes available in the game
/// </summary>
public enum ModeType : byte
{
    Random = 0,
    StarMode = 1,
    FlagMode = 2,
    InfectionMode = 3,
    EnduranceRaceMode = 4,
    DeathmatchMode = 5,
    RaceBattleMode = 6,
    StuntMode = 7,
    KingOfHill = 8,
    /// <summary>
    /// No member has the value 9, so casting 9 to ModeType gives an unnamed value.
    /// </summary>
    FreeRoam = 10,
}
