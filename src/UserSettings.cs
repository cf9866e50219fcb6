using UnityEngine;

/// <summary>
/// The player's results and choices, kept in PlayerPrefs.
/// </summary>
public class UserSettings
{
	// Whether the player agreed to Google Play; read at start.
	public static bool GOOGLE_PLAY = PlayerPrefsX.GetBool("GOOGLE_PLAY", false);
	
	/// <summary>
	/// The best time saved for the level, 0 when none.
	/// </summary>
	public static float GetLevelTime(int level)
	{
		return PlayerPrefs.GetFloat(LevelKey("time", level), 0);
	}
	
	public static int GetLevelStars(int level)
	{
		return PlayerPrefs.GetInt(LevelKey("stars", level), 0);
	}
	
	/// <summary>
	/// Keeps the lower time and the higher star count of the active level.
	/// </summary>
	public static void SaveLevelResult(int stars, float time)
	{
		int level = GameCore.GetActiveLevelId();
		if (GameCore.CheckUserBestTime(time))
		{
			PlayerPrefs.SetFloat(LevelKey("time", level), time);
		}
		if (stars > GetLevelStars(level))
		{
			PlayerPrefs.SetInt(LevelKey("stars", level), stars);
		}
	}
	
	public static void Save()
	{
		PlayerPrefsX.SetBool("GOOGLE_PLAY", GOOGLE_PLAY);
		PlayerPrefs.Save();
	}
	
	private static string LevelKey(string name, int level)
	{
		return "level" + (level < 0 ? 0 : level) + "_" + name;
	}
}
