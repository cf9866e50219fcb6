/*
 * Static helpers that pass alerts, share requests and toasts to static Java methods of an Android
 * activity class. Only showAlert has an editor fallback, which just logs the message; the other
 * calls always go to Java. screenToGallery moves a saved image into a fixed external-storage
 * folder under a timestamped name. It records the destination path, file name and folder in static
 * fields before checking that the source exists.
 */
using UnityEngine;
using System;
using System.IO;



public class AndroidPlugin : MonoBehaviour
{


	void Start ()
	{
	}
	
	void Update ()
	{
		
	}
	
	
	public static void showAlert (string ObjectName, string FunctionName, string AlertTitle, string AlertMessage, string PositiveButton, string NegativeButton)
	{
		if (Application.isEditor)
		{
			Debug.Log ("AlertMessage " + AlertMessage);
			return;
		}
		
		AndroidJavaClass unityClass = new AndroidJavaClass ("my.android.game.AdMobUnityActivity");
		unityClass.CallStatic ("showAlert", ObjectName, FunctionName, AlertTitle, AlertMessage, PositiveButton, NegativeButton);
		
	}
	
	
	
	public static void showShare (string title, string body, string dir, string imageName)
	{
		AndroidJavaClass unityClass = new AndroidJavaClass ("my.android.game.AdMobUnityActivity");
		unityClass.CallStatic ("share", title, body, dir, imageName);
	}
	
	
	/// <summary>
	/// Each screenToGallery call overwrites these, even when no file is moved.
	/// </summary>
	public static string LAST_SCREEN_NAME;
	
	public static string LAST_SCREEN_FILE_NAME;
	public static string LAST_SCREEN_DIR_NAME;
	
	public static void screenToGallery (string dir, string imageName)
	{
		string sourceFile = Path.Combine (dir, imageName);
		
		// Names change every millisecond.
		string ScreenFileName = "Egg_Screenshot_" + DateTime.Now.ToString ("MMddyyyyHHmmssfff") + ".png";
		
		string destFile = "/sdcard/EasterEgg3DMaker/" + ScreenFileName;
		
		LAST_SCREEN_NAME = destFile;
		LAST_SCREEN_FILE_NAME = ScreenFileName;
		LAST_SCREEN_DIR_NAME = "/sdcard/EasterEgg3DMaker/";
		
		
		// A missing source is skipped silently. The folder is made on the first save.
		if (File.Exists (sourceFile))
		{
			Directory.CreateDirectory (LAST_SCREEN_DIR_NAME);
			// Move removes the image from dir, so a second call with the same name finds no source
			// and only updates the static fields.
			File.Move (sourceFile, destFile);   
		}


	}

	/// <summary>
	/// There is no editor check here, so it always calls into Java.
	/// </summary>
	public static void showToast (string toast)
	{
			AndroidJavaClass unityClass = new AndroidJavaClass ("my.android.game.AdMobUnityActivity");
			unityClass.CallStatic ("showToast", toast);
	}
}
