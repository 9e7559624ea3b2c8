/// <summary>
/// Byte-backed map ids: Pinball is 0 and TankTrack is 2, then ClassicMap restarts the numbering at
/// 4, so no member has value 3 and Golf is 18.
/// </summary>
public enum MapSelection : byte
{
    Pinball,
    Bowling,
    TankTrack,
    ClassicMap = 4,
    BlockFort,
    ShoppingMall,
    Coliseum,
    Airport,
    RaceTrack,
    GreenHillPark,
    Port,
    AircraftCarrier,
    Farm,
    Town,
    IceCap,
    UnderWater,
    Office,
    Golf
}
