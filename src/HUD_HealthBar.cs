/*
 * Draws a centred health bar whose fill width follows LevelCore.HEALTH on every GUI pass, with all
 * sizes scaled by LevelSettings.getScaleX.
 */
using UnityEngine; 

public class HUD_HealthBar : MonoBehaviour 
{	
	public Texture2D textureBack;
	public Texture2D textureBar;
	
	public bool visible = true;
	
	private Rect backRect = new Rect(0, 0, 512, 32);
	private Rect barRect = new Rect(0, 0, 512, 32);	
	
	
	// Use this for initialization
	private void Start () 
	{
	    backRect.width *= LevelSettings.getScaleX();
	    backRect.height *= LevelSettings.getScaleX();
	    backRect.x = Screen.width / 2f - backRect.width / 2;
	    backRect.y = 10 + 56 * LevelSettings.getScaleX() * 2;
	    // The fill is inset 4 scaled units on each side. A HEALTH of 1 fills that inner width; at
	    // scale 1, a HEALTH of 0.5 gives (512 - 8) * 0.5 = 252.
	    barRect.x = backRect.x + 4 * LevelSettings.getScaleX();
	    barRect.y = backRect.y;
	    barRect.width = (backRect.width - 8 * LevelSettings.getScaleX()) * LevelCore.HEALTH;
	    barRect.height = backRect.height;
	}
	
	
	// Update is called once per frame
	private void Update () 
	{
	}
	
	
	private void OnGUI () 
	{		
	    if (!visible) return;
	    
	    barRect.width = (backRect.width - 8 * LevelSettings.getScaleX()) * LevelCore.HEALTH;
	    
        DrawTextures();        
	}
	
	
	
	private void DrawTextures()
	{	    
		GUI.DrawTexture(backRect, textureBack);
		
		GUI.DrawTexture(barRect, textureBar);
	}
	
	
	
}
