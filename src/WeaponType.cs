/// <summary>
/// The two weapons ShootingMode switches between; PROJECTILE is value 0, the default.
/// </summary>
public enum WeaponType
{
    PROJECTILE,
    MINE
}
