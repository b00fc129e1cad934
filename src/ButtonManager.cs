/*
 * Handles button presses on the gameplay screen through static state and one switch keyed by
 * button ID. Restart loads the gift counts for the current location into giftVector and runs
 * FirstStart on every registered Button. It then enables or grays out the three gift buttons in
 * slots 90–92 and snaps them onto the gift anchor. Pressing the gift button, or using a gift,
 * flips _currentGiftState and sets processing, and Update then calls ButtonsGift every frame to
 * slide the gift buttons until they arrive. assignOneTime allows one flip until
 * ScreenEngine.countf returns to zero. WinSave stores gift counts, best score, money and
 * superbombs.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {
	
	/// <summary>
	/// Filled lazily in Update from the scene object named "GameManager" while it is still unset.
	/// </summary>
	public static GameManager GameManager;
	public static ButtonManager _this;
	/// <summary>
	/// Has a fixed 100 slots, and entries may be null; every loop here skips null entries. Restart
	/// puts the gift buttons in slots 90, 91 and 92, which match giftVector x, y and z.
	/// </summary>
	public static Button[] _buttons = new Button[100]; // all buttons
	/// <summary>
	/// When true, the shop, restart, map and next-level cases do nothing.
	/// </summary>
	public static bool MyButtonsBlock = false;
	public static GiftButton _currentGiftState;
	public static Transform GiftButtonPos;
	public static int _ID;
	/// <summary>
	/// 0 allows one flip of _currentGiftState. A flip sets it to 1, and Update sets it back to 0
	/// whenever ScreenEngine.countf is 0, so further presses before then cannot toggle the state
	/// back.
	/// </summary>
	public static int assignOneTime = 0;
	/// <summary>
	/// Pressed uses a gift only when its component is exactly 1, and then sets that component to 0.
	/// </summary>
	public static Vector3 giftVector; // number of remaining gifts (x - bomb , y - level, z - skip level)
	
	private static Button stBut;
	
	/// <summary>
	/// True while the gift buttons are sliding. Update drives ButtonsGift while it is set, and the
	/// three gift-use cases ignore presses until it clears.
	/// </summary>
	public static bool processing = false;
	public static string _Result;
	public static bool firstadmobbool = false;
	
	/// <summary>
	/// Resting (selected) and dimmed local positions for the two bomb-type buttons and their inner
	/// parts. Each Dim variant differs from its partner only in y, so a dimmed button sits slightly
	/// higher.
	/// </summary>
	static Vector3 leftPos = new Vector3(10.4f, -3.2f, 1);
	static Vector3 rightPos = new Vector3(15.6f, -3.2f, 1);
	static Vector3 leftPosDim = new Vector3(10.4f, -3.15f, 1);
	static Vector3 rightPosDim = new Vector3(15.6f, -3.15f, 1);
	
	static Vector3 leftInsidePos = new Vector3(11.9f, -3.16f, 1.1f);
	static Vector3 rightInsidePos = new Vector3(14.1f, -3.2f, 1.1f);
	static Vector3 leftInsidePosDim = new Vector3(11.9f, -3.08f, 1.1f);
	static Vector3 rightInsidePosDim = new Vector3(14.1f, -3.1f, 1.1f);
	
	static Vector3 leftInside2Pos = new Vector3(9.6f, -3.47f, 1.1f);
	static Vector3 rightInside2Pos = new Vector3(15.1f, -3.47f, 1.1f);
	static Vector3 leftInside2PosDim = new Vector3(9.6f, -3.42f, 1.1f);
	static Vector3 rightInside2PosDim = new Vector3(15.1f, -3.42f, 1.1f);
	
	
	public static void firstadmob(bool stat)
	{
			Debug.Log("First_admob "+stat);
			firstadmobbool = stat;	
	}
	
	/// <summary>
	/// The state starts closed, so the first gift press opens the panel.
	/// </summary>
	void Awake()
	{
		_this = this;
		_currentGiftState = GiftButton.closing;
	}
	
	/// <summary>
	/// state 0 draws the button as selected (white, resting offsets). Any other state draws it gray and
	/// shifted. ButtonID 2 uses the left-hand offsets, every other ID the right-hand ones.
	/// </summary>
	public static void ScaleButton(GameObject _but, int state)
	{
		// stBut is a shared static scratch field that each call overwrites. If the object has no
		// Button, nothing is changed.
		stBut = _but.GetComponent<Button>();
		
		if (stBut != null)
		{
			if (state==0)
			{
				MeshCreator.ColorButton(stBut.GOinside, Color.white);
				
				if (stBut.ButtonID == (int)Buttons.bomb)
				{
					stBut.GOinside.transform.localPosition  = leftInsidePos;
					stBut.GOinside2.transform.localPosition  = leftInside2Pos;
					_but.transform.localPosition = leftPos;
				}
				else
				{
					_but.transform.localPosition = rightPos;
					stBut.GOinside.transform.localPosition  = rightInsidePos;
					stBut.GOinside2.transform.localPosition  = rightInside2Pos;
				}

			}
			else
			{
				MeshCreator.ColorButton(stBut.GOinside, Color.gray);
				
				if (stBut.ButtonID == (int)Buttons.bomb)
				{
					stBut.GOinside.transform.localPosition  = leftInsidePosDim;
					stBut.GOinside2.transform.localPosition  = leftInside2PosDim;
					_but.transform.localPosition = leftPosDim;
				}
				else
				{
					_but.transform.localPosition = rightPosDim;
					stBut.GOinside.transform.localPosition  = rightInsidePosDim;
					stBut.GOinside2.transform.localPosition  = rightInside2PosDim;
				}
			}
		}
	}
	
	/// <summary>
	/// Copies block unchanged into _enabled of every non-null entry, then passes the same value to
	/// Heart.Pause.
	/// </summary>
	public static void BlockedButtons(bool block)
	{
		foreach (Button but in _buttons)
		{
			if (but)
			{
				but._enabled = block;
			}	
		}	
		
		Heart.Pause(block);
	}
	
	
	public static void Restart()
	{
		PlayHavenControl.CallPlace(0);
		
		MeshCreator.ColorButton(Prefabs._Buttons[10].GetComponent<Button>().GOinside, Color.white);
		
		// CloseGift at the end of Restart, and ButtonsGift, both read GiftButtonPos, so this
		// lookup must come first.
		GiftButtonPos = GameObject.Find("gift").transform;
		
		// The gift slots are filled before the FirstStart loop so that the loop reaches them.
		// Their image and _enabled are set after it.
		_buttons[90] = Prefabs._Buttons[13].GetComponent<Button>();
		_buttons[91] = Prefabs._Buttons[14].GetComponent<Button>();
		_buttons[92] = Prefabs._Buttons[15].GetComponent<Button>();
		
		// The present key adds ten per EarthMoon step. For example, location 3 with EarthMoon 2
		// gives 3 + 10 = 13. WinSave saves under the same key.
		giftVector = GameManager.LoadPresent(GameManager._currentLocation+(MenuManager.EarthMoon-1)*10);
		
		for(int i=0; i < _buttons.Length; i++)
		{		
			if (_buttons[i])
			{
				_buttons[i].FirstStart();
			}	
		}
		
		// A zero count shows the disabled image and disables the button; any other count enables
		// it.
		if (giftVector.x == 0)
		{
			_buttons[90].ChangeImage("AddDynButtonDis.png");
			_buttons[90]._enabled = false;
		}
		else
		{
			_buttons[90]._enabled = true;
			_buttons[90].ChangeImage("AddDynButtonEn.png");
		}
		
		if (giftVector.y == 0)
		{
			_buttons[91].ChangeImage("UpCondButtonDis.png");
			_buttons[91]._enabled = false;
		}
		else
		{
			_buttons[91]._enabled = true;
			_buttons[91].ChangeImage("UpCondButtonEn.png");
		}
		
		if (giftVector.z == 0)
		{
			_buttons[92].ChangeImage("SkipLevelButtonDis.png");
			_buttons[92]._enabled = false;
		}
		else
		{
			_buttons[92]._enabled = true;
			_buttons[92].ChangeImage("SkipLevelButtonEn.png");
		}
		
		if (Prefabs._Buttons[11])
		{
			Prefabs._Buttons[11].GetComponent<Button>().FirstStart();
		}
		
		CloseGift();
	}
	
	public static void AssignID(int ID)
	{
		_ID = ID;
	}
	
	/// <summary>
	/// Every press first records its ID in _ID. IDs with no case fall through to default and do
	/// nothing.
	/// </summary>
	public static void Pressed(int ID)
	{
		_ID = ID;
		
		switch (ID)
		{
		case (int)Buttons.gift: // gift pressed
			
			// The gift panel toggles only when no bomb process is running. processing is set even
			// when assignOneTime blocks the flip, so ButtonsGift keeps easing toward the current
			// state.
			if (GameManager._currentProcess == ProcessBomb.NoAction)
			{
				processing = true;
				
				if (assignOneTime == 0)
				{
					if (_currentGiftState == GiftButton.opening)
					{
						_currentGiftState = GiftButton.closing;	
					}	
					else
					{
						_currentGiftState = GiftButton.opening;	
					}
					assignOneTime = 1;
					
					ButtonsGift();
				}
			}
			
			break;
			
		case (int)Buttons.back:
			
			Time.timeScale = 1;
			
			Win.DelImmediately();
			GameManager.StartLoadingMenu(_stageToLoad: 8);
			PlayHavenControl.CallPlace(5);
			
			break;
			
		case (int)Buttons.LevelShop:
			
			// The reward line's Buttonclick is reset whether or not the shop opens below. If it
			// has no Buttonclick, this reset is skipped.
			Buttonclick rewardButton = Prefabs._Lines[2].GetComponent<Buttonclick>();
			
			if (rewardButton)
			{
				      rewardButton.Inside[0].renderer.enabled = false;
			          Buttonclick coverButton = rewardButton.Inside[0].GetComponent<Buttonclick>();
		              coverButton.OFF = false;
					  rewardButton.OFF = false;
					  rewardButton.SetWhite();
			}
			
			// The shop opens only when buttons are not blocked, the bomb process is not
			// Destroying, WaitForExplode or Waiting3sec, and no Fade is showing.
			if (!MyButtonsBlock)
			if (GameManager._currentProcess != ProcessBomb.Destroying && GameManager._currentProcess != ProcessBomb.WaitForExplode && GameManager._currentProcess != ProcessBomb.Waiting3sec && !Fade._Show)
			{
				
					Prefabs._Buttons[5].SetActiveRecursively(true);
					
					MenuManager.Fade( Prefabs._Buttons[5], 0 );
				
					Prefabs._Buttons[12].GetComponent<StoreList>().UpdateDigits();
					
					// This is the number of superbombs spent. For example, 5 carried in with 3
					// left gives 2.
					GameManager.usedsuperbomb = (MenuManager.Superbomb-BombManager.TotalSuperBombs);
					
					Prefabs._Buttons[5].GetComponent<Fade>().Show();
					
					Buttonclick.SetEnable(true);

					// These three buttons are switched OFF while the shop is shown.
					Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = true;
					Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = true;
					Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = true;
				
			}
			
			break;
			
		case (int)Buttons.plus1bomb: // +1 bomb
			
			// The gift-use cases act only when the panel is open and not sliding, and only when
			// the matching component is exactly 1.
			if (!processing)
			if (_currentGiftState == GiftButton.opening)
			{
				if (giftVector.x == 1)
				{
					giftVector = new Vector3(0,giftVector.y, giftVector.z);
					
					processing = true;
					
					// Flipping from opening to closing makes ButtonsGift slide the panel shut
					// after the gift is used.
					if (assignOneTime == 0)
					{
						if (_currentGiftState == GiftButton.opening)
						{
							_currentGiftState = GiftButton.closing;	
						}	
						else
						{
							_currentGiftState = GiftButton.opening;	
						}
						assignOneTime = 1;
					}
	
					BombManager.TotalStandartBombs++;
					// Digits draws rightint in its "_right" field on the next Show burst.
					Digits.rightint = BombManager.TotalStandartBombs;
				
					if (giftVector.x == 0)
					{
						_buttons[90].ChangeImage("AddDynButtonDis.png");	
						_buttons[90]._enabled = false;
					}
					
					ButtonsGift();
					
					Digits.Show();
				}
			}
			break;
			
		case (int)Buttons.higherLevel: // higher

			if (!processing)
			if (_currentGiftState == GiftButton.opening)
			{
				if (giftVector.y == 1)
				{
					
					// Raises the first level bar by 2.5 world units.
					Prefabs._Levelbars[0].transform.position = new Vector3(Prefabs._Levelbars[0].transform.position.x, Prefabs._Levelbars[0].transform.position.y+2.5f, Prefabs._Levelbars[0].transform.position.z);
					
					processing = true;
					
					if (giftVector.y == 1)
					{
						giftVector = new Vector3(giftVector.x,0, giftVector.z);
					}
					
					if (assignOneTime == 0)
					{
						if (_currentGiftState == GiftButton.opening)
						{
							_currentGiftState = GiftButton.closing;	
						}	
						else
						{
							_currentGiftState = GiftButton.opening;	
						}
						assignOneTime = 1;
					}
				
					if (giftVector.y == 0)
					{
						_buttons[91].ChangeImage("UpCondButtonDis.png");	
						_buttons[91]._enabled = false;
					}
					
					ButtonsGift();
					
					// The label shows the bar's new y divided by Level.scale and rounded. For
					// example, y = 10 with a scale of 2.5 shows "4".
					Prefabs._3DText[1].text = Mathf.RoundToInt((Prefabs._Levelbars[0].transform.position.y/Level.scale)).ToString();
					Prefabs._3DText[1].gameObject.transform.position = new Vector3(18,(Prefabs._Levelbars[0].transform.position.y+(1.25f)),0.15f);
					Prefabs._3DText[1].renderer.material.SetColor("_Color",new Color(0,180/255f,1,1));
				}
			}

			break;
			
		case (int)Buttons.skip: // skip level
			
			if (!processing)
			if (_currentGiftState == GiftButton.opening)
			{
				if (giftVector.z == 1)
				{
					processing = true;
					
                	// Reloading the stored counts before clearing z replaces any x or y changes
                	// made to giftVector during this level with the saved values.
                	giftVector = GameManager.LoadPresent(GameManager._currentLocation+(MenuManager.EarthMoon-1)*10);
					
					giftVector = new Vector3(giftVector.x,giftVector.y, 0);

					processing = true;
					
					if (assignOneTime == 0)
					{
						if (_currentGiftState == GiftButton.opening)
						{
							_currentGiftState = GiftButton.closing;	
						}	
						else
						{
							_currentGiftState = GiftButton.opening;	
						}
					
						assignOneTime = 1;
					}
				
					if (giftVector.z == 0)
					{
						_buttons[92].ChangeImage("SkipLevelButtonDis.png");	
						_buttons[92]._enabled = false;
					}
					
					ButtonsGift();
					
					// Resetting the superbomb total to the carried-in count means WinSave writes
					// back the same count. Time is then frozen and the win flow starts.
					BombManager.TotalSuperBombs = MenuManager.Superbomb;
					
					Time.timeScale = 0;
				
					GameManager.WinBool = true;
					
					GameManager.WinEvent(false);
				}
			}
			
			break;
			
			// Changing Bomb Type (1 2)
		case (int)Buttons.bomb:
			
			// The buttons are recolored and moved only when switching from superbomb. The
			// selection becomes 0 either way, so pressing the already selected button changes
			// nothing visible.
			if (BombManager.currentBombSelected == 1)
			{
				MeshCreator.ColorButton(Prefabs._Buttons[9]	, Color.gray);
				MeshCreator.ColorButton(Prefabs._Buttons[10], Color.white);
					
				ScaleButton(Prefabs._Buttons[9] , 1);
				ScaleButton(Prefabs._Buttons[10], 0);
			}
		
			BombManager.currentBombSelected = 0;
			
			
			break;
			
			
		case (int)Buttons.superbomb:
			// Mirrors the bomb case: the buttons change only when switching from the standard
			// bomb.
			if (BombManager.currentBombSelected == 0)
			{
				MeshCreator.ColorButton(Prefabs._Buttons[10]	, Color.gray);
				MeshCreator.ColorButton(Prefabs._Buttons[9], Color.white);
			    
				ScaleButton(Prefabs._Buttons[9] , 0);
				ScaleButton(Prefabs._Buttons[10], 1);
			}
			
			BombManager.currentBombSelected = 1;
			
			break;
			
			
		case (int)Buttons.explode: // explode bombs
						
			// Explosions start only from an idle process. An open gift panel is told to close. If
			// no bomb is placed, alert 0 is shown instead.
			if (GameManager._currentProcess == ProcessBomb.NoAction)
			{
				ScreenEngine.reset = true;
				
				if (_currentGiftState == GiftButton.opening)
				{
					processing = true;
					_currentGiftState = GiftButton.closing;	
				}
				
				if (GameManager.IsThereAnyBomb())
				{
					GameManager.ExplodeAll();
					BombManager.ApplyDamageBool = true;
				}
				else
				{
					Allert.ViewAllert(0);	
				}
			}
			
			
			break;
			
		case (int)Buttons.restart: // restart / button pressed
			
			if (!MyButtonsBlock)
			{
				// GameManager.Restart runs before the process state is read. Destroying,
				// Waiting3sec or Finish keep the placed bombs; any other state clears them with
				// BombLoad.ResetAll.
				GameManager.Restart();
				
				if (GameManager._currentProcess == ProcessBomb.Destroying 
					|| GameManager._currentProcess == ProcessBomb.Waiting3sec 
					|| GameManager._currentProcess == ProcessBomb.Finish)
				{
					GameManager.RestartWithBombs = true;
				}
				else
				{
					GameManager.RestartWithBombs = false;
					BombLoad.ResetAll();
				}
					
					if ( GameManager._currentProcess == ProcessBomb.Destroying 
					|| GameManager._currentProcess == ProcessBomb.Waiting3sec 
					|| GameManager._currentProcess == ProcessBomb.Finish)
					{
						GameManager.RestartWithBombs = true;	
					}
					else
					{
						GameManager.RestartWithBombs = false;	
						BombLoad.ResetAll();
					}
					
					Win.Hide();
					
					// An ad is shown at most once per 60 seconds of real time since
					// timerstartgame. Random.Range(0,10) gives 0–9. Values 0–4 show the first
					// interstitial. Values 5–7 play a video if one is available and otherwise fall
					// back to the second interstitial. Values 8–9 show that second interstitial
					// and request the next one.
					if (Time.realtimeSinceStartup-MenuManager.timerstartgame > 60)
					{
						int ch = Random.Range(0,10);
						Debug.Log("Banner Show #"+ch);
					
						if (ch<5)
						{
							Debug.Log("CB Start");
							firstadmob(true);
							Chartboost.CBBinding.showInterstitial("Default");
						}	

						if (ch >= 8)
						{
							Debug.Log("Admob_Start");	
   							AdMobAndroid.displayInterstital();

							MenuManager.timerstartgame = Time.realtimeSinceStartup;
							
       				 		AdMobAndroid.requestInterstital(MenuManager.IDAdMob);
						}
							
						if (ch>=5 && ch < 8)
						{
							Debug.Log("AdColony");
							// always check that an ad is available before triggering one!
							if(AdColony.IsVideoAvailable(MenuManager.zoneString))
							{
								Debug.Log(" triggered playing a video ad.");
								AdColony.ShowVideoAd(MenuManager.zoneString);
							}
							else
							{ // no ad was available
								Debug.Log(AdColony.StatusForZone(MenuManager.zoneString));
							    Debug.Log(" tried to trigger playing an ad, but the video is not available yet.");
								
							    AdMobAndroid.displayInterstital();
							    AdMobAndroid.requestInterstital(MenuManager.IDAdMob);
							}
							
						}
								
					// Restarting the timer makes the next ad wait another 60 seconds, whichever
					// branch ran.
					MenuManager.timerstartgame = Time.realtimeSinceStartup;
					}
				
			}
			
			break;
			
		
			
			
		case (int)Buttons.WinMap: // back to location
			
			if (!MyButtonsBlock)
			{
			
			// The skip case may have left Time.timeScale at 0, so it is restored before the menu
			// loads.
			Time.timeScale = 1;
			
			Unlock.DelImmediately();
			
			GameManager.StartLoadingMenu(_stageToLoad: 8);
			
			}
			break;
			
			
		case (int)Buttons.WinNext: // "NEXT LEVEL"
			
			if (!MyButtonsBlock)
			{
			Time.timeScale = 1;
			
			Win.Hide();
			
			
			// A NextLevel below 16 is replayed in place and stored as "CurrentLevel". 77 together
			// with IsNewLocation unlocks by the combined index: 1 unlocks Earth, 15 unlocks the
			// Moon, and any other index is passed to UnlockLevel. Every other value returns to the
			// menu.
			if (MenuManager.NextLevel < 16)
			{
				MenuManager.NLevel = MenuManager.NextLevel;
				PlayerPrefs.SetInt("CurrentLevel", MenuManager.NLevel);
				GameManager.Restart();
			}
			else if (MenuManager.NextLevel == 77 & MenuManager.IsNewLocation)
			{
				switch ((MenuManager.EarthMoon-1)*10+MenuManager.Level)
				{
				case 1: Unlock.UnlockEarth();break;
				case 15: Unlock.UnlockMoon();break;
				default: Unlock.UnlockLevel((MenuManager.EarthMoon-1)*10+MenuManager.Level);break;
				}	

			}
			else
			{
				GameManager.StartLoadingMenu(_stageToLoad: 8);
			}
			}
			
			break;
	default:
			break;
			
		}
		
		
	}
	
	
	public static void WinSave()
	{
		// This reads NLevel and Level before they are overwritten below. The banner flag is set
		// when index 6 of that score row is still 0.
		if (MenuManager.NLevel-1 == 6 & MenuManager.Score[(MenuManager.EarthMoon-1)*10 + MenuManager.Level, MenuManager.NLevel-1] == 0)
			GameManager.BannerImpl = true;
		
		GameManager.SavePresent(GameManager._currentLocation+(MenuManager.EarthMoon-1)*10, Mathf.RoundToInt(giftVector.x), Mathf.RoundToInt(giftVector.y), Mathf.RoundToInt(giftVector.z));
			
			MenuManager.NLevel = GameManager._currentLevel;
			MenuManager.Level = GameManager._currentLocation-1;
			
			MenuManager.LoadPrefsScore((MenuManager.EarthMoon-1)*10 + MenuManager.Level);
			
			MenuManager.IsNewLocation = MenuManager.IsNewLocationM();
			
			// Only an improvement counts. For example, a stored 300 and a current 450 add 150 to
			// TotalScore and store 450, while a lower score changes nothing.
			if (MenuManager.Score[(MenuManager.EarthMoon-1)*10 + MenuManager.Level, MenuManager.NLevel-1] < MenuManager.CurrentScore)
			{
				MenuManager.TotalScore = MenuManager.TotalScore + ( MenuManager.CurrentScore - MenuManager.Score[(MenuManager.EarthMoon-1)*10 +MenuManager.Level, MenuManager.NLevel-1] );
				MenuManager.Score[(MenuManager.EarthMoon-1)*10 + MenuManager.Level, MenuManager.NLevel-1] = MenuManager.CurrentScore;
			}
			
			MenuManager.SavePrefsScore((MenuManager.EarthMoon-1)*10 + MenuManager.Level);
			
			
			// The level's coins are added to Money, and the remaining superbombs become the
			// carried total.
			MenuManager.Money = (MenuManager.Money + GameManager._currentcoins);
			MenuManager.Superbomb = BombManager.TotalSuperBombs;
			
			MenuManager.SaveVar();
			
			MenuManager.NextLevel = MenuManager.FindNextLevel();
			
			// A new location with NextLevel 77 increments ImplodeBanner. With Version set, the
			// next city is activated and saved; otherwise the full banner is flagged.
			if ( MenuManager.NextLevel == 77 & MenuManager.IsNewLocation)
			{
					GameManager.ImplodeBanner++;

			if (MenuManager.Version)
			{
				MenuManager.citiesActive[MenuManager.FindNextLocation()+(MenuManager.EarthMoon-1)*10] = true;
				MenuManager.SavePrefsCity();
			}
			else
			MenuManager.ShowFullBanner = true;
			}

			StoreManager.UpdateNumberOfMoney();

	}
	
	
	void Update()
	{
		// The reference is looked up only while unset, so later frames skip the Find.
		if (!ButtonManager.GameManager)
		GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		if (ScreenEngine.countf == 0)
		{
			assignOneTime = 0;	
		}
		
		if (processing) ButtonsGift();
		
	}
	

	/// <summary>
	/// Runs only while processing is set and _Buttons[8] is active. Each call moves every button a
	/// fraction deltaTime*5 of its remaining distance, about 8% per frame at 60 fps. Because the
	/// buttons only approach the target and never reach it exactly, the stop test on the middle
	/// button allows 0.05 of slack.
	/// </summary>
	public static void ButtonsGift()
	{
		if (processing)
			if (Prefabs._Buttons[8].active) 
			{
				if (_currentGiftState == GiftButton.opening)
				{

					// When opening, the three buttons spread 2.1 units right, centre and left of
					// the anchor, 2.5 below it, at z -1.
					Prefabs._Buttons[13].transform.position = Vector3.Lerp(Prefabs._Buttons[13].transform.position, new Vector3(GiftButtonPos.position.x+2.1f,GiftButtonPos.position.y-2.5f,-1.0f), Time.deltaTime*5);
					Prefabs._Buttons[14].transform.position = Vector3.Lerp(Prefabs._Buttons[14].transform.position, new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y-2.5f,-1.0f), Time.deltaTime*5);
					Prefabs._Buttons[15].transform.position = Vector3.Lerp(Prefabs._Buttons[15].transform.position, new Vector3(GiftButtonPos.position.x-2.1f,GiftButtonPos.position.y-2.5f,-1.0f), Time.deltaTime*5);
					if (Prefabs._Buttons[14].transform.position.y < GiftButtonPos.position.y-2.45f)
						{
							processing = false;	
						}
					
				}
				
				if (_currentGiftState == GiftButton.closing)
				{

					// When closing, all three return onto the anchor itself.
					Prefabs._Buttons[13].transform.position = Vector3.Lerp(Prefabs._Buttons[13].transform.position, new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f), Time.deltaTime*5);
					Prefabs._Buttons[14].transform.position = Vector3.Lerp(Prefabs._Buttons[14].transform.position, new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f), Time.deltaTime*5);
					Prefabs._Buttons[15].transform.position = Vector3.Lerp(Prefabs._Buttons[15].transform.position, new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f), Time.deltaTime*5);
					if (Prefabs._Buttons[14].transform.position.y > GiftButtonPos.position.y-0.05f)
						{
							processing = false;	
						}
				}
				
			}
	}
	
	
	/// <summary>
	/// Snaps the three gift buttons, found by name, straight onto the anchor and clears processing,
	/// so Update stops animating them.
	/// </summary>
	public static void CloseGift()
	{
		
			GameObject.Find("+1bombButton").transform.position = new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f);
			GameObject.Find("higherButton").transform.position = new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f);
			GameObject.Find("SkipButton").transform.position = new Vector3(GiftButtonPos.position.x,GiftButtonPos.position.y,-1.0f);
			
		processing = false;
	}
	
}
