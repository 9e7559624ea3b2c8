using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The player's save: scores, coins, cars and paints, kept in PlayerPrefs.
/// </summary>
public class SaveGameHandler : MonoBehaviour
{
    public static SaveGameHandler instance;

    private CarInfo[] cars;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The cars' saves, read once from PlayerPrefs over the car table's defaults.
    /// </summary>
    private CarInfo[] Cars
    {
        get
        {
            if (cars != null) return cars;
            CarData data = ControlScript.Instance.carData;
            cars = new CarInfo[data.NumberOfCars];
            for (int i = 0; i < cars.Length; i++)
            {
                Car car = data.GetCarFromIterator(i);
                CarInfo info = new CarInfo();
                info.name = car.GetSaveName;
                info.currentColour = car.GetDefaultColour.name;
                info.unlocked = i == 0;
                info.paintBought = new[] { "Silver", "Gold" }.Concat(data.patterns
                    .Where(p => p.applicableVehicles.Length == 0 || p.applicableVehicles.Contains(car.GetVehicleType))
                    .Select(p => p.name)).Select(n => { Owned o = new Owned(); o.name = n; return o; }).ToArray();
                string[] saved = PlayerPrefs.GetString("Car" + info.name).Split('|');
                if (saved.Length == 10)
                {
                    info.acceleration = int.Parse(saved[0]);
                    info.brakes = int.Parse(saved[1]);
                    info.handling = int.Parse(saved[2]);
                    info.topSpeed = int.Parse(saved[3]);
                    info.paintType = (PaintType)int.Parse(saved[4]);
                    info.currentColour = saved[5];
                    info.basicPaint = int.Parse(saved[6]);
                    info.unlocked |= saved[7] == "1";
                    info.gamesPlayed = int.Parse(saved[8]);
                    string[] bought = saved[9].Split(',');
                    for (int b = 0; b < info.paintBought.Length; b++)
                        info.paintBought[b].bought = bought.Contains(info.paintBought[b].name);
                }
                cars[i] = info;
            }
            return cars;
        }
    }

    public int GetScore(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>
    /// add: the value is added to the saved one; keepHighest: a lower result leaves the saved one.
    /// </summary>
    public void SetScore(string key, int value, bool keepHighest, bool add)
    {
        int saved = GetScore(key);
        if (add) value += saved;
        if (!keepHighest || value > saved) PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Writes the cars and every score to the save. There is no cloud save to upload to.
    /// </summary>
    public void SaveLocal(bool upload)
    {
        foreach (CarInfo c in Cars)
            PlayerPrefs.SetString("Car" + c.name, string.Join("|", new object[] { c.acceleration, c.brakes, c.handling, c.topSpeed, (int)c.paintType,
                c.currentColour, c.basicPaint, c.unlocked ? 1 : 0, c.gamesPlayed, string.Join(",", c.paintBought.Where(o => o.bought).Select(o => o.name)) }));
        PlayerPrefs.Save();
    }

    public void IncrementMoney(int amount)
    {
        SetScore("Coins", amount, false, true);
    }

    public CarInfo GetCar()
    {
        return GetCar(ControlScript.Instance.carData.GetCarFromID(GetEquippedVehicle()).GetSaveName);
    }

    public CarInfo GetCar(Vehicles vehicle)
    {
        CarData data = ControlScript.Instance.carData;
        for (int i = 0; i < data.NumberOfCars; i++)
            if (data.GetCarFromIterator(i).GetVehicleType == vehicle) return Cars[i];
        return null;
    }

    public CarInfo GetCar(string saveName)
    {
        return Array.Find(Cars, c => c.name == saveName);
    }

    public int GetEquippedVehicle()
    {
        return PlayerPrefs.GetInt("EquippedVehicle", 0);
    }

    /// <summary>
    /// The car with the most games played; the first in the table when none has more.
    /// </summary>
    public CarInfo GetPopularCar()
    {
        return Cars.OrderByDescending(c => c.gamesPlayed).First();
    }

    /// <summary>
    /// Back to the equipped car's default colour with the basic paint.
    /// </summary>
    public void ResetColour()
    {
        CarInfo car = GetCar();
        car.paintType = PaintType.basic;
        car.currentColour = ControlScript.Instance.carData.GetCarFromName(car.name).GetDefaultColour.name;
        SaveLocal(false);
    }

    public bool OwnPremiumSkins(string carSaveName, string patternName)
    {
        return GetCar(carSaveName).paintBought.Any(o => o.name == patternName && o.bought);
    }

    public string GetPlayerName()
    {
        return PlayerPrefs.GetString("PlayerName", "Player");
    }

    public void SetPlayerName(string name)
    {
        PlayerPrefs.SetString("PlayerName", name);
        PlayerPrefs.Save();
    }

    public int GetBoostLevel()
    {
        return Mathf.Clamp(PlayerPrefs.GetInt("BoostLevel", 0), 0, 4);
    }

    /// <summary>
    /// The time server's date of the last hour bonus; never set means long ago.
    /// </summary>
    public string GetLastLoginDate()
    {
        return PlayerPrefs.GetString("LastLoginDate", DateTime.MinValue.ToString());
    }

    public void SetLastLoginDate(string date)
    {
        PlayerPrefs.SetString("LastLoginDate", date);
        PlayerPrefs.Save();
    }
}
