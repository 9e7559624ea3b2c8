/// <summary>
/// Masks banned words in a player name.
/// </summary>
public static class BannedWords
{
    public static string checkSwearing(string name) { throw new System.NotImplementedException(); }
}
