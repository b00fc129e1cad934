/*
 * Stores three ad-network keys in static fields and passes them to a native Android statistics SDK
 * on the activity's UI thread. init must be called first, because initOnUiThread reads those
 * fields when it calls the Java initialize method with the current activity.
 */
using UnityEngine;

public class StatsSDK
{
	private static string admobKey;
	private static string chartboostId;
    private static string chartboostSignature;

	public static void init(string admobKey, string chartboostId, string chartboostSignature)
	{
		StatsSDK.admobKey = admobKey;
		StatsSDK.chartboostId = chartboostId;
        StatsSDK.chartboostSignature = chartboostSignature;
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// runOnUiThread only posts the work, so initialisation happens later on the UI
				// thread, not inside init.
				jo.Call("runOnUiThread", new AndroidJavaRunnable(initOnUiThread));
			}
		}
	}

	private static void initOnUiThread()
	{
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using(AndroidJavaClass javacls = new AndroidJavaClass("com.stats.sdk.StatsSDK"))
				{
					javacls.CallStatic("initialize", jo, admobKey, chartboostId, chartboostSignature);
				}
		    }
	    }
    }
}
