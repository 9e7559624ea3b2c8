/// <summary>
/// PatternOrColour and basic both equal 0, and no member has value 2.
/// </summary>
[System.Serializable]
public enum PaintType
{
    PatternOrColour = 0,
    basic = 0,
    silver = 1,
    gold = 3            
}
