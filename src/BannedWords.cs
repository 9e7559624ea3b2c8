/// <summary>
/// Masks banned words in a player name.
/// </summary>
public static class BannedWords
{
    private static readonly string[] Words = { "fuck", "shit", "cunt", "bitch", "bastard", "dick", "cock", "piss", "wank", "twat", "slut", "whore", "fag", "nigg" };

    /// <summary>
    /// Each banned word found in the name, in any case, is replaced by as many '*'.
    /// </summary>
    public static string checkSwearing(string name)
    {
        string lower = name.ToLowerInvariant();
        char[] masked = name.ToCharArray();
        foreach (string word in Words)
            for (int i = lower.IndexOf(word, System.StringComparison.Ordinal); i >= 0; i = lower.IndexOf(word, i + 1, System.StringComparison.Ordinal))
                for (int j = i; j < i + word.Length; j++) masked[j] = '*';
        return new string(masked);
    }
}
