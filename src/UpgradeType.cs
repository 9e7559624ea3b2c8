/// <summary>
/// Four upgrade kinds, numbered 0 to 3 in declared order.
/// </summary>
public enum UpgradeType
{
    Acceleration,
    Breakes,
    Handeling,
    Speed
}
