using UnityEngine;

/// <summary>
/// The menu's player panel.
/// </summary>
public class PlayerLevel : MonoBehaviour
{
    public static PlayerLevel Instance;

    void Awake()
    {
        Instance = this;
    }

    public void RefreshMenu() { throw new System.NotImplementedException(); }
}
