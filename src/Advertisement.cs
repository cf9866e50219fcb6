/*
 * Runs full-screen interstitial ads and two banner slots through a static API that relies on one
 * scene instance set in Start. Outside the editor, Start measures the Android display to choose
 * between a medium-rectangle layout and a small-banner layout. It then sets up the ad controller
 * and begins loading an interstitial. Static flags record whether an interstitial is loaded and
 * whether a show was asked for before loading finished, so the load event can show it late.
 * Banners are created on their first Show call, and a Hide issued while one is loading is applied
 * once its load event fires.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour
{
    private const string Norvodex = "";
	
	private const int adTargetCount = 4;
	
	public static Advertisement INSTANCE;
	
	void Start ()
	{
		// INSTANCE must be set before ShowBanner1 or ShowBanner2 runs, because both reach
		// initBanner1 or initBanner2 through it when no banner is ready yet.
		INSTANCE = this;
		
		if (Application.isEditor)
			return;
		
		AndroidGoogleAnalytics.instance.SetTrackerID ("UA-XXXXXXXX-X");
		
		
		// Must run before any banner is created, because initBanner1 reads addType to pick its
		// size.
		DetectAdHeight ();
		
		
		AndroidAdMobController.instance.Init (Settings.getBannerAdId());
		AndroidAdMobController.instance.SetInterstisialsUnitID (Settings.getInterAdId());
		AndroidAdMobController.instance.addEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		AndroidAdMobController.instance.addEventListener ("on_interstitial_ad_opened", OnInterstisialsOpen);
		AndroidAdMobController.instance.addEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);
		// The listeners are registered first so that the load event of this first request is not
		// missed.
		AndroidAdMobController.instance.LoadInterstitialAd ();
	}

	static bool IsInterstisialsAdReady = false;
	static bool IsInterstisialsAdReady_Show = false;
	
	void OnInterstisialsLoaded()
	{
		// A showAd call arrived before any ad was loaded. Ready is set true only so that showAd
		// takes its show branch, and then both flags are cleared.
		if (IsInterstisialsAdReady_Show)
		{
			GA.API.Design.NewEvent ("Full ad show after no ready");
			IsInterstisialsAdReady = true;
            Advertisement.showAd();
			IsInterstisialsAdReady_Show = false;
			IsInterstisialsAdReady = false;
		}
		else
		{
			IsInterstisialsAdReady = true;
		}
	}
	void OnInterstisialsOpen()
	{
		// An opened ad is used up, so showAd will not show again until the next load event sets
		// the flag.
		IsInterstisialsAdReady =false;
	}
	void OnInterstisialsClosed()
	{
		// Closing starts loading the next interstitial, so that one can be ready for a later
		// showAd.
		AndroidAdMobController.instance.LoadInterstitialAd ();
	}
	/// <summary>
	/// Set only by DetectAdHeight, so it stays 0 in the editor and off Android.
	/// </summary>
	public static float AD_WIDTH = 0;
	public static float AD_HEIGHT = 0;
	
	void DetectAdHeight ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		
		AndroidJavaClass unityClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		
		AndroidJavaClass displayClass = new AndroidJavaClass ("android.util.DisplayMetrics");
		
		AndroidJavaObject displayObj = new AndroidJavaObject ("android.util.DisplayMetrics");
		
		AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject windowsManager = currentActivity.Call<AndroidJavaObject> ("getWindowManager");
		AndroidJavaObject display = windowsManager.Call<AndroidJavaObject> ("getDefaultDisplay");
		display.Call ("getMetrics", displayObj);
		
		
		float density = displayObj.Get<float> ("density");
		int densityDpi = displayObj.Get<int> ("densityDpi");
		int heightPixels = displayObj.Get<int> ("heightPixels");
		int widthPixels = displayObj.Get<int> ("widthPixels");
		float scaledDensity = displayObj.Get<float> ("scaledDensity");
		float xdpi = displayObj.Get<float> ("xdpi");
		float ydpi = displayObj.Get<float> ("ydpi");
		
		float width = widthPixels / xdpi;
		float height = heightPixels / ydpi;
		
		float inches = Mathf.Sqrt(width * width + height * height);
		
		
		// The checks run in rising order and the last match wins. For example, densityDpi 320 sets
		// 0.75, then 1.0, then 1.5, and ends at 2.0. Below 120 the previous DPI value is kept,
		// which starts at 1.
		if (densityDpi >= 120)	DPI = 0.75f; //ldpi
		if (densityDpi >= 160)	DPI = 1.0f; //mdpi default
		if (densityDpi >= 240)	DPI = 1.5f; //hdpi
		if (densityDpi >= 320)	DPI = 2.0f; //xhdpi
		if (densityDpi >= 400)	DPI = 3.0f; //xxhdpi

		

		// The medium rectangle is chosen only if its height plus Settings.scaleY(470) fits on the
		// screen. For example, at DPI 2 the screen needs more than 500 + scaleY(470) pixels of
		// height.
		float ScreenSizeY = DPI * 250 + Settings.scaleY(470);
		
		if (ScreenSizeY < Screen.height)
		{
			addType = MEDIUM;
			AD_HEIGHT = DPI * 250;
		}
		else
		{
			AD_HEIGHT = DPI * 60;
			addType = SMART;
		}

		
	}


	public static float DPI = 1;

	public static int addType = SMART;
	
	public const int MEDIUM = 1;
	public const int SMART = 2;
	
	public void initADD (bool tablet)
	{

    }
	
	
	static GoogleMobileAdBanner banner1;
	static bool Banner1IsLoading = false;
	static bool Banner1IsReady = false;
	static bool Banner1HideAfterLoad = false;
	
	
	private void initBanner1 ()
	{
		// Prevents a second banner from being created while the first is still loading.
		if (Banner1IsLoading)
			return;
		
		Banner1IsLoading = true;
		
		if (addType == MEDIUM)
		{
			GA.API.Design.NewEvent ("banner1 ad init IAB_MRECT");
			banner1 = AndroidAdMobController.instance.CreateAdBanner (TextAnchor.MiddleCenter, GADBannerSize.MEDIUM_RECTANGLE);
		}
		else
		{
			GA.API.Design.NewEvent ("banner1 ad init BANNER");
			banner1 = AndroidAdMobController.instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.BANNER);
		}
		
		
		// Banner1IsReady becomes true only through this listener, so Show and Hide do nothing with
		// banner1 until the load event arrives.
		banner1.addEventListener ("on_banner_ad_loaded", OnBanner1Loaded);
		
	}
	
	void OnBanner1Loaded ()
	{
		Banner1IsReady = true;
		Banner1IsLoading = false;
		
		// Applies a HideBanner1 request that came in while the banner was still loading.
		if (Banner1HideAfterLoad)
		{
			HideBanner1 ();
			Banner1HideAfterLoad = false;
		}
		
	}
	
	
	public static void ShowBanner1 ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		if (Banner1IsReady)
		{
			banner1.Show ();
			GA.API.Design.NewEvent ("banner1 ad show");
		}
		else
		{
			// This only starts the load. OnBanner1Loaded does not call Show, so a later
			// ShowBanner1 call is needed to display it.
			INSTANCE.initBanner1 ();			
		}
	}
	
	
	public static void HideBanner1 ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		// If the banner is neither ready nor loading, nothing happens and no hide is queued.
		if (Banner1IsReady)
		{
			banner1.Hide ();
			Banner1HideAfterLoad = false;
		}
		else if (Banner1IsLoading)
		{
			Banner1HideAfterLoad = true;
		}
	}
	
	
	static GoogleMobileAdBanner banner2;
	static bool Banner2IsLoading = false;
	static bool Banner2IsReady = false;
	static bool Banner2HideAfterLoad = false;	
	
	/// <summary>
	/// Works like initBanner1, except that it always creates a small banner anchored at the bottom.
	/// </summary>
	private void initBanner2 ()
	{
		if (Banner2IsLoading)
			return;
		
		Banner2IsLoading = true;

		GA.API.Design.NewEvent ("banner2 ad init BANNER");
		banner2 = AndroidAdMobController.instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.BANNER);

		banner2.addEventListener ("on_banner_ad_loaded", OnBanner2Loaded);
		
	}
	
	void OnBanner2Loaded ()
	{
		Banner2IsReady = true;
		Banner2IsLoading = false;
		
		if (Banner2HideAfterLoad)
		{
			HideBanner2 ();
			Banner2HideAfterLoad = false;
		}
		
	}
	
	
	public static void ShowBanner2 ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		if (Banner2IsReady)
		{
			banner2.Show ();
			GA.API.Design.NewEvent ("banner2 ad show");
		}
		else
		{
			INSTANCE.initBanner2 ();			
		}
	}
	
	
	public static void HideBanner2 ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		if (Banner2IsReady)
		{
			banner2.Hide ();
			Banner2HideAfterLoad = false;
		}
		else if (Banner2IsLoading)
		{
			Banner2HideAfterLoad = true;
		}
	}
	
	public static void showAd()
	{
		if (Application.isEditor)
		{
			return;
		}
		
		// Resets the click counter, so the count in showAdAfterClick starts again after any
		// full-screen attempt.
		adCount = 0;
		
		
		if (IsInterstisialsAdReady)
		{
			GA.API.Design.NewEvent ("Full ad show");
			IsInterstisialsAdReady_Show = false;
			AndroidAdMobController.instance.ShowInterstitialAd ();
		}
		else
		{
			// Remembers the request so that OnInterstisialsLoaded shows the ad when it arrives.
			IsInterstisialsAdReady_Show = true;
			GA.API.Design.NewEvent ("Full ad no ready");
		}
		
		// Loading is requested on every call, including right after showing.
		AndroidAdMobController.instance.LoadInterstitialAd ();
	}
	
	static int adCount = 0;
	
	public static void showAdAfterClick()
	{
		if (Application.isEditor)
		{
			return;
		}
		
		adCount++;
		
		// For example, calls one to three only count up. The fourth call reaches 4 and runs
		// showAd, which resets the count to 0, so every fourth click shows an ad.
		if (adCount == adTargetCount)
		{
			showAd ();
		}
	}
}
