using UnityEngine;

/// <summary>
/// The layout is made on a reference screen of 1920 x 1200 units and scaled to the real screen. Also
/// holds the chosen level and the ad unit ids.
/// </summary>
public class Settings
{
	private const float REFERENCE_WIDTH = 1920f;
	private const float REFERENCE_HEIGHT = 1200f;
	
	// -1 until a level is chosen.
	private static int activeLevel = -1;
	
	public static float scaleX(float value)
	{
		return value * getScaleX();
	}
	
	public static float scaleY(float value)
	{
		return value * getScaleY();
	}
	
	public static float getScaleX()
	{
		return Screen.width / REFERENCE_WIDTH;
	}
	
	public static float getScaleY()
	{
		return Screen.height / REFERENCE_HEIGHT;
	}
	
	public static int GetActiveLevel()
	{
		return activeLevel;
	}
	
	public static void SetActiveLevel(int level)
	{
		activeLevel = level;
	}
	
	public static string getBannerAdId()
	{
		return "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	}
	
	public static string getInterAdId()
	{
		return "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
	}
}
