using UnityEngine;

/// <summary>
/// The car's horn.
/// </summary>
public class Horn : MonoBehaviour
{
    public void HornOn() { throw new System.NotImplementedException(); }
    public void HornOff() { throw new System.NotImplementedException(); }
}
