/*
 * Debug screen for ad plugins. Start configures the video-ad SDK with a zone and registers a
 * callback for changes in ad availability. OnGUI draws buttons that play a video ad if one is
 * available, write a log line, request an interstitial and display an interstitial.
 */
using UnityEngine;

public class Test : MonoBehaviour
{

    public string zoneString = string.Empty;
    void Start()
    {
        Debug.Log("Test start");
        zoneString = "YOUR_ADCOLONY_ZONE_ID";
        AdColony.Configure("1.0", "YOUR_ADCOLONY_APP_ID", zoneString);
        // The SDK calls this with the zone and availability whenever an ad's availability changes.
        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
    
       
 
        }

    public void ConfigureZoneString()
        {
        }


    public void OnAdAvailabilityChange(bool availability, string zoneId)
    {
        if (availability && zoneId == zoneString)
        {
            Debug.Log("AdCol READY!!");
        }
        else
        {
            Debug.Log("AdCol READY!!");
        }

    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(50, 50, 300, 80), "AddCol"))
        {
            Debug.Log("ADC");
            // Plays an ad only when the configured zone reports a video; otherwise it logs that
            // none is ready.
            if (AdColony.IsVideoAvailable(zoneString))
            {
                Debug.Log(gameObject.name + " triggered playing a video ad.");
                AdColony.ShowVideoAd(zoneString);
            }
            else
            {
                Debug.Log(gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
            }
        }
        // This button only writes a log line.
        if (GUI.Button(new Rect(50, 150, 300, 70), "Chartb"))
        {
            Debug.Log("Chart");
        }
        if (GUI.Button(new Rect(50, 250, 300, 70), "ADmob"))
        {
            AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            }
            if (GUI.Button(new Rect(50, 350, 300, 100), "ADmob"))
            {
                AdMobAndroid.displayInterstital();
            }
  
    }
}
