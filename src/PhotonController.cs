using UnityEngine;

/// <summary>
/// Keeps the connection while an advert pauses the app.
/// </summary>
public class PhotonController : MonoBehaviour
{
    public static PhotonController Instance;

    public bool ShowingAdvert;

    void Awake()
    {
        Instance = this;
    }
}
