using UnityEngine;

/// <summary>
/// The table of cars, basic colours, patterns and paint materials.
/// </summary>
[System.Serializable]
public class CarData
{
    public int NumberOfCars { get { throw new System.NotImplementedException(); } }

    public Car GetCarFromName(string name) { throw new System.NotImplementedException(); }
    public Car GetCarFromID(int id) { throw new System.NotImplementedException(); }
    public Car GetCarFromIterator(int i) { throw new System.NotImplementedException(); }
    public Color GetNextColour(Color current) { throw new System.NotImplementedException(); }
    public string GetColourAsString(Color colour) { throw new System.NotImplementedException(); }
    public void GetMaterial(ref Material mat, string name) { throw new System.NotImplementedException(); }
    public PatternData GetPatternbyName(string name) { throw new System.NotImplementedException(); }
    public PatternData GetRandomPatternResults() { throw new System.NotImplementedException(); }
}
