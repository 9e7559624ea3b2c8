/// <summary>
/// Five choices numbered 0 to 4; PositionAndRotation is 3 and All is 4.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    PositionAndRotation,
    All
}
