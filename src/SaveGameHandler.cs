using UnityEngine;

/// <summary>
/// The player's save: scores, coins, cars and paints, kept in PlayerPrefs.
/// </summary>
public class SaveGameHandler : MonoBehaviour
{
    public static SaveGameHandler instance;

    void Awake()
    {
        instance = this;
    }

    public int GetScore(string key) { throw new System.NotImplementedException(); }
    public void SetScore(string key, int value, bool keepHighest, bool add) { throw new System.NotImplementedException(); }
    public void SaveLocal(bool upload) { throw new System.NotImplementedException(); }
    public void IncrementMoney(int amount) { throw new System.NotImplementedException(); }
    public CarInfo GetCar() { throw new System.NotImplementedException(); }
    public CarInfo GetCar(Vehicles vehicle) { throw new System.NotImplementedException(); }
    public CarInfo GetCar(string saveName) { throw new System.NotImplementedException(); }
    public int GetEquippedVehicle() { throw new System.NotImplementedException(); }
    public CarInfo GetPopularCar() { throw new System.NotImplementedException(); }
    public void ResetColour() { throw new System.NotImplementedException(); }
    public bool OwnPremiumSkins(string carSaveName, string patternName) { throw new System.NotImplementedException(); }
    public string GetPlayerName() { throw new System.NotImplementedException(); }
    public void SetPlayerName(string name) { throw new System.NotImplementedException(); }
    public int GetBoostLevel() { throw new System.NotImplementedException(); }
    public string GetLastLoginDate() { throw new System.NotImplementedException(); }
    public void SetLastLoginDate(string date) { throw new System.NotImplementedException(); }
}
