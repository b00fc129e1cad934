/*
 * Turns touches on a game object into button presses for the game's menus, shop, ad offers and
 * level map. Each instance is set up through its ID and IDtoOPEN fields. Every frame, Update reads
 * the touch state from ButtonClass, grays the button while it is held and whites it again on
 * release or drag. On a valid release it either opens the menu numbered IDtoOPEN through
 * MenuManager or runs the action chosen by ID. A static enable flag, shared by all instances and
 * also switched by overlays and by the ad listener, gates input for every button except a fixed
 * set of overlay IDs; static helpers refresh shop counters and unlock every city.
 */
using UnityEngine;
using Chartboost;

public class Buttonclick : MonoBehaviour {
	
	//Script 
	public int IDtoOPEN;	
    /// <summary>
    /// Selects the action in Update; IDs 60-66, 18 and 19 take the overlay path that ignores
    /// enable, OFF and dragging.
    /// </summary>
    public int ID;
	/// <summary>
	/// Assigned in Start only when an object named Menu exists.
	/// </summary>
	private MenuManager MenuManager;
	private StoreList 	Stl;
	private GameObject 	GO;
	/// <summary>
	/// Static, so it holds whichever Planet any button looked up last.
	/// </summary>
	private static Planet   Pl;
	public  Volume    	Vol;
	private Win 		wn;
	private Unlock	 	unlck;
	/// <summary>
	/// Global input gate for all buttons; overlays set it false and their closing buttons set it
	/// true again.
	/// </summary>
	private static bool enable = true;
	/// <summary>
	/// Static, so only the first ID 501 press across all buttons resets the starting level.
	/// </summary>
	private static bool firststart501 = true;
	
	//Color
	static Color color_white  = new Color(1.0f,1.0f,1.0f,1.0f);
	static Color color_grey   = new Color(0.5f,0.5f,0.5f,1.0f);
	
	/// <summary>
	/// True from touch-down until the touch ends or drifts away; drives the gray and white
	/// coloring.
	/// </summary>
	private bool 		pressed;
	/// <summary>
	/// Touch position at touch-down, compared with later positions to tell a tap from a drag.
	/// </summary>
	private Vector2		_start;
	private Vector2 	Finish;
	/// <summary>
	/// Estimated frames per second, used to turn the scroll-list press delay into a frame count.
	/// </summary>
	public  float		TempTime=1;
	private Vector2		V2Now;
	/// <summary>
	/// -1 when idle; otherwise frames counted since touch-down, advanced only for buttons in a
	/// scroll list.
	/// </summary>
	private int			touccounter=-1;
	/// <summary>
	/// Skips the press state and gray highlight on touch-down.
	/// </summary>
	public 	bool		GrayOff;
	/// <summary>
	/// Accepts a hold or release however far the touch has moved from its start.
	/// </summary>
	public	bool		MoveEscape;
	/// <summary>
	/// Per-button off switch checked together with enable; the ad buttons set it after one use.
	/// </summary>
	public	bool		OFF;
	/// <summary>
	/// If the release also lands on this object, the click is ignored.
	/// </summary>
	public	GameObject	UpperLayerObj;
	/// <summary>
	/// Slot in Planet.OrderPlanet for the map's next and previous buttons, shared by all buttons.
	/// </summary>
	private static int	orderIndex;
	public bool InScroolList;
	/// <summary>
	/// Leaves the color untouched on press and release.
	/// </summary>
	public bool NoColor;
	/// <summary>
	/// Child objects recolored together with this button.
	/// </summary>
	public GameObject[] Inside;
		
    
	///////////
	// Metods//
	///////////
	
