using UnityEngine;
using System.Linq;

/// <summary>
/// A multiplayer round's mode.
/// </summary>
public class BaseMode : MonoBehaviour
{
    public string ModeName;
    public string ScoreType;
    public ModeType ThisMode;
    public bool DeathMAtchMode;

    /// <summary>
    /// The standings: one line per player in the room, highest "score" property first, with
    /// place, name and score in the three labels.
    /// </summary>
    public void OpenScore(UILabel posLabel, UILabel playersLabel, UILabel scoreLabel)
    {
        PhotonPlayer[] players = PhotonNetwork.playerList.OrderByDescending(p => Score(p)).ToArray();
        posLabel.text = string.Join("\n", players.Select((p, i) => (i + 1).ToString()));
        playersLabel.text = string.Join("\n", players.Select(p => p.name));
        scoreLabel.text = string.Join("\n", players.Select(p => Score(p).ToString()));
    }

    private static int Score(PhotonPlayer player)
    {
        object score = player.customProperties["score"];
        return score == null ? 0 : (int)score;
    }

    /// <summary>
    /// Sends a copy of the prefab off from the player's car, only while this is the round's mode:
    /// placed ahead of the car (behind when negative) and moving along its forward at the speed given.
    /// </summary>
    protected void Launch(GameObject prefab, float ahead, float speed)
    {
        if (RandomMatchmaker.Instance.gameMode != this)
        {
            return;
        }
        Transform car = ControlScript.Instance.newVehicle.transform;
        GameObject shot = (GameObject)Instantiate(prefab, car.position + car.forward * ahead, car.rotation);
        shot.GetComponent<Rigidbody>().velocity = car.forward * speed;
    }
}
