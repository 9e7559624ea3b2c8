/// <summary>
/// Every car of the game, the starter car first.
/// </summary>
public enum Vehicles
{
    Racer,
    Hoverboard,
    LiteBike,
    Bus,
    Tank
}
