using UnityEngine;

/// <summary>
/// The bowling lane: counts the pins a roll knocks down.
/// </summary>
public class BowlingController : MonoBehaviour
{
    public float lowestPiece;

    public void ResetMode() { throw new System.NotImplementedException(); }
}
