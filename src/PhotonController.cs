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

    /// <summary>
    /// Going to the background drops the connection, unless it is an advert that paused the app.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused && !ShowingAdvert)
        {
            PhotonNetwork.Disconnect();
        }
    }
}
