using GooglePlayGames;

/// <summary>
/// Opens the game service's leaderboards.
/// </summary>
public static class GooglePlayManager
{
    public static void OpenLeaderBoard(string id)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
    }
}
