using UnityEngine;

/// <summary>
/// The table of levels: the three star times of each in whole seconds, star 1 the loosest, and
/// whether it is played at night. A level of -1 counts as level 0, as in Compass.
/// </summary>
public class GameCore
{
	private static int[,] starTimes = { { 120, 90, 60 }, { 150, 110, 80 }, { 180, 130, 100 } };
	private static bool[] nightLevels = { false, false, true };
	
	public static int GetLevelCount()
	{
		return nightLevels.Length;
	}
	
	public static bool IsNightLevel(int level)
	{
		return nightLevels[level];
	}
	
	public static int GetActiveLevelId()
	{
		int level = Settings.GetActiveLevel();
		return level < 0 ? 0 : level;
	}
	
	public static int GetLevelStarTime(int star)
	{
		return starTimes[GetActiveLevelId(), star - 1];
	}
	
	/// <summary>
	/// How many of the three star times the level time is within.
	/// </summary>
	public static int GetUserStars(float time)
	{
		int stars = 0;
		for (int star = 1; star <= 3; star++)
		{
			if (time <= GetLevelStarTime(star))
			{
				stars++;
			}
		}
		return stars;
	}
	
	public static bool CheckUserBestTime(float time)
	{
		float bestTime = UserSettings.GetLevelTime(GetActiveLevelId());
		return bestTime == 0 || time < bestTime;
	}
	
	/// <summary>
	/// The game scene loads again with the next level; after the last level, the level-select scene.
	/// </summary>
	public static void LoadNextLevel()
	{
		int next = GetActiveLevelId() + 1;
		if (next < GetLevelCount())
		{
			Settings.SetActiveLevel(next);
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			Application.LoadLevel(1);
		}
	}
}
