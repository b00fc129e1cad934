/*
 * Runs the menu scene. It keeps static tables of registered menu pages and cities, scores per
 * location and level, and the player's coins and superbombs, and stores them in PlayerPrefs. Awake
 * sets _this and copies inspector settings into statics. Start loads scores, takes the two planet
 * components from elements and calls Restart, which loads coins and shows either FuturePageMenu or
 * page 0. ActiveMenu starts a page change: Update enables ExtCamera on the next frame, activates
 * the target page behind FadePlane on the frame after, then counts Mytimer down to fade the plane
 * and calls ActiveMenuFinish. OpenLevelScene hands control to the scene's GameManager.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class MenuManager : MonoBehaviour
{

    /// <summary>
    /// Set to true in Awake when Paid is checked, and never reset here; Start runs the city-unlock
    /// checks only when it is true.
    /// </summary>
    public static bool Version = false;
    /// <summary>
    /// Page objects indexed by page ID, filled through AddElement. Restart and ActivePage
    /// deactivate every non-null entry before showing one. Index 11 is the full-screen banner page,
    /// and index 12 is a panel that Escape closes on page 3.
    /// </summary>
    public static GameObject[] elements = new GameObject[20];
    public enum MeshNum { Digits = 1, Beam = 3, IconList = 4 }
    /// <summary>
    /// Values are indices into elements, so MainMenu is page 1 and the two planet pages are 6 and
    /// 7.
    /// </summary>
    public enum Ins { MainMenu = 1, Planet = 6, Planet2 = 7 }
    public static DefineID[] elementsMesh = new DefineID[20];
    public static GameObject[] cities = new GameObject[20];
    /// <summary>
    /// City unlock flags. SavePrefsCity and LoadPrefsCity store them under "EnableCity".
    /// </summary>
    public static bool[] citiesActive = new bool[20];
    /// <summary>
    /// Row is the location index ((EarthMoon - 1) * 10 + Level) and column is level number minus
    /// one. FindNextLevel, IsNewLocationM and the unlock checks all treat a zero entry as a level
    /// still to be played.
    /// </summary>
    public static int[,] Score = new int[20, 20];
    /// <summary>
    /// Countdown for the page fade. The value 777 is an idle marker: ActiveMenuFinish sets it, and
    /// Update skips the countdown while it holds.
    /// </summary>
    public static float Mytimer = 0;
    public static int recdepth = 0;
    public GameObject GameSelectMode;
    public static float TimeFade = 0.5f;
    public static bool ActiveTrans = false;
    int IDtoOpen;
    public static float SpeedFadeLoading;
    public FadeFlash _currentFadeFlash = FadeFlash.STOP;

    public static int OldID;
    /// <summary>
    /// Target page of the current transition. Update's Escape handling also uses it as the page now
    /// on screen.
    /// </summary>
    public static int NextID;

    bool firststart = true;
    public Select_level Sl1;


    /// <summary>
    /// Replaced in Start by the Planet components on pages 6 and 7.
    /// </summary>
    private static Planet pl6 = new Planet();
    private static Planet pl7 = new Planet();
    static float fadeAlpha;
    public static MenuManager _this;
    /// <summary>
    /// When greater than zero, Restart jumps straight to this page instead of page 0.
    /// </summary>
    public static int FuturePageMenu;
    public static float SpeedDevice;
    public float TimerFlashOpeningLevel;
    public static System.Collections.ArrayList MeshName = new System.Collections.ArrayList();
    public static bool MustLoading = true;
    public static bool ShowFullBanner = false;
    public static float timerfromrestore = 0.0f;
    public static string tempstring3;
    public static Color c = new Color(1.0f, 1.0f, 1.0f, 0.5f);
    public static bool firststartm = false;
    public static float timerstartgame;

    public static bool IsNewLocation;
    public static int EarthMoon;
    public static int Level;
    public static int NLevel;
    public static int TotalScore;
    public static int NextLevel;
    public static int CurrentScore;
    public static int MusicLevel;
    public static int SoundLevel;
    public static int Money;
    public static int Superbomb;

    //FOR AMAZON
    public bool _Amazon;
    /// <summary>
    /// Reads through _this, so it is only valid after Awake has run.
    /// </summary>
    public static bool Amazon { get { return _this._Amazon; } }
    public static bool FadeActive;
    public Camera ExtCamera;
    public Buttonclick RenameButton1;

    /// <summary>
    /// Update uses this flag to choose between menu navigation and forwarding Escape as a back
    /// button press.
    /// </summary>
    public static bool IsMenuScene()
    {

        return _IsMenuScene;
    }


    public static void SetIsmenuScene(bool val)
    {
        Debug.Log("Set ismenuscene " + val.ToString());
        _IsMenuScene = val;
    }

    private static bool _IsMenuScene = false;


    /// <summary>
    /// Encodes the input as ASCII, so any non-ASCII character becomes '?' before hashing. Each of
    /// the 16 hash bytes becomes two uppercase hex digits, so the result is always 32 characters; a
    /// byte 0x0A becomes "0A".
    /// </summary>
    public static string CalculateMD5Hash(string input)
    {
        // создание объекта MD5
        MD5 md5 = MD5.Create();

        //  преобразуем строку в массив байтов
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);

        // Вычисление хеша
        byte[] hash = md5.ComputeHash(inputBytes);



        // создаем новый Stringbuilder (Изменяемую строку)
        StringBuilder sb = new StringBuilder();

        // Преобразуем каждый байт хеша в шестнадцатеричную строку
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }

        //возвращаем хешированную строку
        return sb.ToString();
    }

    /// <summary>
    /// Registered as the AdColony availability callback in Start, and only logs.
    /// </summary>
    public static void OnAdAvailabilityChange(bool availability, string zoneId)
    {
        //здесь обрабатываем событие когда изменилась доступность видеорекламы 
        if (availability && zoneId == zoneString)
        {
            Debug.Log("AdCol READY!!");
        }
        else
        {
            Debug.Log("AdCol READY!!");
        }
    }

    /// <summary>
    /// Registered as the AdColony video-finished callback. It grants 40 coins only while
    /// StoreManager.VungleFlag is set, and clears the flag so each set flag pays out once.
    /// BannerControl.TimerFreecoins records when the reward was given.
    /// </summary>
    public static void OnVideoFinished(bool ad_was_shown)
    {
        Debug.Log("On Video Finished");
        
        if (StoreManager.VungleFlag)
        {
            Money += 40;
            BannerControl.TimerFreecoins = Time.realtimeSinceStartup;
            StoreManager.UpdateNumberOfMoney();
            StoreManager.VungleFlag = false;
        }
    }

    public void didFailToLoadInterstitial(string location, Chartboost.CBManager.CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    public void didCloseInterstitial(string location)
    {
    }

    /// <summary>
    /// While an interstitial is on screen, this blocks screen input and zoom through ScreenEngine,
    /// and passes false to ButtonManager.BlockedButtons.
    /// </summary>
    public void didDisplayInterstitial(string location)
    {
        Debug.Log("Chartboost display");
        ScreenEngine.Block = true;
        ScreenEngine.BlockZoom = true;
        ButtonManager.BlockedButtons(false);
    }



    /// <summary>
    /// The static copies of the inspector fields below, set in Awake so static code can read them.
    /// </summary>
    public static int _extraM;
    public static bool _enableIaB;
    public static bool _AdAlways = false;
    public bool Paid;
    public bool AdAlways;
    public bool enableIaB;
    public int extraM;

    public static float t1, t2, t3, t4;
    /// <summary>
    /// Two-frame handshake set up by ActiveMenu and consumed in Update. TriggerFadePlane enables
    /// the camera, and on the next frame TriggerFadeUpdate swaps in the new page behind FadePlane.
    /// </summary>
    public static bool TriggerFadePlane, TriggerFadeUpdate;
    public static GameObject FadePlane;


    /// <summary>
    /// Like Amazon, this needs _this, which Awake assigns.
    /// </summary>
    public static string[] _PlayHavPlace { get { return _this.PlayHavPlace; } }
    public string[] PlayHavPlace;
    public static bool SPUbool = false;


    public static bool wasAnyInAppPurch;


    public static string zoneString = "YOUR_ADCOLONY_ZONE_ID";
    public static string IDstr = "YOUR_ADCOLONY_APP_ID";
    public static string IDAdMob = "YOUR_ADMOB_AD_UNIT_ID";

    private int countstart = 0;

    public static float timerVungle1 = 0.0f;

    // Use this for initialization
    void Awake()
    {
        // Time.realtimeSinceStartup is recorded as the moment the menu came up.
        timerstartgame = Time.realtimeSinceStartup;
        AdMobAndroid.requestInterstital(IDAdMob);

        // Update and ActiveMenuFinish use FadePlane, so it must be set before any page transition
        // starts.
        FadePlane = Prefabs._FlashPlanes[0];
        SetIsmenuScene(true);


        _this = this;
        // Paid can only turn Version on. A later Awake with Paid unchecked leaves it true.
        if (Paid) Version = true;
        _enableIaB = enableIaB;
        _extraM = extraM;
        _AdAlways = AdAlways;
        Time.timeScale = 1.0f;
        SpeedDevice = Time.deltaTime;
        SpeedFadeLoading = 0.8f;

        // Only the presence of the "SPU" key matters; its value is not read.
        if (PlayerPrefs.HasKey("SPU")) SPUbool = true;


    }


    void Start()
    {
        Debug.Log("APPdeal_start");
        StatsSDK.init(IDAdMob, "YOUR_APP_ID", "YOUR_APP_SIGNATURE");
        AdColony.Configure("1.0", IDstr, zoneString);
        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
        AdColony.OnVideoFinished = OnVideoFinished;
        
        // Row 6 is loaded first so the check below can tell whether its first level has a score. A
        // nonzero Score[6, 0] clears firststartm; zero sets it.
        LoadPrefsScore(6);

        
        if (Score[6, 0] != 0)
        {
            firststartm = false;
        }
        else
        {
            firststartm = true;            
        }

        // Pages 6 and 7 must already be registered through AddElement, or these lookups fail.
        pl6 = elements[(int)Ins.Planet].GetComponent<Planet>();
        pl7 = elements[(int)Ins.Planet2].GetComponent<Planet>();
        _this._currentFadeFlash = FadeFlash.STOP;
        Restart();
        
        
        if (Version)
        {
            LoadPrefsScore(6);
            LoadPrefsScore(8);
            LoadPrefsCity();

            // City 5 is unlocked once all 15 levels in score row 6 are nonzero, and city 4 once
            // all 15 in row 8 are. Each unlock saves the flags at once.
            bool checkCity = true;
            for (int i = 0; i < 15; i++)
                if (Score[6, i] == 0) checkCity = false;

            if (checkCity)
            {
                citiesActive[5] = true;
                SavePrefsCity();
            }

            checkCity = true;
            for (int i = 0; i < 15; i++)
                if (Score[8, i] == 0) checkCity = false;

            if (checkCity)
            {
                citiesActive[4] = true;
                SavePrefsCity();
            }
        }

        // "startcount" counts launches. The rating prompt appears on the 2nd launch and on every
        // multiple of 5 above 2, so launches 1 to 10 show it at 2, 5 and 10.
        countstart=PlayerPrefs.GetInt("startcount");
        countstart++;
        if (countstart == 2)
        {
            Rate.Show();
        }


        if ((countstart % 5) == 0 && countstart>2)
        {
            Rate.Show();
        }

        Debug.Log("start = " + countstart.ToString());
        PlayerPrefs.SetInt("startcount", countstart);         
    }

    public void OnApplicationQuit()
    {
        SaveVar();
    }

    /// <summary>
    /// Saves the chosen level and the 1-based location, then disables buttons. When a
    /// "GameManagers" object exists, it hides the whole menu, activates that tree and starts its
    /// GameManager with this menu object. Buttons are re-enabled only in that case.
    /// </summary>
    public static void OpenLevelScene() 
    {
        Debug.Log("111_dd");
        SetIsmenuScene(false);
        
        PlayerPrefs.SetInt("CurrentLevel", NLevel);
        PlayerPrefs.SetInt("CurrentLocation", Level + 1);
        SaveVar();
       
        Buttonclick.SetEnable(false);

        if (GameObject.Find("GameManagers"))
        {
            DestroyAllMenu();

            GameObject temp_object = GameObject.Find("GameManagers");

            temp_object.SetActiveRecursively(true);
            temp_object = GameObject.Find("GameManager");

            temp_object.active = true;
            temp_object.GetComponent<GameManager>().GetMenuGameObject(_this.gameObject);
            temp_object.GetComponent<GameManager>().StartGM();
            temp_object.GetComponent<GameManager>().TimerFlashOpeningMenu = 0.1f;
            
            Buttonclick.SetEnable(true);
        }

        
        
    }

    /// <summary>
    /// Update calls this every frame while _currentFadeFlash is IN. Setting it to STOP first makes
    /// the level open only once.
    /// </summary>
    public static void FadeINLoading()
    {
        _this._currentFadeFlash = FadeFlash.STOP;
        BannerControl.BannerUpHide(true);
        GameManager.t1 = Time.realtimeSinceStartup;
        OpenLevelScene();
    }

    public static void FadeOUTLoading()
    {
        _this._currentFadeFlash = FadeFlash.STOP;
    }

    public static void DestroyAllMenu()
    {
        _this.gameObject.SetActiveRecursively(false);
        _this.gameObject.active = false;
    }

    /// <summary>
    /// In the "Editor" scene, EarthMoon is reloaded from PlayerPrefs and the order table is used as
    /// is. Otherwise each EarthMoon step moves the lookup by 10 entries and subtracts them again.
    /// For example, with EarthMoon 2 and Old 3 it returns OrderLevel[13] - 10.
    /// </summary>
    public static int NewOrder(int Old)
    {
        if (Application.loadedLevelName == "Editor")
        {
            EarthMoon = PlayerPrefs.GetInt("EarthMoonEditor") + 1;
            return Prefabs.OrderLevel[Old];
        }
        else
        {
            return Prefabs.OrderLevel[Old + ((EarthMoon - 1) * 10)] - ((EarthMoon - 1) * 10);
        }

    }


    /// <summary>
    /// Levels run from 1 to 15. If IsNewLocation is false, it returns NLevel + 1 when that is at
    /// most 15. Otherwise it takes the first later level with a zero score, then searches again
    /// from level 1. It returns 77 when every level in the row is nonzero. With NLevel 15 the first
    /// loop is skipped, so the second loop decides.
    /// </summary>
    public static int FindNextLevel()
    {

        for (int i = (NLevel + 1); i < 16; i++)
        {
            if (!IsNewLocation) return i;
            if (Score[((EarthMoon - 1) * 10) + Level, i - 1] == 0) return i;
        }


        for (int i = 1; i < 16; i++)
        {
            if (Score[((EarthMoon - 1) * 10) + Level, i - 1] == 0) return i;
        }

        return 77;
    }

    /// <summary>
    /// Finds the Prefabs.Order row whose column 1 matches the current global location, and turns
    /// its column 0 back into a local index. Returns 9 when no row matches.
    /// </summary>
    public static int FindNextLocation()
    {
        for (int i = 0; i < Prefabs.Order.GetLength(0); i++)
        {
            if ((Prefabs.Order[i, 1]) == (Level + (10 * (EarthMoon - 1))))
            {
                return Prefabs.Order[i, 0] - (10 * (EarthMoon - 1));
            }
        }

        return 9;
    }

    /// <summary>
    /// True when any of the 15 levels in the current location row still has a zero score.
    /// </summary>
    public static bool IsNewLocationM()
    {
        bool flag = false;
        for (int i = 0; i < 15; i++)
            if (Score[((EarthMoon - 1) * 10) + Level, i] == 0) flag = true;

        return flag;
    }


    /// <summary>
    /// Writes 20 flags, each as "1;" or "0;". The trailing semicolon gives an empty 21st token on
    /// Split.
    /// </summary>
    public static void SavePrefsCity()
    {
        Debug.Log("saveprefs");
        string stroka = string.Empty;
        for (int j = 0; j < 20; j++)
        {
            if (citiesActive[j])
            {
                stroka = stroka + "1" + ";";
            }
            else
            {
                stroka = stroka + "0" + ";";
            }
        }

        PlayerPrefs.SetString("EnableCity", stroka);

    }

    /// <summary>
    /// Saves one score row as 20 semicolon-terminated numbers. Every call also rewrites TotalScore.
    /// </summary>
    public static void SavePrefsScore(int j)
    {
        string stroka = string.Empty;

        for (int i = 0; i < 20; i++)
        {
            stroka = stroka + Score[j, i] + ";";
        }

        PlayerPrefs.SetString("Score_" + j.ToString(), stroka);
        PlayerPrefs.SetString("TotalScore", TotalScore.ToString());
    }

    public static void SavePrefsScore()
    {
        for (int j = 0; j < 20; j++) SavePrefsScore(j);
    }

    public static char[] delim = new char[] { ';', '\n' };

    /// <summary>
    /// Flags are only ever set here, never cleared. The stored string must split into at least 20
    /// tokens, as SavePrefsCity writes it. Cities 6, 8 and 13 are always unlocked, whatever is
    /// saved.
    /// </summary>
    public static void LoadPrefsCity()
    {
        string[] words2 = new string[20];

        if (PlayerPrefs.HasKey("EnableCity"))
        {
            words2 = PlayerPrefs.GetString("EnableCity").Split(delim);

            for (int i = 0; i < 20; i++)
                if (words2[i] == "1") citiesActive[i] = true;
        }
        citiesActive[6] = true;
        citiesActive[8] = true;
        citiesActive[13] = true;
    }


    /// <summary>
    /// Empty tokens are skipped, such as the one after the trailing semicolon, and the rest go
    /// through int.Parse. A missing key leaves the row as it was. Every call also reloads
    /// TotalScore.
    /// </summary>
    public static void LoadPrefsScore(int j)
    {
        string[] words = new string[20];

        if (PlayerPrefs.HasKey("Score_" + j.ToString()))
        {
            words = PlayerPrefs.GetString("Score_" + j.ToString()).Split(delim);

            for (int i = 0; i < words.Length; i++)
            {
                if (words[i] != String.Empty)
                    Score[j, i] = int.Parse(words[i]);
            }
        }
        if (PlayerPrefs.HasKey("TotalScore"))
        {
            TotalScore = int.Parse(PlayerPrefs.GetString("TotalScore"));
        }
    }

    public static void LoadPrefsScore()
    {
        for (int j = 0; j < 20; j++) LoadPrefsScore(j);
    }



    /// <summary>
    /// Builds a jar URL into the APK assets folder and waits in a loop on the calling thread until
    /// the request is done, then returns the text.
    /// </summary>
    public static string LoadAndroid(string fileName)
    {
        string url = "jar:file://" + Application.dataPath + "!/assets/" + fileName;
        WWW reader = new WWW(url);
        while (!reader.isDone)
        {
        }
        return reader.text;
    }

    /// <summary>
    /// Resets the main camera to (0, 0, -10) and hides every page. The music volume is set from the
    /// "Music" key and then replaced by MusicLevel / 20; the default level 2 gives 0.1.
    /// </summary>
    public void Restart()
    {
        Camera.main.transform.position = new Vector3(0, 0, -10); Camera.main.transform.eulerAngles = new Vector3(0, 0, 0);

        Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("Music") / 20.0f;
        for (int i = 0; i < elements.Length; i++)
        {
            if (elements[i]) elements[i].SetActiveRecursively(false);
        }

        LoadImp();
        SoundLevel = PlayerPrefs.GetInt("SoundLevel", 2);
        MusicLevel = PlayerPrefs.GetInt("MusicLevel", 2);
        Camera.main.GetComponent<AudioSource>().volume = MusicLevel / 20.0f;

        // With a pending page, it skips the fade and finishes the transition at once. OldID 0
        // marks that there was no previous page.
        if (FuturePageMenu > 0)
        {
            ActiveMenuFinish(FuturePageMenu);
            NextID = FuturePageMenu;
            OldID = 0;
            ActiveTrans = true;
        }
        else
            if (elements[0])
            {
                elements[0].active = true;
                elements[0].SetActiveRecursively(true);
            }

        ((Prefabs)FindObjectOfType(typeof(Prefabs))).Awake();
    }


    /// <summary>
    /// Combines both values with fixed text and the device identifier, so the same values give a
    /// different string on each device.
    /// </summary>
    public static string GenerateSMD(int _temp1, int _temp2)
    {

        return _temp1.ToString() + " SALT_PLACEHOLDER_1 " + SystemInfo.deviceUniqueIdentifier + " SALT_PLACEHOLDER_2 " + _temp2.ToString();
    }
    /// <summary>
    /// Stores coins and superbombs, and an MD5 hex digest of the string GenerateSMD builds from
    /// them.
    /// </summary>
    public static void SaveImp(int _Money, int _Superbomb)
    {
        PlayerPrefs.SetInt("NMoney", _Money);
        PlayerPrefs.SetInt("NSuperBombs", _Superbomb);
        string b = GenerateSMD(_Money, _Superbomb);
        PlayerPrefs.SetString("smd", CalculateMD5Hash(b));
    }
    /// <summary>
    /// Called on quit, before a level opens, and when ActiveMenu goes to a full-screen page.
    /// </summary>
    public static void SaveVar()
    {
        PlayerPrefs.SetInt("MusicLevel", MusicLevel);
        PlayerPrefs.SetInt("SoundLevel", SoundLevel);
        SaveImp(Money, Superbomb);
        PlayerPrefs.SetInt("wasAny", (wasAnyInAppPurch == true) ? 1 : 0);
    }


	/// <summary>
	/// Uses 50 coins and 2 superbombs when "NMoney" has never been saved. It adds _extraM to the
	/// loaded coins each time it runs.
	/// </summary>
	public static void LoadImp()
	{
		int MoneyTemp = PlayerPrefs.GetInt("NMoney", 50);
		int SuprebombTemp = PlayerPrefs.GetInt("NSuperBombs", 2);			
			
		if (PlayerPrefs.HasKey("NMoney"))
		{
			Money = MoneyTemp;
			Superbomb = SuprebombTemp;
		}
		else
		{
			Money = 50;
			Superbomb = 2;
		}			

		Money += _extraM;
		wasAnyInAppPurch = PlayerPrefs.GetInt("wasAny") == 1;
	}

    /// <summary>
    /// Goes down to the leaf objects; parents are not faded. Leaves whose name contains "Mesh" get
    /// a white color with alpha inc through MeshCreator. Other leaves change only if their shader
    /// is "Unlit/UnlitAlphaWithFade", in which case their material alpha is set to inc. The static
    /// c is reused as scratch.
    /// </summary>
    public static void Fade(GameObject GO, float inc)
    {
        if (GO.transform.childCount > 0)
        {
            foreach (Transform item in GO.transform)
            {
                Fade(item.gameObject, inc);
            }
        }
        else
        {
            if (GO.renderer)
            {
                if (GO.name.IndexOf("Mesh") != -1)
                {
                    MeshCreator.ColorButtonAlpha(GO, new Color(1.0f, 1.0f, 1.0f, inc), true);
                    return;
                }
                if (GO.renderer.material.shader.name == "Unlit/UnlitAlphaWithFade")
                {
                    c = GO.renderer.material.color;
                    c.a = inc;
                    GO.renderer.material.color = c;
                }
                return;
            }
        }
    }

    public static void Fadein(int ID, float inc)
    {
        return;
    }


    /// <summary>
    /// Hides all pages and shows page ID. On planet page 6, city 6 is chosen when no city is active
    /// (-2). City 1 is unlocked once cities 0 and 2 are unlocked and all 15 levels in score rows 0
    /// and 2 are nonzero. Then Cities2[1] is shown to match the flag. The page 7 default runs even
    /// when page ID is not registered.
    /// </summary>
    public static void ActivePage(int ID)
    {
        if (elements[ID])
        {
            FadeActive = true;

            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i]) elements[i].SetActiveRecursively(false);
            }
            elements[ID].active = true;
            elements[ID].SetActiveRecursively(true);
            if (ID == (int)Ins.Planet)
            {
                if (pl6.Activecity == -2) pl6.Activecity = 6;

                if ((!citiesActive[1]) && (citiesActive[0]) && (citiesActive[2]))
                {
                    LoadPrefsScore();

                    bool unlocknewcity = true;

                    for (int i = 0; i < 15; i++)
                        if (Score[2, i] == 0) unlocknewcity = false;

                    for (int i = 0; i < 15; i++)
                        if (Score[0, i] == 0) unlocknewcity = false;

                    if (unlocknewcity)
                    {
                        citiesActive[1] = true;
                        SavePrefsCity();
                        pl6.SetCity(1);
                    }
                }

                if (citiesActive[1])
                    pl6.Cities2[1].active = true;
                else
                    pl6.Cities2[1].active = false;
            }
        }
        if (ID == (int)Ins.Planet2) if (pl7.Activecity == -2) pl7.Activecity = 3;
    }

    /// <summary>
    /// Setting Mytimer to 777 stops the countdown in Update. On a planet page with ShowFullBanner
    /// set, page 11 is shown once and buttons are disabled again, so the banner takes input.
    /// </summary>
    public static void ActiveMenuFinish(int ID)
    {
        FadeActive = false;
        ActivePage(ID);
        Mytimer = 777.0f;
        Fadein(ID, 1.0f);
        Buttonclick.SetEnable(true);
        FadePlane.active = false;
        if (ID == (int)Ins.Planet)
        {
            pl6.SetCity(1);
            if (ShowFullBanner)
            {
                ShowFullBanner = false;
                elements[11].SetActiveRecursively(true);
                Buttonclick.SetEnable(false);
            }
        }

        if (ID == (int)Ins.Planet2)
        {
            pl7.SetCity(2);
            if (ShowFullBanner)
            {
                ShowFullBanner = false;
                elements[11].SetActiveRecursively(true);
                Buttonclick.SetEnable(false);
            }
        }

        if (ID == 8) elements[8].GetComponent<Select_level>().flag = 3;
    }

    /// <summary>
    /// Buttons stay disabled until ActiveMenuFinish. Pages 1, 6, 7 and 8 hide the banner and save;
    /// any other page shows it. The store page 3 refreshes its digits before it appears.
    /// </summary>
    public static void ActiveMenu(int ID)
    {
        TriggerFadePlane = true;
        
        OldID = NextID;
        NextID = ID;
        Buttonclick.SetEnable(false);
        
        
        
        if ((ID == 1) || (ID == 6) || (ID == 7) || (ID == 8)) // На весь экран убираем
        {
            BannerControl.BannerUpHide(false);
            SaveVar();
            
        }
        else// если не на экран , то поднимаем
        {
            BannerControl.BannerUpShow(false);
        }

        if (ID == 3)
        {
            elements[3].GetComponent<DefineID>().ForInGO.GetComponent<StoreList>().UpdateDigits();
        }

        if (ID == (int)Ins.Planet)
        {
            pl6.SetCity(1);
        }

        if (ID == (int)Ins.Planet2)
        {
            pl7.SetCity(2);
        }

        Fadein(ID, 0.0f);
        ActiveTrans = true;
        Mytimer = TimeFade;

    }

    /// <summary>
    /// The element must carry a DefineID component, which is cached in elementsMesh at the same
    /// index.
    /// </summary>
    public static void AddElement(int ID, GameObject element)
    {

        elements[ID] = element;
        elementsMesh[ID] = element.GetComponent<DefineID>();
    }

    public static void AddCity(int ID, GameObject element)
    {
        cities[ID] = element;
        // Registering a city clears its flag, so LoadPrefsCity must run after all cities are
        // registered to keep saved unlocks.
        citiesActive[ID] = false;
    }


    void Update()
    {
        // This runs one frame after TriggerFadePlane was handled, because that block sets
        // TriggerFadeUpdate below this check.
        if (TriggerFadeUpdate)
        {
            TriggerFadeUpdate = false;
            _this.ExtCamera.enabled = false;
            FadePlane.active = true;
            ActivePage(NextID);
        }

        if (TriggerFadePlane)
        {
            TriggerFadeUpdate = true;
            TriggerFadePlane = false;
            _this.ExtCamera.enabled = true;
        }

        if (_this._currentFadeFlash == FadeFlash.IN) FadeINLoading();
        if (_this._currentFadeFlash == FadeFlash.OUT) FadeOUTLoading();

        // Any camera z of 0 or less is reset to (0, 0, -10), which keeps the camera at the origin
        // unless its z is positive.
        if (Camera.main)
            if (!(Camera.main.transform.position.z > 0))
            {
                Camera.main.transform.position = new Vector3(0, 0, -10);
            }


        // Each frame Mytimer falls by deltaTime and the plane's alpha follows Mytimer / TimeFade.
        // Once the timer drops below zero, the transition finishes.
        if (Mytimer != 777.0f)
        {
            if (Mytimer > 0)
            {
                Mytimer -= Time.deltaTime;
                // fadeAlpha runs from 1 down to 0 as the timer expires. With TimeFade 0.5 and 0.25
                // seconds left, alpha is 0.5.
                fadeAlpha = Mytimer / TimeFade;
                c = FadePlane.renderer.material.color;
                c.a = fadeAlpha;
                FadePlane.renderer.material.color = c;
            }
            if (Mytimer < 0) ActiveMenuFinish(NextID);

        }
        // In the menu, Escape toggles the exit dialog on page 1. On page 3 it first closes the
        // panel on page 12 if that is open. Every other listed page returns to the main menu.
        // Outside the menu, Escape acts as the back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_IsMenuScene)
            {
                switch (NextID)
                {
                    case (1):
                        if (Exit.state == 0) { Exit.Show(); }
                        else { Exit.Hide(); }
                        break;
                    case (2):
                        ActiveMenu((int)Ins.MainMenu);
                        break;
                    case (3):
                        if (elements[12].active)
                        {
                            elements[12].SetActiveRecursively(false);
                            Buttonclick.SetEnable(true);
                            ButtonBuy._enabled = true;
                        }
                        else
                            ActiveMenu((int)Ins.MainMenu);
                        break;
                    case (4):
                        ActiveMenu((int)Ins.MainMenu);
                        break;

                    case (5):
                        ActiveMenu((int)Ins.MainMenu);
                        break;

                    case (6):
                        ActiveMenu((int)Ins.MainMenu);
                        break;

                    case (7):
                        ActiveMenu((int)Ins.MainMenu);
                        break;
                    case (8):
                        ActiveMenu((int)Ins.MainMenu);
                        break;

                }
            }
            else
            {
                ButtonManager.Pressed((int)Buttons.back);
            }
        }
    }
}
