using UnityEngine;

/// <summary>
/// The multiplayer map rotation.
/// </summary>
public class MapList : MonoBehaviour
{
    public string getNextMapName() { throw new System.NotImplementedException(); }
}
