using UnityEngine;

/// <summary>
/// Death-match weapons: projectiles and mines.
/// </summary>
public class ShootingMode : BaseMode
{
    public WeaponType weaponType;

    [SerializeField]
    private GameObject projectile;
    [SerializeField]
    private GameObject mine;
    [SerializeField]
    private float shotSpeed = 60f;
    [SerializeField]
    private GameUIControlScript controls;

    /// <summary>
    /// Projectile to mine and back; the weapon button and label then show the weapon in hand.
    /// </summary>
    public void SwitchWeaponType()
    {
        weaponType = weaponType == WeaponType.PROJECTILE ? WeaponType.MINE : WeaponType.PROJECTILE;
        controls.ChangeSwitchWeaponButton(weaponType);
        controls.SetWepponLable(weaponType.ToString());
    }

    /// <summary>
    /// A projectile shot ahead of the car, or a mine left lying behind it.
    /// </summary>
    public void Fire()
    {
        if (weaponType == WeaponType.PROJECTILE)
        {
            Launch(projectile, 3f, shotSpeed);
        }
        else
        {
            Launch(mine, -3f, 0f);
        }
    }
}
