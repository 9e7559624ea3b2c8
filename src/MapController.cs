using UnityEngine;

/// <summary>
/// The map's spawn point, flag positions and stunt coins.
/// </summary>
public class MapController : MonoBehaviour
{
    public void SinglePlayerSetup(GameObject vehicle) { throw new System.NotImplementedException(); }
    public void SpawnStuntCoins() { throw new System.NotImplementedException(); }
    public Transform GetFlagPos(ref int index) { throw new System.NotImplementedException(); }
}
