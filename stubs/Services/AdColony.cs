// Stand-in for the AdColony video ad plug-in: zones configured by Configure are available while
// the network is reachable; a shown video "plays" (it is logged) and finishes at once.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public delegate void VideoFinishedDelegate(bool ad_was_shown);

	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	public static VideoFinishedDelegate OnVideoFinished;

	static readonly HashSet<string> zones = new HashSet<string>();

	/// <summary>
	/// Registers the zones and tells OnAdAvailabilityChange (if set) about each one.
	/// </summary>
	public static void Configure(string app_version, string app_id, params string[] zone_ids)
	{
		Debug.Log("AdColony: Configure " + app_id + " version " + app_version);
		if (zone_ids == null)
			return;
		foreach (string zone in zone_ids)
		{
			if (zone != null)
				zones.Add(zone);
		}
		foreach (string zone in zone_ids)
		{
			if (zone != null && OnAdAvailabilityChange != null)
				OnAdAvailabilityChange(IsVideoAvailable(zone), zone);
		}
	}

	/// <summary>
	/// True for a configured zone while the network is reachable.
	/// </summary>
	public static bool IsVideoAvailable(string zone_id)
	{
		return zone_id != null && zones.Contains(zone_id)
			&& Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Plays the zone's video when one is available and then calls OnVideoFinished(true);
	/// returns whether a video was shown.
	/// </summary>
	public static bool ShowVideoAd(string zone_id)
	{
		if (!IsVideoAvailable(zone_id))
		{
			Debug.Log("AdColony: ShowVideoAd " + zone_id + " failed (" + StatusForZone(zone_id) + ")");
			return false;
		}
		Debug.Log("AdColony: video ad of zone " + zone_id + " plays");
		if (OnVideoFinished != null)
			OnVideoFinished(true);
		return true;
	}

	/// <summary>
	/// "invalid" for a zone never configured, "off" without a network, else "active".
	/// </summary>
	public static string StatusForZone(string zone_id)
	{
		if (zone_id == null || !zones.Contains(zone_id))
			return "invalid";
		if (Application.internetReachability == NetworkReachability.NotReachable)
			return "off";
		return "active";
	}
}
