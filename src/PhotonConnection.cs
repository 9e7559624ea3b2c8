using UnityEngine;

/// <summary>
/// Connects to the game server, then opens the lobby.
/// </summary>
public class PhotonConnection : MonoBehaviour
{
    public static PhotonConnection Instance;

    void Awake()
    {
        Instance = this;
    }

    public void RefreshServer() { throw new System.NotImplementedException(); }
}
