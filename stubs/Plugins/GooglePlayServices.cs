// Stand-in for the Google Play games service (not rebuilt): sign-in succeeds at once with a local
// player that has an icon; each other call prints what it would show or report.
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection
{
	public static readonly GooglePlayConnection instance = new GooglePlayConnection();
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		GooglePlayManager.instance.player = new GooglePlayerTemplate();
		Debug.Log("Google Play: signed in");
	}
}

public class GooglePlayerTemplate
{
	public Texture2D icon = new Texture2D(96, 96) { name = "player icon" };
}

public class GooglePlayManager
{
	public static readonly GooglePlayManager instance = new GooglePlayManager();

	public GooglePlayerTemplate player;

	public void showAchievementsUI()
	{
		Debug.Log("Google Play: achievements shown");
	}

	public void showLeaderBoardsUI()
	{
		Debug.Log("Google Play: all leaderboards shown");
	}

	public void showLeaderBoardById(string leaderboardId)
	{
		Debug.Log("Google Play: leaderboard " + leaderboardId + " shown");
	}

	public void submitScoreById(string leaderboardId, long score)
	{
		Debug.Log("Google Play: score " + score + " to " + leaderboardId);
	}

	public void reportAchievementById(string achievementId)
	{
		Debug.Log("Google Play: achievement " + achievementId + " unlocked");
	}

	public void incrementAchievementById(string achievementId, int steps)
	{
		Debug.Log("Google Play: achievement " + achievementId + " + " + steps);
	}
}
