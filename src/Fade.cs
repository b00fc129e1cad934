/*
 * Fades an overlay in and out through the static flags _Show and _Hide. Each frame MyTimer steps
 * by FadeSpeed and is passed to MenuManager.Fade. Neither direction starts while the other is
 * running. A finished show blocks zoom and moves _Buttons 7 and 8 up by 100; a finished hide puts
 * them back, clears OFF on buttons 0 to 2 and turns the children off.
 */
using UnityEngine;

public class Fade : MonoBehaviour
{
	public static bool _Show;
	public static bool _Hide;
	static float MyTimer;
	public static int state = 0; // 0-inactive;1-active
	public static float FadeSpeed;
	public static float MaxFadeSpeed = 6f;


	public void Show()
	{
		if (!_Hide) //disable stop simultaniously marbles and fadeplate
		{
			if (!_Show)
			{
				// The timer resets only on a fresh start, so repeated calls don't restart a
				// running fade.
				MyTimer = 0f;
				Prefabs._Buttons[5].SetActiveRecursively(true);
				MenuManager.Fade(Prefabs._Buttons[5], 0);
			}
			_Show = true;
			MagnifyingGlass.Allow(false);
			BannerControl.BannerUpHide(false);
		}
	}

	public void Hide()
	{
		if (!_Show)
		{
			if (!_Hide)
			{
				MyTimer = 0f;
			}
			_Hide = true;
			Buttonclick.SetEnable(false);
			BannerControl.BannerUpShow(true);

		}
	}

	void Start()
	{
		// With FadeSpeed 2, a show runs 0.01 then 2.01 and ends on its second frame; a hide runs
		// 0.999 then -1.001.
		FadeSpeed = 2f;
	}

	void Update()
	{

		if (_Show)
		{
			ScreenEngine.workingOnBackStage = true;
			if (MyTimer == 0f)
			{
				Buttonclick.SetEnable(false);
				MyTimer = 0.01f;
				Prefabs._Buttons[12].GetComponent<StoreList>().UpdateDigits();

				MenuManager.Fade(Prefabs._Buttons[5], 0);
			}
			else
				MyTimer += FadeSpeed;

			if (MyTimer > 1f)
			{
				MyTimer = 1f;
				MenuManager.Fade(gameObject, MyTimer);
				// Zeroing after the last Fade keeps the per-frame fade at the end of Update from
				// running and gives the next fade a fresh start.
				MyTimer = 0f;
				state = 1;
				_Show = false;

				ScreenEngine.BlockZoom = true;
				ScreenEngine.workingOnBackStage = true;

				Buttonclick.SetEnable(true);

				Prefabs._Buttons[7].transform.position = new Vector3(0f, 100f, 0f);
				Prefabs._Buttons[8].transform.position = new Vector3(0f, 100f, 0f);
			}
		}
		if (_Hide)
		{

			if (MyTimer == 0f)
			{
				MyTimer = 0.999f;
			}
			else
			{
				MyTimer -= FadeSpeed;
			}
			if (MyTimer < 0.1)
			{
				MyTimer = 0f;
				MenuManager.Fade(gameObject, MyTimer);
				_Hide = false;
				state = 0;
				Buttonclick.SetEnable(true);

				Prefabs._Buttons[7].transform.position = new Vector3(0f, 0f, 0f);
				Prefabs._Buttons[8].transform.position = new Vector3(-1.638109f, 3.509604f, 0.5073027f);

				Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = false;
				Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = false;
				Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = false;

				// Turns off every child but leaves this object active so Update keeps running.
				gameObject.SetActiveRecursively(false); gameObject.active = true;
				ScreenEngine.BlockZoom = false;
				MagnifyingGlass.Allow(true);
			}
		}


		if (MyTimer > 0f)
		{
			MenuManager.Fade(gameObject, MyTimer);
		}
	}
}
