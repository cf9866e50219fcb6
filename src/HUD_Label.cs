using UnityEngine; 

/// <summary>
/// Base of the HUDs that print times. Letters are 32 x 64 reference units before scaling.
/// </summary>
public class HUD_Label : MonoBehaviour 
{
	private const float CHAR_WIDTH = 32f;
	private const float CHAR_HEIGHT = 64f;
	
	
	//Functions --------------------------------
	/// <summary>
	/// Draws the time as m:ss, or m:ss.ff with fraction, with its left edge at x, or centred on x, or
	/// its right edge at x.
	/// </summary>
	protected void DisplayTime(float time, int x, int y, float scale, bool alignRight, bool alignCenter, bool fraction)
	{
		int hundredths = Mathf.RoundToInt(time * 100);
		string text = hundredths / 6000 + ":" + (hundredths / 100 % 60).ToString("00");
		if (fraction)
		{
			text += "." + (hundredths % 100).ToString("00");
		}
		
		Rect rect = new Rect(x, y, text.Length * CHAR_WIDTH * scale, CHAR_HEIGHT * scale);
		if (alignRight)
		{
			rect.x -= rect.width;
		}
		else if (alignCenter)
		{
			rect.x -= rect.width / 2;
		}
		
		GUI.Label(rect, text);
	}
	//DisplayTime
}
