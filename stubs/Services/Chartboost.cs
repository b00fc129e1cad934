// Stand-in for the Chartboost interstitial ad plug-in (Prime31 "Chartboost" for Android):
// CBBinding caches and shows interstitials, CBManager raises the plug-in's events.
// No ad is drawn: a shown ad is logged and closed at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature)
		{
			Debug.Log("Chartboost: init " + appId);
		}

		/// <summary>
		/// Loads an interstitial for the location; nothing loads without a network.
		/// </summary>
		public static void cacheInterstitial(string location)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("Chartboost: cacheInterstitial " + location + " (no network, nothing cached)");
				return;
			}
			cached.Add(location);
			Debug.Log("Chartboost: cacheInterstitial " + location);
		}

		/// <summary>
		/// Shows the cached interstitial of the location (didShow, then didClose; the cache is
		/// used up). With none cached or no network: didFailToLoad.
		/// </summary>
		public static void showInterstitial(string location)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("Chartboost: showInterstitial " + location + " failed (no network)");
				CBManager.RaiseDidFailToLoad(location, CBManager.CBImpressionError.InternetUnavailable);
				return;
			}
			if (!cached.Remove(location))
			{
				Debug.Log("Chartboost: showInterstitial " + location + " failed (no ad cached)");
				CBManager.RaiseDidFailToLoad(location, CBManager.CBImpressionError.NoAdFound);
				return;
			}
			Debug.Log("Chartboost: showInterstitial " + location + " (ad shown and closed)");
			CBManager.RaiseDidShow(location);
			CBManager.RaiseDidClose(location);
		}

		public static void pause(bool paused)
		{
			Debug.Log("Chartboost: pause " + paused);
		}

		public static void destroy()
		{
			cached.Clear();
			Debug.Log("Chartboost: destroy");
		}
	}

	public static class CBManager
	{
		public enum CBImpressionError
		{
			Internal,
			InternetUnavailable,
			TooManyConnections,
			WrongOrientation,
			FirstSessionInterstitialsDisabled,
			NetworkFailure,
			NoAdFound
		}

		public static event Action<string, CBImpressionError> didFailToLoadInterstitialEvent;
		public static event Action<string> didCloseInterstitialEvent;
#pragma warning disable 67 // the stand-in closes its ads; it never dismisses one
		public static event Action<string> didDismissInterstitialEvent;
#pragma warning restore 67
		public static event Action<string> didShowInterstitialEvent;

		internal static void RaiseDidFailToLoad(string location, CBImpressionError error)
		{
			Action<string, CBImpressionError> handler = didFailToLoadInterstitialEvent;
			if (handler != null)
				handler(location, error);
		}

		internal static void RaiseDidShow(string location)
		{
			Action<string> handler = didShowInterstitialEvent;
			if (handler != null)
				handler(location);
		}

		internal static void RaiseDidClose(string location)
		{
			Action<string> handler = didCloseInterstitialEvent;
			if (handler != null)
				handler(location);
		}
	}
}
