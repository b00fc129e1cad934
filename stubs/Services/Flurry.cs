// Stand-in for the Flurry analytics agent (FlurryAgent of the Flurry Android SDK):
// each call only prints what was called.
using UnityEngine;

public class FlurryAgent
{
	public FlurryAgent()
	{
		Debug.Log("Flurry: new FlurryAgent");
	}

	public void onStartSession(string apiKey)
	{
		Debug.Log("Flurry: onStartSession " + apiKey);
	}

	public void logEvent(string eventId)
	{
		Debug.Log("Flurry: logEvent " + eventId);
	}

	public void onPageView()
	{
		Debug.Log("Flurry: onPageView");
	}

	public void onEndSession()
	{
		Debug.Log("Flurry: onEndSession");
	}
}
