/*
 * Shows the end-of-level panel for a win or a loss, fades it in and hides it. Show and Hide only
 * raise flags. Update then drives MyTimer and calls ShowWinMes, which rebuilds every label and
 * button ID when MyTimer is 0 and otherwise only passes MyTimer to MenuManager.Fade. All state is
 * static and reached through _this, so Awake must run before any static call.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
	public  GameObject twit;
	public  GameObject face;

	public GameObject Top;

	static int showCount=0;
    static Vector3 v3;
	/// <summary>
	/// Reads the instance's ButtonsText through _this, so it needs Awake to have set _this first.
	/// </summary>
	static GameObject[] _ButtonsText{get{return _this.ButtonsText;}}
	
	public GameObject Level, Points, DM;
	static Buttonclick Bclick;
	static float MyTimer=0;
	public static Win _this;
	static public float MaxFadeSpeed = 6.0f;
	
	static bool _Show = false;
	static bool _Hide = false;
	static bool s_win;
	static int s_level, s_levelpoint, s_Dm;
	
	/// <summary>
	/// Starts the fade-in. Update picks up _Show on the next frame, and MyTimer 0 lets the next
	/// ShowWinMes call rebuild the panel.
	/// </summary>
	public static void Show ()
	{
		_Show = true;
		SetEnable();
		MyTimer = 0;
		BannerControl.BannerUpHide(false);
		ButtonManager.CloseGift ();
		ButtonManager.BlockedButtons(false);
	}
	
	/// <summary>
	/// Asks Update to rebuild the panel with MyTimer 0 on the next frame and then switch its
	/// children off.
	/// </summary>
	public static void Hide ()
	{
		_Hide = true;
		MyTimer = 0;
		ButtonManager.BlockedButtons(true);
	}

	public static float FadeSpeed;
	void Awake ()
	{
	    FadeSpeed = 2f;
		_this = this;
	}
	
	/// <summary>
	/// Hides the panel at once, without the rebuild that happens on Hide's path.
	/// </summary>
	public static void DelImmediately ()
	{
		// Children are switched off but the root is switched back on, so this component's Update
		// keeps running.
		_this.gameObject.SetActiveRecursively (false);
		_this.gameObject.active = true;
  		ButtonManager.MyButtonsBlock = false;
		ButtonManager.BlockedButtons(true);
	}

	public static void DelMes ()
	{
		
	}
	
    static void SetEnable()
    {
  		Buttonclick _Bclick = _ButtonsText[7].GetComponent<Buttonclick>();
  		_Bclick.OFF = false;
  		_Bclick.SetWhite();
    }
    
	public static void ShowWinMes (bool _win, int _level, int _levelpoint, int _Dm)
    {  
		
		s_win = _win; s_level = _level; s_levelpoint = _levelpoint; s_Dm = _Dm;
		
		// MyTimer is 0 only at the start or end of a fade, and only then is the panel content
		// rebuilt; other steps just refresh the fade.
		if (MyTimer == 0)
		{
		_this.gameObject.active = true;
		_this.gameObject.SetActiveRecursively (true);
		_this.transform.eulerAngles = new Vector3(_this.transform.eulerAngles.x, 180, _this.transform.eulerAngles.z);
		_ButtonsText[8].transform.localPosition = new Vector3(_ButtonsText[8].transform.localPosition.x, 14.3f, _ButtonsText[8].transform.localPosition.z);
		// An even showCount offers x1 at Prices[0] with button 6 ID 231, and an odd one offers x5
		// at Prices[1] with ID 232. On the first show, showCount is 0, so the offer is x1.
		if (showCount%2==0)
		{
			MeshCreator.SetMesh("x1", _ButtonsText[3], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[6]);
			MeshCreator.SetMesh(ButtonBuy.Prices[0].ToString()+"$", _ButtonsText[4], MeshCreator.Types.textlarge, _this.Top.renderer.material);
			
			// Button 5 shows 40$ when AdColony has a video ready for MenuManager.zoneString, and
			// 20$ otherwise.
			if (AdColony.IsVideoAvailable(MenuManager.zoneString))
			 MeshCreator.SetMesh("40$", _ButtonsText[5], MeshCreator.Types.textlarge, _this.Top.renderer.material);
			 else
			 MeshCreator.SetMesh("20$", _ButtonsText[5], MeshCreator.Types.textlarge, _this.Top.renderer.material);
			 
		  	_ButtonsText[6].GetComponent<Buttonclick>().ID = 231;
		  	
		  	_ButtonsText[7].GetComponent<Buttonclick>().ID = 233;
			
			}
			else
			{
			MeshCreator.SetMesh("x5", _ButtonsText[3], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[6]);
			MeshCreator.SetMesh(ButtonBuy.Prices[1].ToString()+"$", _ButtonsText[4], MeshCreator.Types.textlarge, _this.Top.renderer.material);
			
			 if (AdColony.IsVideoAvailable(MenuManager.zoneString))
			 MeshCreator.SetMesh("40$", _ButtonsText[5], MeshCreator.Types.textlarge, _this.Top.renderer.material);
			 else
			 MeshCreator.SetMesh("20$", _ButtonsText[5], MeshCreator.Types.textlarge, _this.Top.renderer.material);

		  	_ButtonsText[6].GetComponent<Buttonclick>().ID = 232;
		  	
		  	_ButtonsText[7].GetComponent<Buttonclick>().ID = 233;
			
			}
		
		// Slot 0 is the map with ID 41 in both cases. The restart image moves from slot 1 on a win
		// to slot 2 on a loss, and ID 40 moves with it.
		if (_win)
		{
			MeshCreator.SetMesh("Map", _ButtonsText[0], MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[5]);		

			MeshCreator.SetMesh("Arrow", _ButtonsText[2], MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[4]);
			MeshCreator.SetMesh("restart_button.png", _ButtonsText[1], MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[5]);
			
			_ButtonsText[1].transform.localScale = new Vector3(3.35f, 3.35f, 0);
			_ButtonsText[2].transform.localScale = new Vector3(1.5f, 2.0f, 0);
			_ButtonsText[2].transform.localPosition = new Vector3(6.8f, _ButtonsText[2].transform.localPosition.y, _ButtonsText[2].transform.localPosition.z);
			
			MeshCreator.SetMesh("You Win", _this.Top, MeshCreator.Types.textlarge,_this.Top.renderer.material);
			
			Prefabs._Buttons[0].GetComponent<Buttonclick>().ID = 41;
			Prefabs._Buttons[1].GetComponent<Buttonclick>().ID = 40;
			Prefabs._Buttons[2].GetComponent<Buttonclick>().ID = 42;
			
		}
		else
		{
		    MeshCreator.SetMesh("Map", _ButtonsText[0], MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[5]);
			MeshCreator.SetMesh("shop", _ButtonsText[1], MeshCreator.Types.EasyMir, Prefabs._GamePlayMaterials[4]);
			MeshCreator.SetMesh("restart_button.png", _ButtonsText[2], MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[5]);
			
			_ButtonsText[1].transform.localScale = new Vector3(2f, 2f, 0);
			_ButtonsText[2].transform.localScale = new Vector3(3.35f, 3.35f, 0);
			_ButtonsText[2].transform.localPosition = new Vector3(6.5f, _ButtonsText[2].transform.localPosition.y, _ButtonsText[2].transform.localPosition.z);

			MeshCreator.SetMesh("Failure", _this.Top, MeshCreator.Types.textlarge, _this.Top.renderer.material);			

			Prefabs._Buttons[0].GetComponent<Buttonclick>().ID = 41;
			Prefabs._Buttons[1].GetComponent<Buttonclick>().ID = 43;
			Prefabs._Buttons[2].GetComponent<Buttonclick>().ID = 40;
			
		}
		MeshCreator.SetMesh(_level.ToString(), _this.Level, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
		MeshCreator.SetMesh(_levelpoint.ToString(), _this.Points, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
		MeshCreator.SetMesh(_Dm.ToString()+'$', _this.DM, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
		}
		// Runs on every path, so each fade step applies the current MyTimer.
		MenuManager.Fade(_this.gameObject, MyTimer);
    }
	
	
	
	void Update()
   	{
		if (_Show)
		{
			ButtonManager.MyButtonsBlock = true;
			ScreenEngine.workingOnBackStage = true;
			// With FadeSpeed 2, MyTimer becomes 0.01 on the first frame and the check at the end
			// of Update fades to 0.01. On the next frame 2.01 clamps to 1, the panel fades fully
			// in and MyTimer returns to 0.
			if (MyTimer == 0)
			{
				MyTimer = 0.01f;
			}
			else 
			{
				MyTimer += FadeSpeed;
				
			}

			if (MyTimer > 1)
			{
				MyTimer = 1;
				// Counted once per finished fade-in, which flips the offer shown next time.
				showCount++;
				
				firstpress=true;
				ShowWinMes(s_win, s_level, s_levelpoint, s_Dm);
				MyTimer = 0;
				_Show = false;
				ButtonManager.MyButtonsBlock = false;
				ScreenEngine.workingOnBackStage = false;
				SetEnable();
				}
		}
		
		if (_Hide)
		{
			MyTimer = 0;
			// Runs while MyTimer is 0, so the panel is rebuilt and faded to 0 before its children
			// are switched off.
			ShowWinMes(s_win, s_level, s_levelpoint, s_Dm);
			_Hide = false;
			_this.gameObject.SetActiveRecursively (false);
			_this.gameObject.active = true;
	  		ButtonManager.MyButtonsBlock = false;
  			ScreenEngine.workingOnBackStage = false;
		}
	
		if (MyTimer > 0)
		{
		ShowWinMes(s_win, s_level, s_levelpoint, s_Dm);
		}

	}

	public GameObject[] ButtonsText;

	public static bool firstpress=false;
}
