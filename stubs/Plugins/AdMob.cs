// Stand-in for the AdMob ad service (not rebuilt): each call prints what it did. The network answers
// a load one frame later with its event; a banner shows itself once loaded; a shown interstitial
// opens, and closes a frame later. It lives on through a scene load.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER, MEDIUM_RECTANGLE }

public class EventDispatcher
{
	readonly Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void addEventListener(string eventName, Action handler)
	{
		Action before;
		listeners[eventName] = listeners.TryGetValue(eventName, out before) ? before + handler : handler;
	}

	internal void dispatch(string eventName)
	{
		Action handlers;
		if (listeners.TryGetValue(eventName, out handlers))
			handlers();
	}
}

public class GoogleMobileAdBanner : EventDispatcher
{
	internal string size;

	public void Show()
	{
		Debug.Log("AdMob: " + size + " banner shown");
	}

	public void Hide()
	{
		Debug.Log("AdMob: " + size + " banner hidden");
	}

	internal void Loaded()
	{
		Show();
		dispatch("on_banner_ad_loaded");
	}
}

public class AndroidAdMobController : MonoBehaviour
{
	static AndroidAdMobController controller;

	readonly EventDispatcher events = new EventDispatcher();
	readonly List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();
	bool interstitialLoaded;

	public static AndroidAdMobController instance
	{
		get
		{
			if (!controller)
			{
				GameObject holder = new GameObject("AndroidAdMobController");
				DontDestroyOnLoad(holder);
				controller = holder.AddComponent<AndroidAdMobController>();
			}
			return controller;
		}
	}

	public void Init(string bannerUnitId)
	{
		Debug.Log("AdMob: init, banner unit " + bannerUnitId);
	}

	public void SetInterstisialsUnitID(string unitId)
	{
		Debug.Log("AdMob: interstitial unit " + unitId);
	}

	public void addEventListener(string eventName, Action handler)
	{
		events.addEventListener(eventName, handler);
	}

	public void LoadInterstitialAd()
	{
		Debug.Log("AdMob: interstitial loading");
		Answer(() =>
		{
			Debug.Log("AdMob: interstitial loaded");
			interstitialLoaded = true;
			events.dispatch("on_interstitial_ad_loaded");
		});
	}

	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
		{
			Debug.Log("AdMob: no interstitial loaded to show");
			return;
		}
		interstitialLoaded = false;
		Debug.Log("AdMob: interstitial shown");
		events.dispatch("on_interstitial_ad_opened");
		Answer(() =>
		{
			Debug.Log("AdMob: interstitial closed");
			events.dispatch("on_interstitial_ad_closed");
		});
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log("AdMob: " + size + " banner loading at " + anchor);
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner { size = size.ToString() };
		Answer(banner.Loaded);
		return banner;
	}

	void Answer(Action answer)
	{
		answers.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	void Update()
	{
		foreach (KeyValuePair<int, Action> answer in answers.ToArray())
		{
			if (answer.Key < Time.frameCount)
			{
				answers.Remove(answer);
				answer.Value();
			}
		}
	}
}
