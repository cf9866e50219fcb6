/*
 * Lays out and draws the level-failed panel. CalculateRects builds a centred backing panel, a
 * caption and two buttons whose height depends on the advertisement type. OnGUI draws them only
 * while visible is true. On a press it shows an ad and loads either scene 1 or the current scene
 * again.
 */
using UnityEngine;

public class HUD_Failed_Settings : HUD_Settings 
{
	private const float CAPTION_TOP_MARGIN = 64f;	
	private const float BUTTONS_TOP_MARGIN = 936f;
	
	private const float BUTTONS_SPACE = 94f;
	
	private const float ITEMS_SIZE = 188f;
	
	
	public Texture2D captionFailedTexture;
	
	public Texture2D levelsTexture;
	public Texture2D restartTexture;
	public Texture2D skipTexture;
	
	public Texture2D overlayTexture;
	
	protected Rect backRect;
	protected Rect captionRect;
	protected Rect button1Rect;
	protected Rect button2Rect;
	protected Rect button3Rect;

	protected float starsY;
	protected float buttonsY;
	
	public bool visible = false;
	
	
	protected void CalculateRects()
	{
		backRect = new Rect(Screen.width / 2f - Settings.scaleY(480), 0, Settings.scaleY(960), Screen.height);
		captionRect = new Rect(Screen.width / 2f - Settings.scaleY(211.5f), Settings.scaleY(CAPTION_TOP_MARGIN), Settings.scaleY(423), Settings.scaleY(180));				
		
        float distance_x = backRect.x + backRect.width / 2;
		float item_size = Settings.scaleY(ITEMS_SIZE);
		
		float distance_y = 0;
		// The medium ad puts the buttons 40 px below the middle of the screen, clear of a centred ad.
		// Any other type puts them 40 px above a bottom ad.
		if (Advertisement.addType == Advertisement.MEDIUM)
		{
			// AD_HEIGHT is added unscaled. With a 1080-pixel screen and a 90-pixel ad, this puts
			// the buttons' top at 540 + 45 + 40 = 625.
			distance_y = Screen.height / 2f + Advertisement.AD_HEIGHT / 2f + 40;
		}
		else
		{
			distance_y = Screen.height - Advertisement.AD_HEIGHT - item_size - 40;
		}
    	
        // The two buttons sit symmetrically about the panel centre, scaleY(47) to each side, so
        // their inner edges are scaleY(94) apart.
        button1Rect = new Rect(distance_x - item_size - Settings.scaleY(47), distance_y, item_size, item_size);
        button2Rect = new Rect(distance_x + Settings.scaleY(47)       , distance_y, item_size, item_size);
	}
	//CalculateRects
	
	
	void Update ()
	{
	}
	
	
	void OnGUI ()
	{	
	    if (!visible) return;
	    
        // Sets the GUI depth before any drawing, ordering this layer against other OnGUI scripts.
        GUI.depth = depth;	
        
        GUI.DrawTexture(backRect, overlayTexture, ScaleMode.StretchToFill);
		
		GUI.DrawTexture(captionRect, captionFailedTexture);
        
        GUI.DrawTexture(button1Rect, levelsTexture);
		if (GUI.Button(button1Rect, ""))
		{
		    SoundClass.PlayClick();
		    
			Advertisement.HideBanner1();
			Advertisement.HideBanner2();
		    Advertisement.showAd();
			
		    Application.LoadLevel(1);
		}
					
		if (GUI.Button(button2Rect, ""))
		{
		    SoundClass.PlayClick();		
		
			Advertisement.HideBanner1();
			Advertisement.HideBanner2();		     
		    Advertisement.showAd();
			
		    Application.LoadLevel(Application.loadedLevel);
		}
		
		GUI.DrawTexture(button2Rect, restartTexture);
	}
	//OnGUI
}
