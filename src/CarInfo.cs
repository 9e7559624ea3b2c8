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

    /// <summary>
    /// A basic colour's name is kept as the custom colour (currentColour "Custom"); any other name
    /// (a pattern) is kept as it is.
    /// </summary>
    public string CurrentColour
    {
        get { return currentColour; }
        set
        {
            ColourData colour = System.Array.Find(ControlScript.Instance.carData.colours, c => c.name == value);
            if (colour.name == null)
            {
                currentColour = value;
                return;
            }
            currentColour = "Custom";
            basicPaint = 1 << 24 | Mathf.RoundToInt(colour.colour.r * 255) << 16 | Mathf.RoundToInt(colour.colour.g * 255) << 8 | Mathf.RoundToInt(colour.colour.b * 255);
        }
    }

    public Color GetColour()
    {
        return new Color((basicPaint >> 16 & 255) / 255f, (basicPaint >> 8 & 255) / 255f, (basicPaint & 255) / 255f);
    }
}
