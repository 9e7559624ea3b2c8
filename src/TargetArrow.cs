using UnityEngine;

/// <summary>
/// The arrow that points from the player's car to the current target.
/// </summary>
public class TargetArrow : MonoBehaviour
{
    public static TargetArrow Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ChangeTarget(GameObject target, Color colour) { throw new System.NotImplementedException(); }
    public void SetColors(Color near, Color far) { throw new System.NotImplementedException(); }
    public void RemoveTarget() { throw new System.NotImplementedException(); }
}
