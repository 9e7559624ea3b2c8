using UnityEngine;

/// <summary>
/// Race battle round: racing with shots.
/// </summary>
public class RaceBattleMode : BaseMode
{
    [SerializeField]
    private GameObject projectile;
    [SerializeField]
    private float shotSpeed = 60f;

    /// <summary>
    /// A projectile shot ahead of the car.
    /// </summary>
    public void Fire()
    {
        Launch(projectile, 3f, shotSpeed);
    }
}
