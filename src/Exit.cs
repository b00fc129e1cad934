/*
 * Slides a shared panel along x. Show, Hide and Del set a flag and a start x, and Update moves the
 * object; state is 1 once it rests at shownX and 0 once it is parked at -50.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
	static bool _show;
	static bool _hide;

	/// <summary>
	/// -50 is the parked, off-screen x. shownX (1.6) is the resting x while shown.
	/// </summary>
	static float floatx = -50f;
	static float shownX = 1.6f;

	public static int state = 0; // 0-inactive;1-active

	public static void Show()
	{
		_show = true;
		Buttonclick.SetEnable(false);
		floatx = -1f;
		PlayHavenControl.CallPlace(2);
	}

	public static void Del()
	{
		floatx = -50f;
		_hide = true;
	}
	public static void Hide() //выйти
	{
		_hide = true;
		Buttonclick.SetEnable(false);
		floatx = -41f;
	}

	void Update()
	{
		if (_show)
		{
			// Beyond 10 units it steps 15 per frame; nearer, it closes two thirds of the gap, so
			// from -1 it goes 0.73, 1.31, 1.50, 1.57 and then snaps to 1.6.
			if (Mathf.Abs(floatx) > 10f)
			{
				floatx += 15f;
			}
			else
			{
				floatx += Mathf.Abs((floatx - shownX) / 1.5f);
			}
			if (Mathf.Abs(floatx - shownX) < 0.1f)
			{
				floatx = shownX;
				_show = false;
				state = 1;
			}
		}
		if (_hide)
		{
			// Moves x to four times its distance from zero, so from -41 or -50 the first frame
			// passes 50 and parks the panel.
			floatx -= Mathf.Abs(floatx) * 3f;
			if (Mathf.Abs(floatx) > 50f)
			{
				state = 0;
				floatx = -50f;
				// Set here because the shared update below stops once _hide is cleared.
				transform.position = new Vector3(floatx, 0f, -2f);
				Buttonclick.SetEnable(true);
				_hide = false;
			}
		}

		if (_hide || _show)
		{
			transform.position = new Vector3(floatx, -1.6f, -2);
		}
	}
}
