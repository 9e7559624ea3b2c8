using UnityEngine;

/// <summary>
/// Joins and hosts multiplayer rooms and holds the round's mode.
/// </summary>
public class RandomMatchmaker : MonoBehaviour
{
    public static RandomMatchmaker Instance;

    public MapList mapList;
    public BaseMode gameMode;
    public ShootingMode shootingMode;
    public RaceBattleMode raceBattleMode;

    void Awake()
    {
        Instance = this;
    }

    public void JoinExisting(string roomName) { throw new System.NotImplementedException(); }
    public void NewGame() { throw new System.NotImplementedException(); }
}
