/*
 * Lays out and draws the level-complete panel. CalculateRects converts fixed design measurements
 * into screen rects through Settings.scaleY, centred on a 960-wide backing panel, and must run
 * before OnGUI uses them. OnGUI draws only while visible is set, reading the state the subclass
 * fills in: star flags pick full or empty textures, displayTime is the counted-up run time, and
 * each of the three buttons shows an ad before leaving the scene.
 */
using UnityEngine; 

public class HUD_EndLevelSettings : HUD_Label 
{	
	private const float CAPTION_TOP_MARGIN = 20f;
	private const float STARS_TOP_MARGIN = 214f;
	private const float BUTTONS_TOP_MARGIN = 700f;
	
	private const float STARS_SPACE = 60f;
	private const float BUTTONS_SPACE = 94f;
	
	private const float ITEMS_SIZE = 188f;
	
	
	/// <summary>
	/// Star threshold times, printed under the matching star.
	/// </summary>
	protected int star1Time;
	protected int star2Time;
	protected int star3Time;
	
	protected float levelTime;
	
	protected float bestTime;
	
	public Texture2D captionCompleteTexture;
	public Texture2D starFullTexture;
	public Texture2D starEmptyTexture;
	public Texture2D timeTexture;
	public Texture2D bestTexture;
	public Texture2D badgeBestTexture;
	
	public Texture2D levelsTexture;
	public Texture2D restartTexture;
	public Texture2D nextTexture;
	
	public Texture2D overlayTexture;
	
	protected Rect backRect;
	protected Rect captionRect;
	protected Rect timeRect;
	protected Rect bestRect;
	protected Rect button1Rect;
	protected Rect button2Rect;
	protected Rect button3Rect;
	protected Rect star1Rect;
	protected Rect star2Rect;
	protected Rect star3Rect;
	protected Rect badgeRect;
	
	protected Rect badgeAnimationStartRect;
	protected Rect badgeAnimationEndRect;
	
	protected float starsY;
	protected float buttonsY;
	

	//visible stars
	protected bool star1;
	protected bool star2;
	protected bool star3;
	
	
	/// <summary>
	/// Run time as currently counted up by the subclass, and the flag that gates all drawing and
	/// counting.
	/// </summary>
	protected float displayTime;
	protected bool visible;
	
	public bool bestTimeVisible;
	public bool badgeVisible;
	
	protected bool isBestTime;
	
	protected int userStar;
	
