// Stand-in for the AdMob ad plug-in for Android (Prime31 AdMobAndroid / AdMobAndroidManager):
// interstitial requests and display with their events, and the banner calls. No ad is drawn.
using System;
using UnityEngine;

public static class AdMobAndroid
{
	static bool loaded;

	/// <summary>
	/// Loads an interstitial: interstitialReceivedAdEvent, or interstitialFailedToReceiveAdEvent
	/// without a network.
	/// </summary>
	public static void requestInterstital(string interstitialUnitId)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("AdMob: requestInterstital " + interstitialUnitId + " failed (no network)");
			AdMobAndroidManager.RaiseFailedToReceive("Network Error");
			return;
		}
		loaded = true;
		Debug.Log("AdMob: requestInterstital " + interstitialUnitId);
		AdMobAndroidManager.RaiseReceived();
	}

	/// <summary>
	/// Shows the loaded interstitial (presenting, then dismissing; it is used up), or
	/// interstitialFailedToReceiveAdEvent when none is loaded.
	/// </summary>
	public static void displayInterstital()
	{
		if (!loaded)
		{
			Debug.Log("AdMob: displayInterstital failed (no interstitial loaded)");
			AdMobAndroidManager.RaiseFailedToReceive("No interstitial loaded");
			return;
		}
		loaded = false;
		Debug.Log("AdMob: displayInterstital (ad shown and dismissed)");
		AdMobAndroidManager.RaisePresenting();
		AdMobAndroidManager.RaiseDismissing();
	}

	public static void hideBanner(bool shouldHide)
	{
		Debug.Log("AdMob: hideBanner " + shouldHide);
	}

	public static void destroyBanner()
	{
		Debug.Log("AdMob: destroyBanner");
	}
}

public static class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialPresentingScreenEvent;
	public static event Action interstitialDismissingScreenEvent;
#pragma warning disable 67 // nobody leaves the application through the stand-in's ads
	public static event Action interstitialLeavingApplicationEvent;
#pragma warning restore 67

	internal static void RaiseReceived()
	{
		Action handler = interstitialReceivedAdEvent;
		if (handler != null)
			handler();
	}

	internal static void RaiseFailedToReceive(string error)
	{
		Action<string> handler = interstitialFailedToReceiveAdEvent;
		if (handler != null)
			handler(error);
	}

	internal static void RaisePresenting()
	{
		Action handler = interstitialPresentingScreenEvent;
		if (handler != null)
			handler();
	}

	internal static void RaiseDismissing()
	{
		Action handler = interstitialDismissingScreenEvent;
		if (handler != null)
			handler();
	}
}
