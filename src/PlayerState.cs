/// <summary>
/// A player's side in an infection round.
/// </summary>
public enum PlayerState
{
    Survivor,
    Zombie,
    HostZombie
}
