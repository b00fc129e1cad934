/*
 * Runs one-time startup for the menu scene. Start links the parent's MenuManager and opens a
 * Flurry analytics session. Update then waits out a short timer before it reads plist data, places
 * the first city on both planets and loads the level scene if MenuManager asks for it. It then
 * opens the main menu and offers the daily bonus. The timer value 777 marks startup as finished,
 * so Update does nothing afterwards.
 */
using UnityEngine;
using System;
using System.Text;

public class intro: MonoBehaviour
{
	
	public MenuManager _MenuManager;
	public Planet pl;
	public static FlurryAgent _FlurryAgent;
	
	static bool EveryDayBonusFlag;
	static DateTime runDate, lastRunDate;
	public static float rt1,rt2;
	
	public float timer=0.1f;
	
	void Start ()
   	{
		_MenuManager = gameObject.transform.parent.GetComponent<MenuManager>();
	
		_FlurryAgent = new FlurryAgent();
		_FlurryAgent.onStartSession("YOUR_FLURRY_API_KEY");
		_FlurryAgent.logEvent("Application - DM2D (android) is opened with Activity on Manifest");
		_FlurryAgent.onPageView();
	}
	public GameObject[] ButtonsFirstPage;
	
	public static void  TimerEveryDayBonus()
	{
		rt1 = Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Checks the daily bonus against the date saved under FS. If that date was yesterday, Days is
	/// 1 and the streak in FSK grows. A longer gap resets the streak to 0 but still grants the
	/// bonus. On the same day Days is 0, so there is no bonus.
	/// </summary>
	public static bool GiveEveryDay()
	{
		EveryDayBonusFlag=false;
		
		runDate = DateTime.Now; 	
		if (PlayerPrefs.HasKey("FS")) 
		{
		lastRunDate = Convert.ToDateTime(PlayerPrefs.GetString("FS")); 
	
			if ((runDate - lastRunDate).Days == 1)
			{
				EveryDayBonusFlag = true;
				Message.Days = PlayerPrefs.GetInt("FSK")+1;
				PlayerPrefs.SetInt("FSK", Message.Days);
			}
			
			if ((runDate - lastRunDate).Days > 1)
			{
				EveryDayBonusFlag=true;
				PlayerPrefs.SetInt("FSK", 0);
			}
		}
		else //первый запуск программы засчитывается как выпавшая награда
		{
				EveryDayBonusFlag=true;
		}
		
		PlayerPrefs.SetString("FS", runDate.ToShortDateString());
		return EveryDayBonusFlag;
	}
	
	void Update ()
   	{
	
		if (timer !=777)
    	{
			if (timer >=0.0f)
			{
				timer = timer-Time.deltaTime;
			}
			
			if (timer < 0.0f)
			{
				TimerEveryDayBonus();
				if (PlayerPrefs.HasKey("VS"))
				{
					MenuManager.Version = true;
					MenuManager._AdAlways = false;
				}
				
				//читаем параметры из плистов
				for (int i=2; i<Prefabs.PlistFile.Length; i++) 
				{
					ReadImages.PrepareXML(Prefabs.PlistFile[i], i);
				}
							
				pl = MenuManager.elements[(int)MenuManager.Ins.Planet].GetComponent<Planet>();
				pl.FirstSetCity(1);
				
				pl = MenuManager.elements[(int)MenuManager.Ins.Planet2].GetComponent<Planet>();
				pl.FirstSetCity(2);

				if (MenuManager.MustLoading)
				{
					OptimizationLoading.LoadLevelScene();
				}
				MenuManager.ActiveMenu((int)MenuManager.Ins.MainMenu);
				if (GiveEveryDay()) Message.Show(1);
				timer = 777;
			}
			
		}
	}
}
