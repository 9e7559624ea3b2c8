using UnityEngine;

/// <summary>
/// Race battle round: racing with shots.
/// </summary>
public class RaceBattleMode : BaseMode
{
    public void Fire() { throw new System.NotImplementedException(); }
}
