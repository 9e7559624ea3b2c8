using UnityEngine;

/// <summary>
/// Death-match weapons: projectiles and mines.
/// </summary>
public class ShootingMode : BaseMode
{
    public WeaponType weaponType;

    public void SwitchWeaponType() { throw new System.NotImplementedException(); }
    public void Fire() { throw new System.NotImplementedException(); }
}
