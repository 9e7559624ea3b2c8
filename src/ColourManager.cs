using UnityEngine;

/// <summary>
/// Base materials of the vehicles whose skins need their own texture.
/// </summary>
public class ColourManager : MonoBehaviour
{
    public static ColourManager Instance;

    public Material hoverboardMaterial;
    public Material liteBikeMaterial;

    void Awake()
    {
        Instance = this;
    }
}
