using UnityEngine;

/// <summary>
/// One car's save: upgrade levels, paint and what has been bought for it.
/// </summary>
[System.Serializable]
public class CarInfo
{
    public string name;
    public int acceleration = 1;
    public int brakes = 1;
    public int handling = 1;
    public int topSpeed = 1;
    public PaintType paintType;
    public string currentColour;
    public int basicPaint;
    public bool unlocked;
    public Owned[] paintBought;
    public int gamesPlayed;

    public string CurrentColour { get { return currentColour; } set { throw new System.NotImplementedException(); } }

    public Color GetColour() { throw new System.NotImplementedException(); }
}