	protected void CalculateRects()
	{
		// backRect is 960 scaled units wide, centred horizontally and as tall as the screen; every
		// later x is measured from its centre.
		backRect = new Rect(Screen.width / 2f - Settings.scaleY(480), 0, Settings.scaleY(960), Screen.height);
		captionRect = new Rect(Screen.width / 2f - Settings.scaleY(353), Settings.scaleY(CAPTION_TOP_MARGIN), Settings.scaleY(706), Settings.scaleY(170));				
		
        starsY = Settings.scaleY(STARS_TOP_MARGIN);
        // star_distace_x is the panel centre. Measured from it in scaleY units, the stars span
        // -342..-154, -94..94 and 154..342: three 188-wide items with 60-unit gaps, symmetric
        // about the centre.
        float star_distace_x = backRect.x + backRect.width / 2;		
        float star_item_size = Settings.scaleY(ITEMS_SIZE);
        star1Rect = new Rect(star_distace_x - Settings.scaleY(342), starsY, star_item_size, star_item_size);
        star2Rect = new Rect(star_distace_x - Settings.scaleY(BUTTONS_SPACE), starsY, star_item_size, star_item_size);
        star3Rect = new Rect(star_distace_x + Settings.scaleY(154), starsY, star_item_size, star_item_size);
        
        float button_item_size = Settings.scaleY(ITEMS_SIZE);
        float buttons_y = Settings.scaleY(BUTTONS_TOP_MARGIN);
        // The buttons span -376..-188, -94..94 and 188..376 from the centre, leaving 94-unit gaps.
        button1Rect = new Rect(star_distace_x - Settings.scaleY(376), buttons_y, button_item_size, button_item_size);
        button2Rect = new Rect(star_distace_x - Settings.scaleY(BUTTONS_SPACE), buttons_y, button_item_size, button_item_size);
        button3Rect = new Rect(star_distace_x + Settings.scaleY(ITEMS_SIZE), buttons_y, button_item_size, button_item_size);
        
        // The time row starts scaleY(30) plus scaleY(65) below the stars, truncated to a whole
        // pixel; the best row sits a further scaleY(65) plus scaleY(20) lower.
        float yStar1 = (int)(star1Rect.y + star1Rect.height + Settings.scaleY(STARS_SPACE / 2) + Settings.scaleY(855 - 790));
        float yStar2 = yStar1 + Settings.scaleY(855 - 790) + Settings.scaleY(CAPTION_TOP_MARGIN);
        timeRect = new Rect(star1Rect.x, yStar1, Settings.scaleY(220) * 1.1f, Settings.scaleY(64) * 1.1f);
        // The best box is 0.75 of 220x64 and right-aligned with the 1.1-scaled time box: its x
        // plus its width equals star1Rect.x + timeRect.width.
        bestRect = new Rect(star1Rect.x + timeRect.width - Settings.scaleY(220) * 0.75f, yStar2, Settings.scaleY(220) * 0.75f, Settings.scaleY(64) * 0.75f);
        
        // Reads badgeBestTexture's size, so that texture must be assigned before CalculateRects
        // runs. The badge ends at two thirds of its scaled texture size, horizontally centred on
        // the panel's right edge, with its top on the stars' midline.
        badgeAnimationEndRect = new Rect(backRect.x + backRect.width - Settings.scaleY(badgeBestTexture.width) / 1.5f / 2,
                                            starsY + star_item_size / 2 ,
                                            Settings.scaleY(badgeBestTexture.width) / 1.5f,
                                            Settings.scaleY(badgeBestTexture.height) / 1.5f
        );
        
        // The start rect sits just past the right screen edge at three times the final size.
        // badgeRect begins there, so the tween both slides and shrinks the badge.
        badgeAnimationStartRect = new Rect(Screen.width,
                                            badgeAnimationEndRect.y ,
                                            badgeAnimationEndRect.width * 3,
                                            badgeAnimationEndRect.height * 3
        );
        
        badgeRect = badgeAnimationStartRect;
	}

	
	private void Update ()
	{

	}
	
	
	private void OnGUI ()
	{		
		if (!visible) return;
		
		// Draw order sets layering: the stretched overlay first, then caption, stars and buttons,
		// with the badge and the text last so they stay on top.
		GUI.DrawTexture(backRect, overlayTexture, ScaleMode.StretchToFill);
		
		GUI.DrawTexture(captionRect, captionCompleteTexture);
		GUI.DrawTexture(star1Rect, GetStarTexture(star1));
		GUI.DrawTexture(star2Rect, GetStarTexture(star2));
		GUI.DrawTexture(star3Rect, GetStarTexture(star3));
        
        GUI.DrawTexture(button1Rect, levelsTexture);
		// Each button plays a click, hides both banners and shows an ad before loading its target:
		// scene index 1, a reload of the current scene, or GameCore.LoadNextLevel.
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
		    
		if (GUI.Button(button3Rect, ""))
		{
		    SoundClass.PlayClick();
		    
			Advertisement.HideBanner1();
			Advertisement.HideBanner2(); 
		    Advertisement.showAd();
			
		    GameCore.LoadNextLevel();
		}
		
		GUI.DrawTexture(button2Rect, restartTexture);
		GUI.DrawTexture(button3Rect, nextTexture);
		
		// draw new badge
		if (badgeVisible) GUI.DrawTexture(badgeRect, badgeBestTexture);		
        
        // draw time
        GUI.DrawTexture(timeRect, timeTexture);
        // displayTime rather than levelTime is printed, so the text counts up as the subclass
        // advances it; it is placed scaleY(20) to the right of the icon.
        DisplayTime(displayTime, (int)(timeRect.x + timeRect.width + Settings.scaleY(20)), (int)timeRect.y, 
                Settings.getScaleY() * 1.375f, false, false, true);
                
        // draw best time      
        if (bestTimeVisible)
        {
            GUI.DrawTexture(bestRect, bestTexture);
            DisplayTime(bestTime, (int)(bestRect.x + bestRect.width + Settings.scaleY(20)), (int)bestRect.y, 
                Settings.getScaleY() * 0.95f, false, false, true);
	    }	
        
        // draw stars values       
        DisplayTime(star1Time, (int)(star1Rect.x + star1Rect.width / 2), (int)(star1Rect.y + star1Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);        
        DisplayTime(star2Time, (int)(star2Rect.x + star2Rect.width / 2), (int)(star2Rect.y + star2Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);        
        DisplayTime(star3Time, (int)(star3Rect.x + star3Rect.width / 2), (int)(star3Rect.y + star3Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);

	}
	//OnGUI
	
	
	//Functions --------------------------------
	private Texture2D GetStarTexture(bool full)
	{
		// star1..star3 start false after Reset and turn true as ShowStars reaches each earned
		// star.
		return full ? starFullTexture : starEmptyTexture;
	}
}
