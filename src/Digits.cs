/*
 * Draws numeric labels from shared static values. The IDs string of each instance selects the one
 * field it renders, and other fields are ignored. Show starts a short redraw burst across every
 * instance, and the burst stops once _this has counted four frames.
 */
using UnityEngine;


public class Digits:MeshMaker
{
	public string IDs;
	
	public static Digits _this;
	 
	static bool _show = false;
	static int redrawFrames = 0;
	public static int leftint = 0;
	public static int rightint = 0;
	public static int moneyint = 0;
	public static int timerint = 0;
	
	
	void Start()
	{
		_this = this;
	}

	  
	public static void Show()
	{
		_show = true;
		redrawFrames = 0;
	}
	
	void ShowDigit()
	{
		if (this == _this) redrawFrames++;
		WriteNumber("_left", BombManager.TotalSuperBombs);
		WriteNumber("_right", rightint);
		WriteNumber("_money", MenuManager.Money);
		WriteNumber("_timerint", timerint);
	}
	
	public void Update()
	{
		if (_show)
		{
			ShowDigit();
		}
		
		
		// Only _this counts, so redrawFrames reaches 4 after four frames, and then the redraw stops.
		if (redrawFrames > 3)
		{
			_show = false;	
		}
	}
	
	public void WriteNumber (string ids, int number)
	{
		// Values are capped at 99999, and "_left" at 999, so 1234 shows as "999". "_left" is
		// right-aligned, "_money" gets a "$" and is left-aligned, and other IDs use the default
		// alignment.
		if (number > 99999) number = 99999;
		
		if (ids == "_left")
			if (number > 999) number = 999;
		
		string stri = number.ToString();
		
		if (IDs == ids) 
		{
		switch (IDs)
		{
		
		case "_left":
			MeshCreator.SetMesh(stri, gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
			

			break;
			
		case "_money":
			MeshCreator.SetMesh(stri+'$', gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
			break;
			
		default:
			MeshCreator.SetMesh(stri, gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false);
			break;
		}
		}
	}

}
