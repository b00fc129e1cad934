using UnityEngine;

/// <summary>
/// The magnifier shown while a bomb is dragged. Kept plain: a flag that says whether it may be
/// shown (banners and the store overlay switch it off) and the removal of its object, if any.
/// </summary>
public class MagnifyingGlass
{
	public static bool allowed = true;
	public static GameObject glass;

	public static void Allow(bool allow)
	{
		allowed = allow;
	}

	public static void _Destroy()
	{
		if (glass)
		{
			Object.Destroy(glass);
		}
		glass = null;
	}
}
