using UnityEngine;

/// <summary>
/// Publishes the player's car and paint as network custom properties.
/// </summary>
public class CustomPropertiesHelper : MonoBehaviour
{
    public static CustomPropertiesHelper instance;

    void Awake()
    {
        instance = this;
    }

    public void GenerateHashtable() { throw new System.NotImplementedException(); }
}
