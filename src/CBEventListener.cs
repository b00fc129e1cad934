/*
 * Connects Chartboost and AdMob interstitial events to the game's input lock and coin reward.
 * OnEnable subscribes the handlers, and OnDisable removes the same set, so they run only while
 * this component is enabled. While a Chartboost interstitial shows, scrolling, zoom and all
 * buttons are blocked. On close or dismiss they are released, the next Default interstitial is
 * cached, and 20 coins are paid if a rewarded button set GiveMoney. A Chartboost load failure can
 * fall back to an AdMob interstitial and pays at once; the AdMob events are only logged.
 */
using UnityEngine;
using Chartboost;

public class CBEventListener : MonoBehaviour
{
     /// <summary>
     /// Set by the rewarded buttons before the interstitial and cleared once 20 coins are paid, so
     /// if both close and dismiss fire, only the first one pays.
     /// </summary>
     public static bool GiveMoney = false;

    void OnEnable()
    {
		Debug.Log("#2");

        // Listen to interstitial events
        CBManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
        CBManager.didCloseInterstitialEvent += didCloseInterstitialEvent;
        CBManager.didShowInterstitialEvent += didShowInterstitialEvent;
        CBManager.didDismissInterstitialEvent += didDismissInterstitialEvent;
		
		//admob
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;      
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;      
		AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;      
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;              
    }


    void OnDisable()
    {
        // Remove all delegate listeners
        CBManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
        CBManager.didCloseInterstitialEvent -= didCloseInterstitialEvent;
        CBManager.didShowInterstitialEvent -= didShowInterstitialEvent;
        CBManager.didDismissInterstitialEvent -= didDismissInterstitialEvent;
		
		//admob
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;      
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;      
		AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;      
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;      		
    }



    void didFailToLoadInterstitialEvent(string location, CBManager.CBImpressionError error)
    {
		Debug.Log(string.Format( "didFailToLoadInterstitialEvent: {0} at location {1}", error, location));
		Debug.Log("Chartboost fail");

		// Runs only when ButtonManager.firstadmob(true) armed the fallback: shows the AdMob
		// interstitial, then requests the next one with MenuManager.IDAdMob.
		if (ButtonManager.firstadmobbool)
		{
			Debug.Log(" start admob!");
	      	AdMobAndroid.displayInterstital();
			AdMobAndroid.requestInterstital(MenuManager.IDAdMob);		

			// On the fallback path the reward is paid right away.
			if (CBEventListener.GiveMoney)
			{
				MenuManager.Money +=20;
				// Stamps the grant time in real seconds, which keep running while Time.timeScale
				// is 0.
				BannerControl.TimerFreecoins = Time.realtimeSinceStartup;
				StoreManager.UpdateNumberOfMoney();
				GiveMoney=false;		
			}	
			ButtonManager.firstadmob(false);
		}
			
    }


    void didDismissInterstitialEvent(string location)
    {
        Debug.Log("didDismissInterstitialEvent: " + location);
		Debug.Log("Chartboost close");
		// Undoes what didShowInterstitialEvent blocked, and caches the next Default interstitial.
		ScreenEngine.Block 		= false;
		ScreenEngine.BlockZoom 	= false;
		ButtonManager.BlockedButtons(true);
		Buttonclick.SetEnable(true);
		Chartboost.CBBinding.cacheInterstitial("Default");
	
		if (GiveMoney)
		{
			MenuManager.Money +=20;
			StoreManager.UpdateNumberOfMoney();
			BannerControl.TimerFreecoins = Time.realtimeSinceStartup;
			GiveMoney=false;
			
		}
		ButtonManager.firstadmob(false);
	
    }


    /// <summary>
    /// Same restore, cache and reward as the dismiss handler, with caching done first.
    /// </summary>
    void didCloseInterstitialEvent(string location)
    {
        Debug.Log("Chartboost close");
		Chartboost.CBBinding.cacheInterstitial("Default");
		ScreenEngine.Block 		= false;
		ScreenEngine.BlockZoom 	= false;
		ButtonManager.BlockedButtons(true);
		Buttonclick.SetEnable(true);
		
		if (GiveMoney)
		{
			MenuManager.Money +=20;
			StoreManager.UpdateNumberOfMoney();
			BannerControl.TimerFreecoins = Time.realtimeSinceStartup;
			GiveMoney=false;
			
		}
		ButtonManager.firstadmob(false);
    }


    void didClickInterstitialEvent(string location)
    {
        Debug.Log("didClickInterstitialEvent: " + location);
    }


    void didCacheInterstitialEvent(string location)
    {
        Debug.Log("didCacheInterstitialEvent: " + location);
    }


    void didShowInterstitialEvent(string location)
    {
		Debug.Log("Chartboost display");
		// Blocks scrolling, zoom and every Buttonclick while the ad is on screen; close or dismiss
		// releases them.
		ScreenEngine.Block 		= true;
		ScreenEngine.BlockZoom 	= true;
		ButtonManager.BlockedButtons(false);
		Buttonclick.SetEnable(false);

    }
	
	void interstitialDismissingScreenEvent()
	{		
		Debug.Log("interstitialDismissingScreenEvent");
	}
		
	
	void interstitialFailedToReceiveAdEvent(string error)
	{		
		Debug.Log("interstitialFailedToReceiveAdEvent: " + error);
	}
		
	
	void interstitialLeavingApplicationEvent()
	{		
		Debug.Log("interstitialLeavingApplicationEvent");
	}
		
	
	void interstitialPresentingScreenEvent()
	{		
		Debug.Log("interstitialPresentingScreenEvent");
	}
		
	
	void interstitialReceivedAdEvent()
	{		
		Debug.Log("interstitialReceivedAdEvent");
	}
}
