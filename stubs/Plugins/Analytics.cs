// Stand-ins for the analytics services (not rebuilt): each call prints what it would send.
using UnityEngine;

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	public void SetTrackerID(string trackerId)
	{
		Debug.Log("Google Analytics: tracker " + trackerId);
	}
}

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Debug.Log("GA: event " + eventName);
			}
		}
	}
}
