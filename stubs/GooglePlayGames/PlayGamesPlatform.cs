// Stands in for the Google Play Games plugin: no sign-in service here, so a leaderboard request is only logged.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void ShowLeaderboardUI(string leaderboardId)
		{
			UnityEngine.Debug.Log("Google Play Games: leaderboard " + leaderboardId + " not shown (no sign-in service)");
		}
	}
}
