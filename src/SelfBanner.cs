/*
 * Shows a full-screen promo overlay on the second and fourth launch, using a launch counter stored
 * in PlayerPrefs. If the promo was clicked on an earlier launch, or on any other launch, the
 * component destroys itself. Start fits the banner to the screen and places a square close area at
 * the banner's top-right corner. OnGUI draws the overlay, the banner and the buttons. A banner
 * click saves a flag and opens the store page.
 */
using UnityEngine;

public class SelfBanner : MonoBehaviour {
	
	public int depth;
    protected Rect backRect;
	
	public Texture2D overlayTexture;
	public Texture bannerTexture;
	
	Rect bannerRect = new Rect(0,0,0, 0);
	Rect closeRect = new Rect(0,0,0, 0);
	
	const string gameURL = "com.dordavik.farm";
	
	bool visible = true;
	
	// Use this for initialization
	void Start () {
		
		
		
		bool promoClicked = PlayerPrefsX.GetBool("Promo Click", false);
		

		
		// The counter goes up on every launch, even when the component then destroys itself.
		// Destroy(this) removes only this component, not the GameObject.
		int promoCount = PlayerPrefs.GetInt("promo", 0);
		promoCount++;
		PlayerPrefs.SetInt("promo", promoCount);
		
		if (promoCount == 2 || promoCount == 4)
		{
            if(!promoClicked)
            {
				visible = true;
			}
            else
            {
				Destroy(this);
                return;
			}
		}
		else
		{
			Destroy(this);
			return;
		}


        
		backRect = new Rect(0,0,Screen.width, Screen.height);
		
		
		// The height is capped at half the screen and at the texture height, and the width is
		// scaled to keep the aspect ratio. For example, on an 800x480 screen a 600x400 texture
		// gets height 240, width 360, x 220 and y 120.
		bannerRect.height = Mathf.Floor(Screen.height * 0.5f);
		if (bannerRect.height > bannerTexture.height)
			bannerRect.height = bannerTexture.height;
		
		bannerRect.width = bannerTexture.width * (bannerRect.height / bannerTexture.height);
		// If the banner is too wide, the width is clamped to the screen and the height is
		// recomputed from the same aspect ratio.
		if (bannerRect.width > Screen.width)
		{
			bannerRect.width = Screen.width;
			bannerRect.height = bannerTexture.height * (bannerRect.width / bannerTexture.width);
		}
		bannerRect.x = Mathf.Floor(Screen.width / 2 - bannerRect.width / 2);
		bannerRect.y = Mathf.Floor(Screen.height / 2 - bannerRect.height / 2);
		
		
		// The close area is 10% of the banner width, which is 36 pixels in the 800x480 example,
		// and sits inside the banner's top-right corner.
		float closeBtnSize = Mathf.Floor(bannerRect.width * 0.1f);
		
		
		closeRect.height = closeBtnSize;
		closeRect.width = closeBtnSize;
		closeRect.x = bannerRect.x + bannerRect.width - closeRect.width;
		closeRect.y = bannerRect.y;		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if (!visible)
			return;
		
		GUI.depth = depth;
		
		GUI.DrawTexture(backRect, overlayTexture, ScaleMode.StretchToFill);
		GUI.DrawTexture(bannerRect, bannerTexture);
		
		if (GUI.Button(closeRect, string.Empty))
		{
			Close();
		}
		
		if (GUI.Button(bannerRect, string.Empty))
		{
			GoToMarket();
		}

		GUI.Button(backRect, string.Empty);
	}
	
	void GoToMarket()
	{
		Close();
		// Saved so that a click on the second launch stops the promo on the fourth launch.
		PlayerPrefsX.SetBool("Promo Click", true);
		GA.API.Design.NewEvent ("Promo banner: " + gameURL);
		Application.OpenURL("market://details?id=" + gameURL);
	}
	
	void Close()
	{
		// Only hides the overlay; the component stays alive until the scene unloads.
		visible = false;
	}
}
