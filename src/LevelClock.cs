using UnityEngine;

/// <summary>
/// Counts the time since the level started.
/// </summary>
public class LevelClock : MonoBehaviour
{
	private static LevelClock INSTANCE;
	
	private float time = 0;
	
	void Start()
	{
		INSTANCE = this;
	}
	
	void Update()
	{
		time += Time.deltaTime;
	}
	
	public static float GetTime()
	{
		return INSTANCE.time;
	}
	
	/// <summary>
	/// The level time in whole milliseconds: the leaderboard score.
	/// </summary>
	public static long GetLongTime()
	{
		return Mathf.RoundToInt(INSTANCE.time * 1000);
	}
}
