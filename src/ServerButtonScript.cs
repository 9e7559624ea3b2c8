/*
 * Runs one server-list entry in one of four roles: a joinable room, a host button, a back button
 * or a not-connected notice. ButtonSetUp, Host, Back and Disconected set the role and labels.
 * Clicked then dispatches on that role to the matchmaker, the connection or the main UI.
 */
using UnityEngine;

public class ServerButtonScript : MonoBehaviour {
    [SerializeField]
    private UILabel NameLable;

    [SerializeField]
    private UILabel RoomLimit;

    [SerializeField]
    private UILabel GameMode;

    private string ServerName;
   
    [SerializeField]
    private UIDragScrollView Drag;

    private RoomInfo info;

    private ServerButon Type;

    public void ButtonSetUp(RoomInfo thisRoom,UIScrollView view)
    {
        NameLable.text = thisRoom.name;
        ServerName = thisRoom.name;
        info = thisRoom;
        RoomLimit.text = thisRoom.playerCount + " / " + thisRoom.maxPlayers;
        Type = ServerButon.Room;
        // The room's "mode" custom property is read as an int and cast to ModeType, so the room
        // must carry it. The enum name is then spaced by SplitAtCaptial for display.
        var thisMode = (ModeType)(int)thisRoom.customProperties["mode"];
        GameMode.text = CustomPatternUI.SplitAtCaptial(thisMode.ToString());
        // Linking the drag handler to the list's scroll view lets drags that start on the button
        // scroll the list.
        Drag.scrollView = view;
    }

    public void Host()
    {
        Type = ServerButon.Host;
        GameMode.text = string.Empty;
        RoomLimit.text = string.Empty;
        NameLable.text = "Host New Game";

    }
    public void Back()
    {
        Type = ServerButon.Back;
        GameMode.text = string.Empty;
        RoomLimit.text = string.Empty;
        NameLable.text =  "...[Back]";
    }
    public void Disconected()
    {
        Type = ServerButon.NotConected;
        GameMode.text = string.Empty;
        RoomLimit.text = string.Empty;
        NameLable.text = "NOT CONNECTED";
    }

    public void Clicked()
    {
        switch (Type)
        {
            case ServerButon.Room:
                goToRoom();
                break;
            case ServerButon.Host:
                HostGame();
                break;
            case ServerButon.NotConected:
                PhotonConnection.Instance.RefreshServer();
                break;
            case ServerButon.Back:
                MainUIControler.Instance.GoToLobby();
                break;
        }
    }


    private void goToRoom()
    {
       // Joins by the room name captured in ButtonSetUp.
       RandomMatchmaker.Instance.JoinExisting(ServerName);
    }

    private void HostGame()
    {
        RandomMatchmaker.Instance.NewGame();
    }
}
