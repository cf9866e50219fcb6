/*
 * Exercises the game's platform services (ads, analytics, Google Play, the promo banner and the
 * Android plugin). Each test starts a fresh run through Play, feeds it scripted commands and
 * frames, then reads what reached Host.Log and Host.Draws. Most tests pass --android to take the
 * device path. Because Play.Start resets every static, each test begins as a first run. The promo
 * test repeats the reset itself to act out four launches that share one prefs file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	[Theory]
	[InlineData("--android --dpi 320", true, 890)]
	[InlineData("--android --dpi 480", true, 792)]
	[InlineData("", false, 972)]
	public void AdsStartOnTheDeviceAndTheFailureButtonsMakeRoomForTheAd(string args, bool device, int buttonsY)
	{
		// RemoveEmptyEntries turns the empty row into no arguments at all, not one empty string.
		Play.Start(args.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		// The buttons are checked only after a frame has passed since the Failed Show message.
		Play.Run("frame", "send Failed Show", "frame");
		// Off the device none of the three service lines appear.
		Assert.Equal(device ? 1 : 0, Play.Count("Google Analytics: tracker UA-XXXXXXXX-X"));
		Assert.Equal(device ? 1 : 0, Play.Count("AdMob: init, banner unit " + Settings.getBannerAdId()));
		Assert.Equal(device ? 1 : 0, Play.Count("AdMob: interstitial loaded"));
		Assert.True(Play.Drawn("button (725, " + buttonsY + ", 188, 188)"));
	}

	[Fact]
	public void InterstitialsShowWhenLoadedAndOnTheFourthClick()
	{
		Play.Start("--android");
		// showAd alone logs nothing yet; the showing appears on the next frame.
		Advertisement.showAd();
		Assert.Equal(0, Play.Count("AdMob: interstitial shown"));
		Play.Run("frame");
		Assert.Equal(1, Play.Count("AdMob: interstitial shown"));

		Play.Run("frame 2");
		// Three clicks and then showAd add exactly one showing; three more clicks add none, and
		// the next click adds one.
		for (int i = 0; i < 3; i++)
			Advertisement.showAdAfterClick();
		Advertisement.showAd();
		Assert.Equal(2, Play.Count("AdMob: interstitial shown"));
		Play.Run("frame 2");
		for (int i = 0; i < 3; i++)
			Advertisement.showAdAfterClick();
		Assert.Equal(2, Play.Count("AdMob: interstitial shown"));
		Advertisement.showAdAfterClick();
		Assert.Equal(3, Play.Count("AdMob: interstitial shown"));
	}

	[Fact]
	public void BannersShowOnceLoadedHideWhenAskedWhileLoadingAndShowAgain()
	{
		Play.Start("--android");
		Play.Run("send Failed Show", "send Failed Hide", "frame");
		// A Hide sent before the frame leaves the last two lines as shown then hidden, so the
		// banner is shown when it loads and hidden right after.
		Assert.Equal(new[] { "AdMob: MEDIUM_RECTANGLE banner shown", "AdMob: MEDIUM_RECTANGLE banner hidden" }, Host.Log.GetRange(Host.Log.Count - 2, 2));
		Play.Run("send Failed Show");
		Assert.Equal(2, Play.Count("AdMob: MEDIUM_RECTANGLE banner shown"));

		// Banner 2 on the level-complete screen, again after a restart loads the scene anew.
		Play.DriveToFinish();
		// This click on the level-complete screen restarts the level, which loads the scene again.
		Play.Run("frame", "click 960 794", "frame");
		Play.DriveToFinish();
		Assert.Equal(2, Play.Count("AdMob: BANNER banner shown"));
		// Two showings but one loading line: the second finish shows banner 2 without logging a
		// new load.
		Assert.Equal(1, Play.Count("AdMob: BANNER banner loading at LowerCenter"));
	}

	[Theory]
	[InlineData(90, 90, "Google Play: all leaderboards shown")]
	[InlineData(1830, 90, "Google Play: achievements shown")]
	[InlineData(1830, 250, "Google Play: leaderboard CgkIXXXXXXXXXXXXEAIQAQ shown")]
	public void TheGooglePlayButtonsAskToSignInThenOpenTheirView(int x, int y, string view)
	{
		Play.Start();
		Play.DriveToFinish();
		string press = "click " + x + " " + y;
		Play.Run(press, "frame");
		// Before sign-in each button draws the login texture, and 768,720 dismisses it without
		// signing in.
		Assert.True(Play.Drawn("texture login"));
		Play.Run("click 768 720", "frame");
		Assert.False(Play.Drawn("texture login"));

		// Pressing again and then 1128,720 signs in, stores GOOGLE_PLAY as true and draws the
		// player icon.
		Play.Run(press, "click 1128 720", "frame");
		Assert.Equal(1, Play.Count("Google Play: signed in"));
		Assert.True(PlayerPrefsX.GetBool("GOOGLE_PLAY", false));
		Assert.True(Play.Drawn("texture player icon"));
		Play.Run(press);
		// Two of the three presses reach the view, and once signed in the login texture no longer
		// appears.
		Assert.Equal(2, Play.Count(view));
		Assert.False(Play.Drawn("texture login"));
	}

	[Theory]
	[InlineData(true, 3, 1, 1)]
	[InlineData(true, 2, 0, 1)]
	[InlineData(false, 3, 0, 0)]
	public void LevelEndReportsGoToGooglePlayOnlyWhileSignedIn(bool signedIn, int level1Stars, int dayUnlocks, int nightUnlocks)
	{
		Play.Start("--level", "1");
		// Level 1 is saved with the row's stars and level 2 with three; per the rows, the day
		// unlocks need three stars on level 1.
		UserSettings.SaveLevelResult(level1Stars, 100);
		Settings.SetActiveLevel(2);
		UserSettings.SaveLevelResult(3, 90);
		Settings.SetActiveLevel(-1);
		if (signedIn)
			GooglePlay.InitGooglePlayWighoutShow();

		Play.DriveToFinish();
		// The reports are only checked after 150 more frames have passed since the finish.
		Play.Run("frame 150");
		int reported = signedIn ? 1 : 0;
		// Not signed in, every count is zero, even for the row with three-star saves.
		Assert.Equal(reported, Play.Count("Google Play: score 80 to CgkIXXXXXXXXXXXXEAIQAQ"));
		Assert.Equal(reported, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQBA unlocked"));
		Assert.Equal(reported, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQBw + 3"));
		Assert.Equal(dayUnlocks, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQCA unlocked"));
		Assert.Equal(dayUnlocks, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQCQ unlocked"));
		Assert.Equal(nightUnlocks, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQCg unlocked"));
		Assert.Equal(reported, Play.Count("Google Play: achievement CgkIXXXXXXXXXXXXEAIQCw + 1"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ThePromoShowsOnTheSecondAndFourthStartUntilClicked(bool clickBanner)
	{
		// A unique temp prefs file carries PlayerPrefs across the four launches.
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		List<int> shown = new List<int>();
		int opened = 0;
		for (int run = 1; run <= 4; run++)
		{
			// Reset, UsePrefsFile, then Program.Start: the file is chosen after the statics are
			// cleared and before the program starts.
			Play.Reset();
			Host.UsePrefsFile(prefs);
			Program.Start();
			if (Play.Drawn("texture bannerTexture"))
			{
				shown.Add(run);
				// 900,500 clicks the banner, which opens the store page; 1075,480 closes it.
				Play.Run(clickBanner ? "click 900 500" : "click 1075 480");
				Assert.False(Play.Drawn("texture bannerTexture"));
			}
			opened += Play.Count("open market://details?id=com.dordavik.farm");
			// Saving here lets the next launch see this run and any click.
			PlayerPrefs.Save();
		}
		File.Delete(prefs);
		// A clicked banner never returns; otherwise it shows on runs 2 and 4.
		Assert.Equal(clickBanner ? new[] { 2 } : new[] { 2, 4 }, shown);
		Assert.Equal(clickBanner ? 1 : 0, opened);
	}

	[Fact]
	public void AndroidPluginCallsTheDeviceAndMovesTheScreenshotIntoTheGallery()
	{
		Play.Start();
		AndroidPlugin.showAlert("HUD", "OnAlert", "Title", "Message", "Yes", "No");
		// Off the device showAlert only logs its message.
		Assert.Equal(new[] { "AlertMessage Message" }, Host.Log.GetRange(Host.Log.Count - 1, 1));

		Play.Start("--android");
		// With --android each call is logged as the activity method with its arguments in order.
		AndroidPlugin.showAlert("HUD", "OnAlert", "Title", "Message", "Yes", "No");
		AndroidPlugin.showShare("Title", "Body", "/dir", "shot.png");
		AndroidPlugin.showToast("Saved");
		Assert.Equal(new[] {
			"my.android.game.AdMobUnityActivity.showAlert(HUD, OnAlert, Title, Message, Yes, No)",
			"my.android.game.AdMobUnityActivity.share(Title, Body, /dir, shot.png)",
			"my.android.game.AdMobUnityActivity.showToast(Saved)" }, Host.Log.GetRange(Host.Log.Count - 3, 3));

		// The gallery directory is removed first, so the move has to create it.
		if (Directory.Exists("/sdcard/EasterEgg3DMaker/"))
			Directory.Delete("/sdcard/EasterEgg3DMaker/", true);
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(dir, "shot.png"), "");
		// The hour is read before and after the call, so a change of hour during the test still
		// matches characters 23 and 24 of the name.
		string hour = DateTime.Now.ToString("HH");
		AndroidPlugin.screenToGallery(dir, "shot.png");
		Assert.Matches(@"^Egg_Screenshot_\d{17}\.png$", AndroidPlugin.LAST_SCREEN_FILE_NAME);
		Assert.Contains(AndroidPlugin.LAST_SCREEN_FILE_NAME.Substring(23, 2), new[] { hour, DateTime.Now.ToString("HH") });
		Assert.Equal("/sdcard/EasterEgg3DMaker/", AndroidPlugin.LAST_SCREEN_DIR_NAME);
		Assert.True(File.Exists(AndroidPlugin.LAST_SCREEN_NAME));
		// The source file is moved, not copied.
		Assert.False(File.Exists(Path.Combine(dir, "shot.png")));
		File.Delete(AndroidPlugin.LAST_SCREEN_NAME);

		// With a missing source, the name is still set from null to a path in the gallery
		// directory.
		AndroidPlugin.LAST_SCREEN_NAME = null;
		AndroidPlugin.screenToGallery(dir, "missing.png");
		Assert.StartsWith("/sdcard/EasterEgg3DMaker/Egg_Screenshot_", AndroidPlugin.LAST_SCREEN_NAME);
		Directory.Delete(dir);
	}
}
