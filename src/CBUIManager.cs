using UnityEngine;
using Chartboost;

/// <summary>
/// Caches the "Default" interstitial when enabled and forwards pause state to the Chartboost
/// plugin; the three event handlers only log.
/// </summary>
public class CBUIManager : MonoBehaviour {
	
	public static int WhatShow = 0;
	
	void OnEnable(){
		
		
		Debug.Log("#start CB");
		// Initialise the Prime31 Chartboost plugin
		CBBinding.init( "YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE" );
		// Cached right after init, so an ad for the "Default" location is loading before anything
		// asks to show it.
		CBBinding.cacheInterstitial("Default");
		
	}
	
	void OnApplicationPause ( bool paused )
	{
		Debug.Log("Pause "+paused.ToString());
		// Runs on both pause and resume, so the plugin always gets the current state.
		CBBinding.pause( paused );
	}
	
	void OnDisable()
	{
		// destroy the plugin class up so no events will be sent
		CBBinding.destroy();
	}

	void didFailToLoadInterstitialEvent( string location, CBManager.CBImpressionError error )
	{
		// "no ads to show" errors can be safely ignored. That error means there just weren't any ads to show.
		Debug.Log(System.String.Format( "didFailToLoadInterstitialEvent: {0} at location {1}", error, location ));
	}

	void didCloseInterstitialEvent( string location )
	{
		Debug.Log( "didCloseInterstitialEvent: " + location );
	}
	
	void didShowInterstitialEvent( string location )
	{
		Debug.Log( "didShowInterstitialEvent: " + location );
	}
}
