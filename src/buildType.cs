/// <summary>
/// Which edition of the game this build is; Standard is the default case of TitleFlipper.
/// </summary>
public enum buildType
{
    Standard,
    HoverBord,
    SuperBike,
    Tank
}
