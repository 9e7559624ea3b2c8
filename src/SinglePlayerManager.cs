using UnityEngine;

/// <summary>
/// Starts, resets and quits the single-player modes that sit beside it on this object.
/// </summary>
public class SinglePlayerManager : MonoBehaviour
{
    public static SinglePlayerManager Instance;

    public GameObject vehicle;
    public MapController mapController;

    void Awake()
    {
        Instance = this;
    }

    public void StartGame(SoloGameMode mode, MapSelection map) { throw new System.NotImplementedException(); }
    public string getModeName(SoloGameMode mode) { throw new System.NotImplementedException(); }
    public string getModeDiscription(SoloGameMode mode) { throw new System.NotImplementedException(); }
    public string getModeScore(SoloGameMode mode) { throw new System.NotImplementedException(); }
    public void ShowScoreboard() { throw new System.NotImplementedException(); }
    public void Reset() { throw new System.NotImplementedException(); }
    public void Quit() { throw new System.NotImplementedException(); }
}
