/// <summary>
/// Fixed is 0, so an unassigned field of this type reads as Fixed.
/// </summary>
public enum OwnershipOption
{
    Fixed,
    Takeover,
    Request
}
