using UnityEngine;

/// <summary>
/// The game's wrapper over Google Play: sign-in, its views, scores and achievements. Scores and
/// achievements are reported only while the player is signed in.
/// </summary>
public class GooglePlay
{
	// A leaderboard and a completion achievement a level, in the order of GameCore's table.
	private static string[] LEVEL_LEADERBOARDS = { "CgkIXXXXXXXXXXXXEAIQAQ", "CgkIXXXXXXXXXXXXEAIQAg", "CgkIXXXXXXXXXXXXEAIQAw" };
	private static string[] LEVEL_ACHIEVEMENTS = { "CgkIXXXXXXXXXXXXEAIQBA", "CgkIXXXXXXXXXXXXEAIQBQ", "CgkIXXXXXXXXXXXXEAIQBg" };
	private const string STAR_COLLECTOR_ACHIEVEMENT = "CgkIXXXXXXXXXXXXEAIQBw";
	private const string ALL_STARS_ACHIEVEMENT = "CgkIXXXXXXXXXXXXEAIQCA";
	private const string ALL_DAY_STARS_ACHIEVEMENT = "CgkIXXXXXXXXXXXXEAIQCQ";
	private const string ALL_NIGHT_STARS_ACHIEVEMENT = "CgkIXXXXXXXXXXXXEAIQCg";
	private const string NEW_RECORD_ACHIEVEMENT = "CgkIXXXXXXXXXXXXEAIQCw";
	
	public static bool Authenticate_User
	{
		get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; }
	}
	
	/// <summary>
	/// Signs in, then opens the achievements, or else all leaderboards, or else the active level's
	/// leaderboard.
	/// </summary>
	public static void InitGooglePlayAndShow(bool achievements, bool services)
	{
		InitGooglePlayWighoutShow();
		
		if (achievements)
		{
			ShowAchievement();
		}
		else if (services)
		{
			ShowLeaderboard();
		}
		else
		{
			ShowLevelLeaderboard();
		}
	}
	
	public static void InitGooglePlayWighoutShow()
	{
		GooglePlayConnection.instance.connect();
	}
	
	public static void ShowAchievement()
	{
		GooglePlayManager.instance.showAchievementsUI();
	}
	
	public static void ShowLeaderboard()
	{
		GooglePlayManager.instance.showLeaderBoardsUI();
	}
	
	public static void ShowLevelLeaderboard()
	{
		GooglePlayManager.instance.showLeaderBoardById(LEVEL_LEADERBOARDS[GameCore.GetActiveLevelId()]);
	}
	
	public static void ReportScore(long score)
	{
		if (!Authenticate_User) return;
		GooglePlayManager.instance.submitScoreById(LEVEL_LEADERBOARDS[GameCore.GetActiveLevelId()], score);
	}
	
	public static void UnlockLevelAchievement()
	{
		if (!Authenticate_User) return;
		GooglePlayManager.instance.reportAchievementById(LEVEL_ACHIEVEMENTS[GameCore.GetActiveLevelId()]);
	}
	
	public static void IncrementEndLevelAchievement(int stars)
	{
		if (!Authenticate_User) return;
		GooglePlayManager.instance.incrementAchievementById(STAR_COLLECTOR_ACHIEVEMENT, stars);
	}
	
	public static void UnlockAllStarsAchievement()
	{
		UnlockWhenThreeStars(ALL_STARS_ACHIEVEMENT, true, true);
	}
	
	public static void UnlockAllDayStarsAchievement()
	{
		UnlockWhenThreeStars(ALL_DAY_STARS_ACHIEVEMENT, true, false);
	}
	
	public static void UnlockAllNightStarsAchievement()
	{
		UnlockWhenThreeStars(ALL_NIGHT_STARS_ACHIEVEMENT, false, true);
	}
	
	public static void IncrementNewRecordAchievement()
	{
		if (!Authenticate_User) return;
		GooglePlayManager.instance.incrementAchievementById(NEW_RECORD_ACHIEVEMENT, 1);
	}
	
	/// <summary>
	/// Unlocks the achievement once every day level, night level or both has three stars saved.
	/// </summary>
	private static void UnlockWhenThreeStars(string achievement, bool day, bool night)
	{
		if (!Authenticate_User) return;
		
		for (int level = 0; level < GameCore.GetLevelCount(); level++)
		{
			bool counted = GameCore.IsNightLevel(level) ? night : day;
			if (counted && UserSettings.GetLevelStars(level) < 3)
			{
				return;
			}
		}
		GooglePlayManager.instance.reportAchievementById(achievement);
	}
}
