using UnityEngine;

/// <summary>
/// Switches the vibration of explosions: Explosion vibrates while the pref "OnVibra" is 1.
/// </summary>
public static class Vibration
{
	/// <summary>
	/// The settings' "Vibro Off" button (10) passes true, "Vibro On" (11) false.
	/// </summary>
	public static void OnOffVibra(bool off)
	{
		PlayerPrefs.SetInt("OnVibra", off ? 0 : 1);
	}
}
