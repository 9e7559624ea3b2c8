using UnityEngine;

/// <summary>
/// Connects to the game server, then opens the lobby.
/// </summary>
public class PhotonConnection : MonoBehaviour
{
    public static PhotonConnection Instance;

    [SerializeField]
    private string gameVersion = "1.0";

    private bool openLobby;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Connects under the name saved in the options, then opens the lobby; when already connected the
    /// lobby opens at once with the current room list.
    /// </summary>
    public void RefreshServer()
    {
        openLobby = true;
        PhotonNetwork.playerName = SaveGameHandler.instance.GetPlayerName();
        if (PhotonNetwork.connected)
        {
            OnJoinedLobby();
        }
        else
        {
            PhotonNetwork.ConnectUsingSettings(gameVersion);
        }
    }

    /// <summary>
    /// Only a refresh opens the lobby, so a lobby join after leaving a room keeps the screen the game chose.
    /// </summary>
    void OnJoinedLobby()
    {
        if (openLobby)
        {
            openLobby = false;
            MainUIControler.Instance.GoToLobby();
        }
    }
}
