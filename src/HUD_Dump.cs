using UnityEngine; 

/// <summary>
/// The screen that says the cargo is unloaded, drawn in the middle while visible.
/// </summary>
public class HUD_Dump : MonoBehaviour 
{
	public bool visible = false;
	
	public Texture2D dumpTexture;
	
	
	private void OnGUI ()
	{
		if (!visible) return;
		
		float width = Settings.scaleY(dumpTexture.width);
		float height = Settings.scaleY(dumpTexture.height);
		GUI.DrawTexture(new Rect(Screen.width / 2f - width / 2, Screen.height / 2f - height / 2, width, height), dumpTexture);
	}
	//OnGUI
}