	public static void SetEnable(bool en)
	{
		enable = en;
	}
	public static bool GetEnable()
	{
		return enable;
	}
	/// <summary>
	/// Objects whose name contains Mesh are tinted through MeshCreator, others through their
	/// material color; Inside children always go through MeshCreator.
	/// </summary>
	public void SetGray()
	{ 	
		if(gameObject.name.IndexOf("Mesh")==-1)
		{
			gameObject.renderer.material.color = Color.gray;
		}
		else
		{
			MeshCreator.ColorButton(gameObject,color_grey);
		}
		if (Inside.Length>0)
		{
			for(int i=0;i<Inside.Length;i++)
			{
				MeshCreator.ColorButton(Inside[i],color_grey);
			}			
		}
		
	}
	
	
	public void SetWhite()
	{
		if(gameObject.name.IndexOf("Mesh")==-1)
		{			
			// Restores white but keeps the current alpha, so a faded button stays faded.
			gameObject.renderer.material.color = new Color(1f,1f,1f,gameObject.renderer.material.color.a);
		}
		else
		{
			MeshCreator.ColorButton(gameObject,color_white);
		}
		if (Inside.Length>0)
		{
			for(int i=0;i<Inside.Length;i++)
			{
				MeshCreator.ColorButton(Inside[i],color_white);
			}			
		}	
	}
	
