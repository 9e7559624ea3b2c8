using UnityEngine;
using System;

/// <summary>
/// The table of cars, basic colours, patterns and paint materials.
/// </summary>
[System.Serializable]
public class CarData
{
    public ColourData[] colours;
    public Car[] cars;
    public PatternData[] patterns;
    public Material Silver;
    public Material Gold;

    public CarData()
    {
        colours = new ColourData[] { Colour("Red", Color.red), Colour("Yellow", Color.yellow), Colour("Green", Color.green),
            Colour("Cyan", Color.cyan), Colour("Blue", Color.blue), Colour("Magenta", Color.magenta), Colour("White", Color.white), Colour("Black", Color.black) };
        // A price is read in the car's purchase currency. The Bus costs 50 gems, and the Tank,
        // bought by IAP, has price 0.
        cars = new Car[] {
            new Car("Racer", 0, Vehicles.Racer, TransactionType.Coins, 0, true, colours[0]),
            new Car("Hoverboard", 1, Vehicles.Hoverboard, TransactionType.Coins, 1500, true, colours[4]),
            new Car("LiteBike", 2, Vehicles.LiteBike, TransactionType.Coins, 3000, true, colours[2]),
            new Car("Bus", 3, Vehicles.Bus, TransactionType.Gems, 50, true, colours[1]),
            new Car("Tank", 4, Vehicles.Tank, TransactionType.IAP, 0, false, colours[2]) };
        // A pattern given no vehicles gets an empty applicableVehicles array, not null.
        patterns = new PatternData[] { Pattern("Flames", 150), Pattern("RacingStripes", 200, Vehicles.Racer, Vehicles.LiteBike),
            Pattern("TigerStripes", 300), Pattern("PolkaDots", 250, Vehicles.Hoverboard, Vehicles.Bus), Pattern("DigitalCamo", 400, Vehicles.Bus, Vehicles.Tank) };
        Silver = Load("Silver");
        Gold = Load("Gold");
    }

    public int NumberOfCars { get { return cars.Length; } }

    /// <summary>
    /// Null when no car has that save name.
    /// </summary>
    public Car GetCarFromName(string name) { return Array.Find(cars, c => c.GetSaveName == name); }
    public Car GetCarFromID(int id) { return Array.Find(cars, c => c.GetOldID == id); }
    /// <summary>
    /// i must lie in 0 to NumberOfCars - 1.
    /// </summary>
    public Car GetCarFromIterator(int i) { return cars[i]; }

    public Color GetNextColour(Color current)
    {
        // A colour not in the table gives index -1, so the next colour is Red: (-1 + 1) % 8 = 0.
        // Black, the last entry, also wraps to Red.
        int i = Array.FindIndex(colours, c => c.colour == current);
        return colours[(i + 1) % colours.Length].colour;
    }

    public string GetColourAsString(Color colour)
    {
        int i = Array.FindIndex(colours, c => c.colour == colour);
        return i < 0 ? "Custom" : colours[i].name;
    }

    /// <summary>
    /// A copy of the named paint (Silver, Gold) or pattern material; null when there is none of that name.
    /// </summary>
    public void GetMaterial(ref Material mat, string name)
    {
        // The copy keeps changes to mat off the shared table material.
        Material found = name == "Silver" ? Silver : name == "Gold" ? Gold : GetPatternbyName(name).pattern;
        mat = found == null ? null : new Material(found);
    }

    public PatternData GetPatternbyName(string name) { return Array.Find(patterns, p => p.name == name); }
    /// <summary>
    /// The int Random.Range excludes its max, so the index runs from 0 to patterns.Length - 1.
    /// </summary>
    public PatternData GetRandomPatternResults() { return patterns[UnityEngine.Random.Range(0, patterns.Length)]; }

    static ColourData Colour(string name, Color colour)
    {
        ColourData data = new ColourData();
        data.name = name;
        data.colour = colour;
        return data;
    }

    static PatternData Pattern(string name, int price, params Vehicles[] vehicles)
    {
        PatternData data = new PatternData();
        data.name = name;
        data.price = price;
        data.applicableVehicles = vehicles;
        data.pattern = Load("Patterns/" + name);
        return data;
    }

    /// <summary>
    /// A Material must exist under this path in Resources. The texture of the same name is optional
    /// and leaves mainTexture null when absent.
    /// </summary>
    static Material Load(string name)
    {
        Material mat = Resources.Load<Material>(name);
        mat.mainTexture = Resources.Load<Texture>(name);
        return mat;
    }
}
