/*
 * Runs the level-complete screen. Show gathers the star thresholds, the stored best time and this
 * run's time, saves the result, reports score and achievements to Google Play, and turns the panel
 * on. Drawing lives in the base class. FixedUpdate counts displayTime up to levelTime, and
 * coroutines reveal the stars and then either the best-time line or the new-record badge, which
 * iTween slides in through UpdateNewValue. Hide turns off the panel, the shared Google Play
 * buttons and the second banner.
 */
using UnityEngine; 
using System.Collections;

public class HUD_EndLevel : HUD_EndLevelSettings
{		
	private float timeStep;	
	
	
	// Use this for initialization
	private void Start ()
	{
	    CalculateRects();
		
		// Start scales whatever levelTime holds by 60 and derives a step from it; Show later
		// overwrites both from the level clock.
		levelTime *= 60;
		timeStep = levelTime / 100;	
		
		(gameObject.AddComponent("HUD_GooglePlayGames") as HUD_GooglePlayGames).SetType(false);	
	}
	
	
	// Update is called once per frame
	private void Update ()
	{	
	}
	
	
	private void FixedUpdate()	
	{
		if (!visible) return;	
		
		// Each fixed step adds one hundredth of levelTime, so the shown time reaches the real time
		// after about 100 steps whatever its size; for example, 42.5 s gives steps of 0.425. The
		// else branch clamps any float overshoot to exactly levelTime.
		if (displayTime < levelTime)
		{
			displayTime += timeStep;
		}
		else
		{
			displayTime = levelTime;
		}
	}
	
	
	//Functions --------------------------------
	public void Show ()
	{
	    // set times
	    star1Time = GameCore.GetLevelStarTime(1);
	    star2Time = GameCore.GetLevelStarTime(2);
	    star3Time = GameCore.GetLevelStarTime(3);
	    
	    // best time
	    bestTime = UserSettings.GetLevelTime(Settings.GetActiveLevel());
	    
	    // level time
	    levelTime = LevelClock.GetTime();
	    // The step is recomputed because levelTime was just replaced. bestTime and isBestTime are
	    // read before SaveLevelResult runs, so nothing that save writes can change them.
	    timeStep = levelTime / 100;
	    
	    // is best time
	    isBestTime = GameCore.CheckUserBestTime(levelTime);
	    
	    // calculate stars
	    userStar = GameCore.GetUserStars(levelTime);
	    
	    // save
	    UserSettings.SaveLevelResult(userStar, levelTime);

		GooglePlay.ReportScore(LevelClock.GetLongTime());
		GooglePlay.UnlockLevelAchievement();
		GooglePlay.IncrementEndLevelAchievement(GameCore.GetUserStars(levelTime));
		GooglePlay.UnlockAllStarsAchievement();
		GooglePlay.UnlockAllDayStarsAchievement();
		GooglePlay.UnlockAllNightStarsAchievement();
	      
	    // Stars are cleared before ShowStars starts, so each Show reveals them again from empty.
	    Reset();
		
		Advertisement.ShowBanner2();
		
		HUD_GooglePlayGames.visible = true;
	    visible = true;

	    StartCoroutine(ShowStars(userStar));
	    	        
        // The two branches are exclusive. An ordinary finish shows the stored best after 3 s; a
        // record shows the badge after 2.5 s and counts the record achievement.
        if (!isBestTime) StartCoroutine(ShowBestTime());
        
        if (isBestTime)
        {
            StartCoroutine(ShowBestAnimationTime());
		    GooglePlay.IncrementNewRecordAchievement();
		}
	}
	//Show
	
	
	//Functions --------------------------------
	public void Hide ()
	{
	    visible = false;
		HUD_GooglePlayGames.visible = false;
		
		Advertisement.HideBanner2();
	}
	//Hide
	
	
	//CoRoutine --------------------------------
	private IEnumerator ShowStars(int stars)
	{
	    // Reveals one star every 0.5 s up to the earned count. A count of 0 leaves all three empty
	    // but still runs all three waits.
	    yield return new WaitForSeconds(0.5f);
	    if (stars > 0)
	    {
	        star1 = true;
	        SoundClass.PlayStar(-0.5f);
	    }
	    
	    yield return new WaitForSeconds(0.5f);
	    if (stars >= 2)
	    {
	        star2 = true;
	        SoundClass.PlayStar(-0.25f);
	    }
	    
	    yield return new WaitForSeconds(0.5f);
	    if (stars >= 3)
	    {
	        star3 = true;
	        SoundClass.PlayStar(0f);
	    }
	}
	//ShowStars
	
	
	//CoRoutine --------------------------------
	private IEnumerator ShowBestTime()
	{
	    yield return new WaitForSeconds(3f);	    
		
		bestTimeVisible = true;
	}
	//ShowBestTime


	//CoRoutine --------------------------------
	private IEnumerator ShowBestAnimationTime()
	{
	    yield return new WaitForSeconds(2.5f);	   
	    
	    badgeVisible = true;
	  	  
	    SoundClass.PlayNewRec();
	    
	    // iTween drives a value from 0 to 1 over 0.25 s and calls UpdateNewValue and
	    // TweenMoveFinished on this game object by name, so those public names must stay as
	    // written.
	    Hashtable ht = iTween.Hash("from",   0, 
                                    "to",    1,  
                                    "time",  0.25f,  
                                    "onupdate",     "UpdateNewValue",                           
                                    "oncomplete",   "TweenMoveFinished");
               
        iTween.ValueTo(gameObject, ht);
	}
	//ShowBestAnimationTime
	
	
	public void UpdateNewValue(float newValue)
	{
	    // At newValue 0.5, each field lies halfway between the off-screen start rect and the end
	    // rect.
	    badgeRect.x = Mathf.Lerp(badgeAnimationStartRect.x, badgeAnimationEndRect.x, newValue);
	    badgeRect.y = Mathf.Lerp(badgeAnimationStartRect.y, badgeAnimationEndRect.y, newValue);
	    badgeRect.width = Mathf.Lerp(badgeAnimationStartRect.width, badgeAnimationEndRect.width, newValue);
	    badgeRect.height = Mathf.Lerp(badgeAnimationStartRect.height, badgeAnimationEndRect.height, newValue);
	}
	
	
    public void TweenMoveFinished()
    {
    }
	
	
	private void Reset()
	{
	    star1 = false;
	    star2 = false;
	    star3 = false;
	}
}