	// Use this for initialization
	void Start () 
	{
		// Without an object named Menu the MenuManager field stays null.
		if(GameObject.Find("Menu"))
		{
			MenuManager =GameObject.Find("Menu").GetComponent<MenuManager>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		/////////
		//Timer//
		/////////		
		if ((InScroolList)&(touccounter > -1))touccounter++;
		//----Out of the gameframe----		
		if 	((ID == 60) ||
			 (ID == 61) ||
			 (ID == 62) ||
			 (ID == 63) ||
			 (ID == 18) ||
			 (ID == 19) ||
			 (ID == 64) ||
			 (ID == 65) ||
			 (ID == 66))
		{
			
			
			// Overlay buttons skip the enable, OFF and drag checks, so they still respond while
			// every other button is blocked.
			if (ButtonClass.ButtonDown(gameObject))
			{
				pressed = true;				
				SetGray();
			}
			// Equality binds tighter than &, so this reads pressed and not held: the finger slid
			// off the button.
			if ((pressed)&(ButtonClass.Button(gameObject))==false)
			{
				pressed = false;
				SetWhite();
			}
			if (ButtonClass.ButtonUp(gameObject))
			{
				SetWhite();
				switch (ID)
				{
				//Fire Exit-20110526
					case 60:
					  // Closes overlay 11, which IDtoOPEN 7 opens, and lets the other buttons
					  // respond again.
					  MenuManager.elements[11].SetActiveRecursively(false);
					  enable = true;
					  
					  break;
					case 61:
					  StoreManager.SponsorPay(SponsorPayActivity.showUnlock);	
					  // When MenuManager.Version is set, the overlay also closes and input
					  // returns.
					  if(MenuManager.Version)
					  {			 
						MenuManager.elements[11].SetActiveRecursively(false);				  
	  					enable = true;
					  }
					  break;
					case 63:
					  	Message.Hide();
						enable = true;
					  break;
					case 62:
					  StoreManager.StoreBuy(coins.dm_buyapp,0);
					  MenuManager.elements[11].SetActiveRecursively(false);
					  enable = true;
					  break;
					case 18:
					  Exit.Hide();					 
					  break;
					case 19:
						// Ends the Flurry session before the app quits.
						intro._FlurryAgent.onEndSession();
						Application.Quit();
					  break;
					case 64:
					  MenuManager.elements[12].SetActiveRecursively(false);
					  enable = true;
					  // Besides re-enabling buttons, lets ButtonBuy accept input again.
					  ButtonBuy._enabled = true;
					  break;
					case 65:
					  Rate.Hide();
					  enable = true;
					  break;
					case 66:
					  Application.OpenURL("http://bit.ly/321boomlink");					  
					  Rate.Hide();
					  enable = true;
					  break;
					
			 
				}				
			}
		}
		//----In the gameframe----
		else
		{
			/////////////////////
			//Condition to exit//
			/////////////////////

			if (pressed==true)
			{
				// For the cancel test below, & binds tighter than ||, so moving more than 1 unit
				// (squared) from the start cancels even when enable is false or OFF is set.
				// Example: a move from (0,0) to (0.8,0.8) gives 1.28 > 1 and cancels.
				V2Now = ButtonClass.Koord();
				
				//Button check
				if ((ButtonClass.Button(gameObject)==false)&enable&(!OFF)||(((_start - V2Now).sqrMagnitude)>1f))
				{
					pressed = false;
					if (!NoColor)
						SetWhite();
				}					
			}
			
			/////////////////
			//Condition Down//
			/////////////////
			if (ButtonClass.ButtonDown(gameObject)&enable&(!OFF))
			{
					// The start point is stored even for GrayOff buttons, because the release test
					// compares against it.
					_start = ButtonClass.Koord();
					if(!GrayOff)
					{
						pressed = true;					
						// Starts the scroll-list delay count.
						touccounter = 0;
					}
			}		
			/////////////////////
			//Day Pressed button//
			/////////////////////
			
			if ((ButtonClass.Button(gameObject))&(enable)&(!OFF))
			{
				V2Now = ButtonClass.Koord();	
				if(!GrayOff)
				{	
					// Holding counts only within about 0.71 units of the start (squared distance
					// below 0.5), unless MoveEscape is set.
					if (((_start - V2Now).sqrMagnitude)<0.5f||(MoveEscape))
					{
							//Timer
							if (InScroolList)
							{	
								if (Time.timeScale>0)
								{	
									// Frames per second from the last frame time: 1/0.0167 gives
									// about 60. While time is paused, a fixed 20 is used instead.
									TempTime = 1/Time.deltaTime;
								}	
								else
								{
									TempTime = 20;
								}
							}
							// In a scroll list the gray waits about 0.0552 seconds, so a quick
							// swipe scrolls without highlighting. At 60 fps the threshold is 3.31,
							// so the counter must reach 4. Other buttons gray at once, and the
							// counter is parked at -1 afterwards.
							if (((touccounter > (0.0552f*TempTime))||(!InScroolList)))
							{
								pressed = true;	
								touccounter =-1;				
								if (!NoColor)
									SetGray();							
							}						
					}
				}
			}
			/////////////////
			//Condition Up //
			/////////////////
			if ((ButtonClass.ButtonUp(gameObject))&enable&(!OFF))
			{
				// Swallows the click when the release also hits the covering object; return ends
				// this Update.
				if (UpperLayerObj)
				{
					if (ButtonClass.ButtonUp(UpperLayerObj))
					{
						return;
					}
				}
				Finish = ButtonClass.Koord();
				// A release counts as a click only within the same 0.5 squared-distance limit as
				// holding, or with MoveEscape.
				if (((_start - Finish).sqrMagnitude<0.5f)||(MoveEscape))
				{
					if (!NoColor)
						SetWhite();					
					
					if(IDtoOPEN>0)
					{
						// Records which world the chosen planet menu belongs to; later
						// ActiveMenu(5+EarthMoon) opens menu 6 or 7 from it.
						if (IDtoOPEN==(int)MenuManager.Ins.Planet)MenuManager.EarthMoon		= 1;
						if (IDtoOPEN==(int)MenuManager.Ins.Planet2)MenuManager.EarthMoon		= 2;
						// Without MenuManager.Version, menu 7 is replaced by overlay 11, and all
						// normal buttons stay blocked until an overlay button such as ID 60 closes
						// it.
						if ((IDtoOPEN==7)&(!MenuManager.Version))
						{
							MenuManager.elements[11].SetActiveRecursively(true);					
							enable = false;
						}
						else
						{
							MenuManager.ActiveMenu(IDtoOPEN);
						}
						//Start New level
						if (IDtoOPEN==3)
						{
							// Starting a new level re-arms the button on Prefabs._Lines[2]: it
							// hides the renderer of that button's first Inside child and clears
							// OFF on both.
							MenuManager.SetIsmenuScene(true);
							Buttonclick Boom = Prefabs._Lines[2].GetComponent<Buttonclick>();
							if (Boom)
							{
								Boom.Inside[0].renderer.enabled = false;
								Boom.Inside[0].GetComponent<Buttonclick>().OFF = false;
								Boom.OFF = false;
								Boom.SetWhite();
							}		
						}
					}					
						/////////
						//Other//
						/////////
						
					if (IDtoOPEN == 0) 
					{
						switch (ID)
						{
						
							///////////
							//Setting//
							///////////
							//-----vol less------
						    case 71:
							  // Finds the Volume by the parent's name and lowers it; ID 72 does
							  // the same to raise it.
							  Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>();
							  Vol.Less();
						      break;
							//-----vol more------
							case 72:
							  Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>();
							  Vol.More();
						      break;
							///////////////
							//Other Games//
							///////////////
							//Game1
							case 55:				
								if (MenuManager.Amazon)
								{
									Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D/dp/B005K0TRT0");					
								}
								else
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.bratalin.dm3dandroid2");
								}
								break;
							//Game2
							case 54:							
								if (MenuManager.Amazon)
								{
									Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D-Holidays/dp/B007IW45GS");					
								}
								else
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.bratalin.dm3dholidays");
								}
								break;
							//Game 3
							case 56:
								if (MenuManager.Amazon)
								{
									Application.OpenURL("http://www.amazon.com/TalviRia-Implode-3D/dp/B009UVY9HK");					
								}
								else
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.bratalin.dm3dholidays");
								}
								break;
							//CommingSoon Package
							case 51:
								if (MenuManager.Amazon)
								{
									Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D/dp/B005K0TRT0");					
								}
								else
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.bratalin.dm3dholidays");
								}
								// Also calls Exit.Del, which ID 52 does on its own.
								Exit.Del();	
								break;
							//More					
							case 52:
								Exit.Del();	
								break;
							
							/////////////
							//Different//
							/////////////
						
							//-----More games-----
							case 40:
								ButtonManager.Pressed((int)Buttons.restart);
								break;
							//-----Exit_button-----
							case 41:
								ButtonManager.Pressed((int)Buttons.WinMap);
								PlayHavenControl.CallPlace(5);	
								break;
							//-----Other games-----
							case 42:
								PlayHavenControl.CallPlace(1);					
								// A banner count above 1 is reset to 0, and the win-next press is
								// skipped for this click.
								if (GameManager.ImplodeBanner>1)
								{
									GameManager.ImplodeBanner=0;
								}
								else
								{
									ButtonManager.Pressed((int)Buttons.WinNext);
								}
								break;
							//-----back from othergame-----
							case 43:
								ButtonManager.Pressed((int)Buttons.LevelShop);
								break;
							/////////
							//Other//
							/////////
						
							//-----NextShop-----
							case 31:
							  Stl = GameObject.Find("ListShop").GetComponent<StoreList>();
							  Stl.Next();
						      break;
							///////
							//Fxa//
							///////
							//----Flash_after_crash-----
							case 84:
							  MenuManager._currentFadeFlash = FadeFlash.IN;
							  break;
							///////////
							//MenuMap//
							///////////
							//----Go_to_the_map----
							case 81: 
							  // The Planet sits on the grandparent of this button.
							  Pl = gameObject.transform.parent.parent.GetComponent<Planet>();
							  Pl.DelBlock();
							  break;
							//-----select levels recommended-----
							case 111:
							  // Menu 6 for world 1, menu 7 for world 2.
							  MenuManager.ActiveMenu(5+MenuManager.EarthMoon);
							  break;
							//-----select-levels choice-----
							case 112:
							  MenuManager.ActiveMenu(9);
							  break;
							//-----return-----
							
							case 113:
							  // A NextLevel of 15 or below opens level choice menu 9 at that
							  // level. A value of 77 with IsNewLocation unlocks a location and
							  // opens menu 12. Any other value returns to the world's level menu.
							  if (MenuManager.NextLevel>15)
							  {
								  if((MenuManager.NextLevel==77)&(MenuManager.IsNewLocation))
								  {							    								  
								    // Flat location index: EarthMoon 1, Level 1 gives 1 and
								    // unlocks Earth. EarthMoon 2, Level 5 gives 15 and unlocks the
								    // Moon. EarthMoon 2, Level 3 gives 13 and unlocks that level.
								    switch((MenuManager.EarthMoon-1)*10+MenuManager.Level)
								   {
								      case 1:
								        Unlock.UnlockEarth();
								      break;
								      case 15:
								        Unlock.UnlockMoon();
								      break;
								      default:
								        Unlock.UnlockLevel((MenuManager.EarthMoon-1)*10+MenuManager.Level);
								      break;
								   }
								    MenuManager.ActiveMenu(12);
								  }
								  else
								  {
									MenuManager.ActiveMenu(5+MenuManager.EarthMoon);
								  }
							  }
							  else
							  {
								  MenuManager.ActiveMenu(9);
								  MenuManager.NLevel = MenuManager.NextLevel;
							  }
							  break;
							//-----select-levels choice-----
							case 114:
							  MenuManager.ActiveMenu(3);
							  break;
							//-----Return to small menu-----
							case 121:
							  MenuManager.ActiveMenu(5+MenuManager.EarthMoon);
							  break;
							///////////
							//MESSAGE//
							///////////
							//Cancel
							case 15:
							  Message.Hide();
							
							  // Closing the message also turns the sale state off.
							  ButtonBuy.SaleTime(false);
							  break;
							case 16:							  
							  break;
							//Active Exit
							case 17:
							  // Toggles the exit dialog: state 0 shows it, and any other state
							  // hides it.
							  if (Exit.state==0)
							  {
								Exit.Show();					  
							  }
							  else				  
							  {
								Exit.Hide();
							  }
							  break;
							/////////
							//LOSE_//
							/////////
							case 21:
							  break;
							//Buy BOMB
							case 22:							 
							  // Buys item 1, then refreshes the counters without resetting the
							  // store buttons; IDs 23 and 24 buy items 2 and 3 the same way.
							  ButtonBuy.Buy(null,1);
							  ButtonShopHide(false);
							  Message.UpdateMoneyBanner();
							  break;
							//Buy LiFe
							case 23:
							  ButtonBuy.Buy(null,2);
							  ButtonShopHide(false);
							  Message.UpdateMoneyBanner();
							  break;
							//Buy Money
							case 24:
							  ButtonBuy.Buy(null,3);
							  ButtonShopHide(false);
							  Message.UpdateMoneyBanner();
							  break;
							/////////
							//WIN_//
							/////////
							//Buy BOMB
							case 231:
							  // Same purchases as IDs 22 and 23, but without updating the money
							  // banner.
							  ButtonBuy.Buy(null,1);
							  ButtonShopHide(false);
							  break;
							//Buy Life
							case 232:
							  ButtonBuy.Buy(null,2);
							  ButtonShopHide(false);
							  break;
							//NoThanks
							case 207://out of win,gameover
							  // Refreshes the counters and also resets the store buttons.
							  ButtonShopHide(true);
							  break;
							//Yes_Money
							case 233:
							// Runs only while Win.firstpress is true. Any ad started here clears
							// it and sets OFF, so the button works once until firstpress is set
							// again.
							if (Win.firstpress)
							{
							
								Debug.Log("1_press");
							  if (Application.internetReachability == NetworkReachability.NotReachable)
								{BannerControl.NoConnect();}
							  else
							  {
							   // Prefers an AdColony video. Otherwise it arms the AdMob fallback
							   // and the 20-coin reward, which CBEventListener pays when the
							   // Chartboost interstitial closes or is dismissed, or when it fails
							   // to load while the fallback is armed.
							   if (AdColony.IsVideoAvailable( MenuManager.zoneString ))
								{	
									BannerControl.NoAdPlh(true);
									StoreManager.VungleFlag=true;
									AdColony.ShowVideoAd( MenuManager.zoneString );	
									Win.firstpress = false;
									OFF = true;
									SetGray();
								}
								else
								{
									
									ButtonManager.firstadmob(true);
									CBEventListener.GiveMoney=true;	
									Win.firstpress = false;
									OFF = true;
									SetGray();
									
									//showInterstitial
									CBBinding.showInterstitial("Default");
									
								}
							  }
							  
							
							}
							  break;
							//YesMoney2
							case 236:
							
							  // Marks both this button and Inside[0] OFF. The 75%-alpha black
							  // overlay goes on Inside[0] when this renderer is visible, or on
							  // this object when it is not.
							  if (renderer.enabled)
							  {
							    Inside[0].renderer.material.color = new Color(0,0,0,0.75f);							  
							    Inside[0].renderer.enabled = true;
							    Inside[0].GetComponent<Buttonclick>().OFF = true;
								OFF = true;
							    SetGray();
							  }
							  else
							  {
								 renderer.enabled = true;
							     gameObject.renderer.material.color = new Color(0,0,0,0.75f);							  
							    OFF = true;
							    Buttonclick but = Inside[0].GetComponent<Buttonclick>();
							    if (but)
							    {
							      but.OFF = true;
							      but.SetGray();							
							    }	
							  }

							  //----------------
							  if (Application.internetReachability == NetworkReachability.NotReachable)
							  {	
								BannerControl.NoConnect();
							  }
							  else
							  {
							    // Same ad choice as ID 233, but without the firstpress gate, so
							    // only OFF stops repeat presses.
							    if (AdColony.IsVideoAvailable( MenuManager.zoneString ))
								{	
									
									StoreManager.VungleFlag=true;
									AdColony.ShowVideoAd( MenuManager.zoneString );	
									
									
								}
								else
								{
									ButtonManager.firstadmob(true);
									CBEventListener.GiveMoney=true;	
									Chartboost.CBBinding.showInterstitial("Default");
								}
							  }
							  break;
							//PH
							case 234:
							  
							  // The connection is checked before firstpress, so an offline press
							  // leaves the button usable.
							  if (Application.internetReachability == NetworkReachability.NotReachable)
							  {
								BannerControl.NoConnect();
							  }
							  else
							  {
								  if (Win.firstpress)
							  {
								  PlayHavenControl.CallPlace(4);
								  Win.firstpress = false;
								  OFF = true;
								  SetGray();
							  }
							  }
							  break;
							
							/////////
							//Start//
							/////////		
							//Start game from 0
							case 501:
							  // MenuManager component on this button's root object, used for the
							  // preview and the fade.
							  MenuManager ms = gameObject.transform.root.gameObject.GetComponent<MenuManager>();
							  // The first start sets world 1, level 6 and slot 1, and prepares the
							  // level preview texture.
							  if (firststart501)
							  {
								  MenuManager.NLevel = 1;	
								  MenuManager.EarthMoon = 1;
								  MenuManager.Level = 6;									  
								  firststart501 = false;
								  ms.Sl1.PrepareTexturePreview();
							  }
							  // With MenuManager.firststartm set, plays the fade-in on the root
							  // menu; otherwise opens menu 8 directly.
							  if(MenuManager.firststartm)
							  {								  
								ms._currentFadeFlash = FadeFlash.IN;
							  }
							  else
							  {
								 MenuManager.ActiveMenu(8);
							  }
						      break;
							///////////////
							//Setting Map//
							///////////////
							//-----LevelNext-----
							case 82:
							  // orderIndex walks 0..16 over Planet.OrderPlanet and skips 9. Slots
							  // 0-8 are world 1 and slots 10-16 are world 2. For example, 8 steps
							  // to 10, and 16 wraps to 0.
							  orderIndex++;
							  if (orderIndex>16) 
							  {
								  orderIndex=0;
							  }
							  if (orderIndex==9)orderIndex=10;
							  if (orderIndex<9) 
							  {
							    MenuManager.Level = Planet.OrderPlanet[orderIndex];
							    MenuManager.EarthMoon = 1;
							  }
							  else 
							  {
							    MenuManager.Level = Planet.OrderPlanet[orderIndex];
							    MenuManager.EarthMoon = 2;
							  }
							  // Each map step resets to the first level slot.
							  MenuManager.NLevel = 1;
							  // The name table is indexed as Level plus 10 for world 2, so
							  // EarthMoon 2 with Level 4 reads NamesL[14].
							  MeshCreator.SetMesh(Planet.NamesL[MenuManager.Level+(MenuManager.EarthMoon-1)*10],Select_level._NameLevel,MeshCreator.Types.textmedium,Select_level._NameLevel.renderer.material);
							  gameObject.transform.parent.GetComponent<Select_level>().SetActiveNumber(MenuManager.NLevel);
							  gameObject.transform.parent.GetComponent<Select_level>().SetCompleteLevel();
							  break;
							//-----LevelPrevious-----
							case 83:
							  // Steps back, jumping from 10 to 8 over slot 9 and wrapping from -1
							  // to 16.
							  orderIndex--;
							  if (orderIndex==9)orderIndex=8;
							  if (orderIndex<0) 
							  {
								  orderIndex=16;
							  }
							  if (orderIndex<9) 
							  {
							    MenuManager.Level = Planet.OrderPlanet[orderIndex];
							    MenuManager.EarthMoon = 1;
							  }
							  else 
							  {
							    MenuManager.Level = Planet.OrderPlanet[orderIndex];
							    MenuManager.EarthMoon = 2;
							  }
							  MenuManager.NLevel = 1;
							  MeshCreator.SetMesh(Planet.NamesL[MenuManager.Level+(MenuManager.EarthMoon-1)*10],Select_level._NameLevel,MeshCreator.Types.textmedium,Select_level._NameLevel.renderer.material);
							  gameObject.transform.parent.GetComponent<Select_level>().SetActiveNumber(MenuManager.NLevel);
							  gameObject.transform.parent.GetComponent<Select_level>().SetCompleteLevel();
							  break;
							////////////////
							//Setting Shop//	
							////////////////
							//-----Unlock_all-----
							case 201:
							  StoreManager.StoreBuy(coins.dm_unlockLocations,0);
							  break;
							//-----Phone Part-----
							//-----Vibro Off-----
							case 10:
							  // ID 10 passes true and ID 11 passes false to OnOffVibra.
							  Vibration.OnOffVibra(true);
							  break;
							
							//-----Vibro On-----
							case 11:
							  Vibration.OnOffVibra(false);
							  break;							
						
						}						
					}
				}
			}
		}
	}
	
	/////////////////////////
	//Change Sub Metod     //
	/////////////////////////
	//-----Shop Setting-----
	
	//-----Hide Button Shop-----
    static public void ButtonShopHide(bool ShowStore)
    {
	  // Saves first, then copies money and the remaining super bombs into Digits; for example, 5
	  // bought minus 2 used shows 3.
	  MenuManager.SaveVar();
	  Digits.moneyint = MenuManager.Money;		
	  BombManager.TotalSuperBombs = (MenuManager.Superbomb-GameManager.usedsuperbomb);
	  Digits.leftint = BombManager.TotalSuperBombs;
	  Digits.Show();		
	  // Only the no-thanks path resets the store buttons: it hides the fade on _Buttons[5], clears
	  // the ID of _Buttons[6], and moves 7 and 8 to fixed spots.
	  if(ShowStore)
	  {
		Prefabs._Buttons[5].GetComponent<Fade>().Hide();
	    Prefabs._Buttons[6].GetComponent<Button>().ButtonID = 0;
	    Prefabs._Buttons[7].transform.position = new Vector3(0,0,0);
	    Prefabs._Buttons[8].transform.position = new Vector3(-1.638109f,3.509604f,0.5073027f);
	  }
    }
	
	
	//-----Unlock All Locations-----
	static public void UnlockAllLocations()
	{
	    // Picks planet prefab 0 or 1 for the current world, clears its block, marks every city
	    // unlocked, and then calls SetCity for the world.
	    Pl = Prefabs._Buttons[MenuManager.EarthMoon-1].GetComponent<Planet>();			
	    Pl.DelBlock();
		UnlockIN();		
	    Pl.SetCity(MenuManager.EarthMoon);
	}
		public static void UnlockIN()
		{
			// Records an in-app purchase, sets every entry of citiesActive to true, and saves
			// them.
			MenuManager.wasAnyInAppPurch = true;
			for (int i =0; i<MenuManager.citiesActive.Length;i++)
			{
				MenuManager.citiesActive[i] = true;
			}
			MenuManager.SavePrefsCity();
		}
}
