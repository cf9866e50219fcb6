/*
 * Shows the Google Play Games buttons (achievements and leaderboards top right, services top left)
 * and a sign-in prompt. SetType must run before the first OnGUI, because it loads every texture
 * and computes every rect. It also sets the static visible flag, which the end-level screen
 * toggles. When a button is pressed without an authenticated user, OnGUI records which one in
 * achievements, services and button and raises the prompt. Accepting the prompt saves the Google
 * Play setting and starts initialisation with those flags.
 */
using UnityEngine; 

public class HUD_GooglePlayGames : MonoBehaviour
{
	/// <summary>
	/// Static, so one assignment shows or hides every instance of these buttons at once.
	/// </summary>
	public static bool visible = true;
	
    private Texture2D gamesAchievementsTexture;
    private Texture2D gamesLeaderboardsTexture;
    private Texture2D gamesServicesTexture;

    protected Rect gamesAchievementsRect;
    protected Rect gamesLeaderboardsRect;
    protected Rect gamesServicesRect;
    protected Rect gamesSignOutRect;
    
    private float TOP_MARGIN = 20;    

    private Texture2D overlayTexture;
    private Texture2D loginTexture;
    protected Rect loginTextureRect;
    public static bool alertVisible = false;
    public int depth = -1;
    
    /// <summary>
    /// Records which button raised the prompt: achievements or services mark that one, and both
    /// false means leaderboards. button marks that one of the three buttons raised it.
    /// </summary>
    private bool achievements;
    private bool services;
    private bool button;
    
    
    // Use this for initialization
    void Start ()
    {	
    }
    
 	
    public void SetType(bool startScreen = false)
    {
    	if (startScreen)
    	{
    		visible = true;
	    }
	    else
	    {
	        visible = false;
	    }
        
        // A 1x1 black texture at 80% alpha; stretched over the screen, it dims everything under
        // the prompt.
        overlayTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        overlayTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, 0.8f));
        overlayTexture.Apply();
        
        gamesAchievementsTexture = Resources.Load("icon-g-achievements@2x") as Texture2D;
        gamesLeaderboardsTexture = Resources.Load("icon-g-leaderboards@2x") as Texture2D;
        gamesServicesTexture = Resources.Load("icon-g-services@2x") as Texture2D;
        loginTexture = Resources.Load("login") as Texture2D;
        
        float TOP = Settings.scaleY(TOP_MARGIN);
        gamesAchievementsRect = new Rect(0, 
                                0,
                                Settings.scaleY(gamesAchievementsTexture.width) * 1.1f, 
                                Settings.scaleY(gamesAchievementsTexture.height) * 1.1f
        );
        // Right-aligned 20 scaled units from the screen edge; leaderboards sits 20 unscaled pixels
        // below it at the same x.
        gamesAchievementsRect.x = Screen.width - Settings.scaleX(20) - gamesAchievementsRect.width;
		gamesAchievementsRect.y = TOP;
        
        gamesLeaderboardsRect = new Rect(0, 
                                0, 
                                Settings.scaleY(gamesLeaderboardsTexture.width) * 1.1f, 
                                Settings.scaleY(gamesLeaderboardsTexture.height) * 1.1f
        );
        gamesLeaderboardsRect.x = gamesAchievementsRect.x;
        gamesLeaderboardsRect.y = gamesAchievementsRect.y + 20 + gamesAchievementsRect.height;
        
        gamesServicesRect = new Rect(0, 
                                0, 
                                Settings.scaleY(gamesServicesTexture.width) * 1.1f, 
                                Settings.scaleY(gamesServicesTexture.height) * 1.1f
        );
        gamesServicesRect.x = Settings.scaleX(20);
		gamesServicesRect.y = TOP;
        
        gamesSignOutRect = new Rect(0, 
                                0, 
                                Settings.scaleY(gamesServicesTexture.width) * 1.1f, 
                                Settings.scaleY(gamesServicesTexture.height) * 1.1f
        );
        gamesSignOutRect.x = Settings.scaleX(20);
        gamesSignOutRect.y = gamesServicesRect.y + 20 + gamesServicesRect.height;
        
        loginTextureRect = new Rect(0, 
                                0, 
                                Settings.scaleY(loginTexture.width) * 1.5f, 
                                Settings.scaleY(loginTexture.height) * 1.5f
        );
        loginTextureRect.x = Screen.width / 2f - loginTextureRect.width / 2;
        if (Advertisement.addType == Advertisement.SMART)
        {
        	// The smart ad type centres the prompt in the area above the bottom ad.
        	loginTextureRect.y = (Screen.height - Advertisement.AD_HEIGHT) / 2f - loginTextureRect.height / 2;
        }
        else
        {
        	// Other ad types centre the prompt on the full screen height.
        	loginTextureRect.y = Screen.height / 2f - loginTextureRect.height / 2;
        }
    }
    
    
    // Update is called once per frame
    void Update ()
    { 
    }
    
    
    void OnGUI ()
    {
        if (!visible) return;
        GUI.depth = depth;
                
        // The player's icon appears only when connected and an icon is present, directly under the
        // services button, 1.1 x scaleY(200) square.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        { 
        	if (GooglePlayManager.instance.player.icon != null)
        	{
		   		GUI.DrawTexture(new Rect(gamesServicesRect.x,
				                         gamesServicesRect.y + gamesServicesRect.height + Settings.scaleY(0),
				                         Settings.scaleY(200) * 1.1f,
				                         Settings.scaleY(200) * 1.1f), 
						   		   GooglePlayManager.instance.player.icon);				    
				}
        }
		
		GUI.DrawTexture(gamesAchievementsRect, gamesAchievementsTexture);
		
		GUI.DrawTexture(gamesLeaderboardsRect, gamesLeaderboardsTexture);
        
        GUI.DrawTexture(gamesServicesRect, gamesServicesTexture);
        
        // Services opens the general leaderboard for an authenticated user; otherwise it stores
        // services = true and raises the prompt.
        if (GUI.Button(gamesServicesRect, ""))
        {		
			SoundClass.PlayClick();
			
			if (GooglePlay.Authenticate_User)
			{
				GooglePlay.ShowLeaderboard();
			}
			else
			{
				services = true;
				alertVisible = true;
				achievements = false;
				button = true;
			}
        }
        
        if (GUI.Button(gamesAchievementsRect, ""))
        {	
			SoundClass.PlayClick();
			
			if (GooglePlay.Authenticate_User)
			{
				GooglePlay.ShowAchievement();
			}
			else
			{
				achievements = true;
				services = false;
				alertVisible = true;
				button = true;
			}
        }
        
        // The leaderboards button clears both flags before raising the prompt, so initialisation
        // receives false for each.
        if (GUI.Button(gamesLeaderboardsRect, ""))
        {	
			SoundClass.PlayClick();
			
			if (GooglePlay.Authenticate_User)
			{
				GooglePlay.ShowLevelLeaderboard();
			}
			else
			{
				services = false;
				alertVisible = true;
				achievements = false;
				button = true;
			}
        }
        
        if (alertVisible)
        {
        	GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture, ScaleMode.StretchToFill);        
		    GUI.DrawTexture(loginTextureRect, loginTexture);
		    
		    // The prompt has two hit areas on the login image, both covering 55-85% of its height:
		    // 15-45% of its width dismisses the prompt, and 50-85% accepts it.
		    if (GUI.Button(new Rect(loginTextureRect.x + loginTextureRect.width * 0.15f, loginTextureRect.y + loginTextureRect.height * 0.55f, loginTextureRect.width * 0.3f, loginTextureRect.height * 0.3f), ""))
		    {
		        alertVisible = false;		        
		        SoundClass.PlayClick();
		    }
		    
		    if (GUI.Button(new Rect(loginTextureRect.x + loginTextureRect.width * 0.5f, loginTextureRect.y + loginTextureRect.height * 0.55f, loginTextureRect.width * 0.35f, loginTextureRect.height * 0.3f), ""))
		    {
		        alertVisible = false;
				SoundClass.PlayClick();
				UserSettings.GOOGLE_PLAY = true;
		   		UserSettings.Save();
		        
		        // button stays false until one of the three buttons in this instance has raised
		        // the prompt. When it is true, the recorded flags are passed on; otherwise
		        // initialisation runs without showing a screen.
		        if (button)
		        {
		        	GooglePlay.InitGooglePlayAndShow(achievements, services);
		        }
		        else
		        {
		        	GooglePlay.InitGooglePlayWighoutShow();
		        }
		    }
		    
		    // Drawn last and covering the screen, this empty button takes any remaining click
		    // while the prompt is up, so GUI beneath this depth does not react.
		    if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), ""))
		    {
		    }			
		}
    }
}
