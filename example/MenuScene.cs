using UnityEngine;

/// <summary>
/// Stands in for the engine's scene file (not part of the project): builds the "Menu" scene in code: the root "Menu" (Prefabs, MenuManager) with its cameras, the
/// intro, the pages 0-12 (each a child "PageN" with DefineID N), the exit and rate panels and the
/// fade plane; beside it, at the scene's root, the ad banner control and the Chartboost listeners
/// (they stay active while a level runs), and the banner templates as prefab assets.
/// Missing art is a blank quad; a quad's mesh is named after what it shows, so look prints it.
///
/// The menu camera is orthographic (size 6.4 over 960 x 640: x -9.6..9.6, y -6.4..6.4) at
/// (0, 0, -10) looking along +z; every menu object is on the menu layer. The scripts hit-test an
/// object by its world position +- half its lossy scale, so each tappable quad's scale is its size.
/// Tappable names: "Button&lt;ID&gt;" for a Buttonclick acting on ID, "Open&lt;N&gt;" for one opening
/// page N (names repeat only on pages that are never shown together).
/// </summary>
public static class MenuScene
{
    public const float CameraSize = 6.4f;
    const int L = SceneKit.MenuLayer;

    static Material[] mats;

    public static void Build()
    {
        mats = new Material[6];
        for (int i = 0; i < mats.Length; i++)
            mats[i] = SceneKit.Mat("MenuMaterial" + i);

        // The root. Prefabs first: its Awake sets the statics that MenuManager.Awake reads.
        GameObject menu = new GameObject("Menu");
        menu.layer = L;
        Prefabs prefabs = menu.AddComponent<Prefabs>();

        Camera cam = SceneKit.Cam("MenuCamera", menu, 0, 0, -10, CameraSize, 1 << L, true);
        Camera ext = SceneKit.Cam("ExtCamera", menu, 0, 0, -10, CameraSize, 1 << L, false);
        ext.enabled = false;

        GameObject background = SceneKit.Quad("BackGround", menu, 0, 0, 5, 19.2f, 12.8f);
        background.AddComponent<FonScale>();

        SceneKit.Obj("Intro", menu).AddComponent<intro>();

        // The pages. They are built active so that their DefineID registers them in Start;
        // MenuManager.Start (added after them, so its Start runs after theirs) then shows page 0.
        GameObject[] pages = new GameObject[13];
        for (int i = 0; i < pages.Length; i++)
        {
            // Page 12, the not-enough-money popup, is shown in the game too (ButtonBuy), so it
            // stands at the scene's root, where DefineID finds the menu by name.
            pages[i] = SceneKit.Obj("Page" + i, i == 12 ? null : menu);
            pages[i].AddComponent<DefineID>().ID = i;
        }
        pages[10].transform.localPosition = new Vector3(0, 0, -2);
        pages[11].transform.localPosition = new Vector3(0, 0, -6);
        pages[12].transform.localPosition = new Vector3(0, 0, -7);

        BuildFirstPage(pages[0]);
        BuildMainMenu(pages[1]);
        BuildSettings(pages[2]);
        BuildStore(pages[3]);
        BuildOtherGames(pages[4]);
        BuildEarthOrMoon(pages[5]);
        Select_level select = BuildLevelSelect(pages[8]);
        GameObject notice, blockText1, blockText2;
        BuildLockedNotice(pages[10], out notice, out blockText1, out blockText2);
        BuildPlanet(pages[6], "Earth", EarthCities, select.gameObject, notice, blockText1, blockText2);
        BuildPlanet(pages[7], "Moon", MoonCities, select.gameObject, notice, blockText1, blockText2);
        BuildSmallMenu(pages[9]);
        BuildFullVersion(pages[11]);
        BuildNoMoney(pages[12]);

        // The exit dialog, parked off screen at x -50 (Exit slides it to x 1.6, y -1.6).
        GameObject exit = SceneKit.Obj("ExitPanel", menu, -50, 0, -2);
        exit.AddComponent<Exit>();
        SceneKit.Label(SceneKit.Quad("ExitPanelBack", exit, 0, 0, 0.2f, 9, 4), "exit panel");
        SceneKit.Label(SceneKit.Quad("ExitText", exit, 0, 1, 0, 6, 0.8f), "Exit the game?");
        Btn("Button18", exit, -2.2f, -0.8f, 3, 1.2f, 18, 0, "No");
        Btn("Button19", exit, 2.2f, -0.8f, 3, 1.2f, 19, 0, "Yes");

        // The rate prompt, parked 50 below (Rate.Show moves it to the centre).
        GameObject rate = SceneKit.Obj("RatePanel", menu, 0, -50, 0);
        rate.AddComponent<Rate>();
        SceneKit.Label(SceneKit.Quad("RatePanelBack", rate, 0, 0, -3.8f, 11, 5), "rate panel");
        SceneKit.Label(SceneKit.Quad("RateText", rate, 0, 1, -4, 8, 0.8f), "Rate the game?");
        Btn("Button65", rate, -3, -1f, 3, 1.2f, 65, 0, "Later").transform.localPosition = new Vector3(-3, -1, -4.3f);
        Btn("Button66", rate, 3, -1f, 3, 1.2f, 66, 0, "Rate now").transform.localPosition = new Vector3(3, -1, -4.3f);

        // The fade plane over everything, hidden until a page changes.
        GameObject fade = SceneKit.Label(SceneKit.Quad("FadePlane", menu, 0, 0, -9, 19.2f, 12.8f), "fade");
        fade.SetActive(false);

        // The banner templates (Message.Show clones them) and the no-connection notice parts
        // (BannerControl clones them): prefab assets, outside the scene; the clones are scene objects.
        GameObject[] banners = BuildBanners();
        GameObject[] noConnect = BuildNoConnect();
        foreach (GameObject t in banners) { SceneKit.Layer(t, L); EngineHost.MarkPrefab(t); }
        foreach (GameObject t in noConnect) EngineHost.MarkPrefab(t);

        // Outside "Menu", so that they keep working while a level runs.
        GameObject bannerControl = new GameObject("BannerControl");
        bannerControl.layer = L;
        bannerControl.AddComponent<BannerControl>().ObjBannerPrefabs = noConnect;
        GameObject chartboost = new GameObject("ChartBoost");
        chartboost.layer = L;
        chartboost.AddComponent<CBUIManager>();
        chartboost.AddComponent<CBEventListener>();

        prefabs.setFlashPlanes = new GameObject[] { fade };
        prefabs.setGamePlayMaterials = mats;
        prefabs.setBanner = banners;
        prefabs.setMainCamera = cam;
        prefabs.setPlistFile = new string[] { "", "", "F8.plist" };
        prefabs.setButtons = new GameObject[] { pages[6], pages[7] };

        // Last, so that its Start runs after the pages registered.
        MenuManager mm = menu.AddComponent<MenuManager>();
        mm.AdAlways = GameHost.GetBool("AdAlways", false);
        mm.enableIaB = GameHost.GetBool("enableIaB", false);
        mm._Amazon = GameHost.GetBool("_Amazon", false);
        mm.ExtCamera = ext;
        mm.Sl1 = select;
        mm.PlayHavPlace = new string[] { "level_start", "next_level", "exit_dialog", "resume", "more_coins", "back_to_map" };

        SceneKit.Layer(menu, L);
        SceneKit.Layer(pages[12], L);
    }

    // ---------------------------------------------------------------- pages

    static void BuildFirstPage(GameObject page)
    {
        Q("Logo", page, 0, 1.5f, 0, 8, 3, "Title");
        Q("Loading", page, 0, -2.5f, 0, 4, 0.8f, "Loading...");
    }

    static void BuildMainMenu(GameObject page)
    {
        Q("Title", page, 0, 4.6f, 0, 10, 2, "Title");
        Btn("Button501", page, 0, 1.6f, 4.4f, 1.5f, 501, 0, "Play");
        Btn("Open5", page, 0, -0.2f, 4.4f, 1.3f, 0, 5, "Maps");
        // The store through 114 (ActiveMenu(3)): an IDtoOPEN of 3 would also reset the game's
        // result-panel button Prefabs._Lines[2], which the menu's Prefabs does not hold.
        Btn("Button114", page, 0, -2f, 4.4f, 1.3f, 114, 0, "Store");
        Btn("Button17", page, 0, -3.8f, 3, 1.1f, 17, 0, "Exit");
        Btn("Open2", page, -6.5f, -5.3f, 3, 1.2f, 0, 2, "Settings");
        Btn("Open4", page, 6.5f, -5.3f, 3, 1.2f, 0, 4, "More games");
    }

    static void BuildSettings(GameObject page)
    {
        Q("SettingsTitle", page, 0, 5, 0, 8, 1.2f, "Settings");
        VolumeBar(page, "Music", 2.5f);
        VolumeBar(page, "Sound", -0.5f);
        Btn("Button10", page, -2.6f, -3.2f, 3.6f, 1.2f, 10, 0, "Vibro off");
        Btn("Button11", page, 2.6f, -3.2f, 3.6f, 1.2f, 11, 0, "Vibro on");
        Back(page, "Open1", 1);
    }

    /// <summary>"Music" or "Sound": a Volume with its 20 segments (Define_Quan), the bar (Line) and -/+.</summary>
    static void VolumeBar(GameObject page, string name, float y)
    {
        GameObject vol = SceneKit.Obj(name, page, 0, y, 0);
        vol.AddComponent<Volume>();
        Q(name + "Label", vol, -7.2f, 0, 0, 2.4f, 0.8f, name);
        Btn(name + "Less", vol, -5.2f, 0, 1.2f, 1.2f, 71, 0, "-");
        GameObject bar = Q(name + "Bar", vol, 0, 0, 0.1f, 8, 0.9f, name + " bar");
        bar.AddComponent<Line>();
        for (int i = 0; i < 20; i++)
        {
            GameObject seg = Q(name + "Seg" + i, vol, -4f + 0.2f + 0.4f * i, 0, -0.1f, 0.3f, 0.6f, "|");
            seg.AddComponent<Define_Quan>().ID = i;
        }
        Btn(name + "More", vol, 5.2f, 0, 1.2f, 1.2f, 72, 0, "+");
    }

    static void BuildStore(GameObject page)
    {
        Q("StoreTitle", page, 0, 5.6f, 0, 6, 1, "Store");
        GameObject bombs = Q("StoreBombs", page, -4, 4.3f, 0, 0.7f, 0.7f, "0");
        GameObject money = Q("StoreMoney", page, 4, 4.3f, 0, 0.7f, 0.7f, "0");
        Q("StoreBombsIcon", page, -7, 4.3f, 0, 1.2f, 0.8f, "super bombs");
        Q("StoreMoneyIcon", page, 1, 4.3f, 0, 1.2f, 0.8f, "coins");

        GameObject touch = Q("StoreTouch", page, 0, 0, 1, 17.6f, 4, "store list");
        GameObject border1 = Q("StoreBorder1", page, -9.2f, 0, -1, 0.8f, 4, "border");
        GameObject border2 = Q("StoreBorder2", page, 9.2f, 0, -1, 0.8f, 4, "border");
        // The arrows flip between the two pages of the list (31, StoreList.Next).
        GameObject left = Btn("StoreLeft", page, -8.6f, 2.8f, 1.4f, 1.2f, 31, 0, "<").gameObject;
        GameObject right = Btn("StoreRight", page, 8.6f, 2.8f, 1.4f, 1.2f, 31, 0, ">").gameObject;

        GameObject list = SceneKit.Obj("ListShop", page, 0, 0, 0);
        StoreList sl = list.AddComponent<StoreList>();
        sl.Touchpanel = touch;
        sl.Left = left;
        sl.Right = right;
        sl.Border1 = border1;
        sl.Border2 = border2;
        sl.Digit1 = bombs;
        sl.Digit2 = money;
        sl.Min = 0;
        sl.Max = 20;
        page.GetComponent<DefineID>().ForInGO = list;

        // Page one of the list: super-bomb packs for coins (1, 5, 15, 50 bombs).
        GameObject bombPacks = SceneKit.Obj("BombPacks", list, 0, 0, 0);
        string[] bombLabels = { "1 super bomb 100", "5 super bombs 450", "15 super bombs 1200", "50 super bombs 3500" };
        for (int i = 0; i < 4; i++)
            Buy("BuyBomb" + (i + 1), bombPacks, -6 + 4 * i, 0, 3.2f, 3.6f, i + 1, bombLabels[i]);
        // Page two, 20 to the right (shown when the list sits at -Max): coin packs through billing.
        GameObject coinPacks = SceneKit.Obj("CoinPacks", list, 20, 0, 0);
        string[] coinLabels = { "500 coins", "1100 coins", "3600 coins", "8000 coins", "20000 coins" };
        for (int i = 0; i < 5; i++)
            Buy("BuyCoins" + (i + 5), coinPacks, -7.2f + 3.6f * i, 0, 3, 3.6f, i + 5, coinLabels[i]);

        Btn("Button201", page, 0, -3.6f, 5, 1.2f, 201, 0, "Unlock all locations");
        Back(page, "Open1", 1);
    }

    static void Buy(string name, GameObject parent, float x, float y, float sx, float sy, int id, string label)
    {
        GameObject go = Q(name, parent, x, y, 0, sx, sy, label);
        GameObject dark = Q(name + "Dark", go, 0, 0, -0.1f, 1, 1, "pressed");
        dark.transform.localScale = Vector3.one;
        dark.renderer.enabled = false;
        ButtonBuy bb = go.AddComponent<ButtonBuy>();
        bb.ID = id;
        bb.Knopka = dark;
    }

    static void BuildOtherGames(GameObject page)
    {
        Q("GamesTitle", page, 0, 5, 0, 8, 1.2f, "More games");
        GameObject back = Back(page, "Open1", 1);
        // The list of game tiles; a drag moves it between its pages 13.5 apart (List).
        GameObject area = Q("GamesList", page, 0, 0, 1, 17.6f, 6, "games list");
        GameObject scroll = SceneKit.Obj("GamesScroll", page, 0, 0, 0);
        List list = area.AddComponent<List>();
        list.Scroollist = scroll.transform;
        list.back = back;
        list.Min = -13.5f;
        list.Max = 0;
        Tile("Button55", scroll, -5, 55, "Game 1");
        Tile("Button54", scroll, 0, 54, "Game 2");
        Tile("Button56", scroll, 5, 56, "Game 3");
        Tile("Button51", scroll, 13.5f - 3, 51, "Coming soon");
        Tile("Button52", scroll, 13.5f + 3, 52, "More");
    }

    static void Tile(string name, GameObject scroll, float x, int id, string label)
    {
        Buttonclick b = Btn(name, scroll, x, 0, 4, 4, id, 0, label);
        b.InScroolList = true;
    }

    static void BuildEarthOrMoon(GameObject page)
    {
        Q("PlanetsTitle", page, 0, 5, 0, 8, 1.2f, "Choose a planet");
        Btn("Open6", page, -4, 0.3f, 5, 5, 0, 6, "Earth");
        Btn("Open7", page, 4, 0.3f, 5, 5, 0, 7, "Moon");
        Back(page, "Open1", 1);
    }

    // The cities of a map: (city ID, world x, world y).
    static readonly float[,] EarthCities = {
        { 6, -5, 2.8f }, { 5, 0, 2.8f }, { 7, 5, 2.8f },
        { 0, -5, -0.2f }, { 8, 0, -0.2f }, { 4, 5, -0.2f },
        { 3, -5, -3.2f }, { 2, 0, -3.2f }, { 1, 5, -3.2f } };
    static readonly float[,] MoonCities = {
        { 3, -5, 2.8f }, { 4, 0, 2.8f }, { 0, 5, 2.8f },
        { 1, -5, -0.2f }, { 2, 0, -0.2f }, { 6, 5, -0.2f },
        { 5, 0, -3.2f } };

    const float MapScale = 0.5f;

    /// <summary>
    /// A planet map (page 6 Earth, 7 Moon) with Planet on the page, scaled by 0.5 (Planet sizes the
    /// city icons to 3.5 local units, 1.75 on screen). The children: the map background (Target,
    /// the Planet's Fon), the city icons (Target_city + Define_City2), their name labels
    /// (Define_City), the marker that moves to the tapped point (MoVeTarget), and the back button
    /// (the Planet's BackButton1; Buttonclick 81 finds the Planet as its grandparent).
    /// </summary>
    static void BuildPlanet(GameObject page, string planet, float[,] cities, GameObject select, GameObject notice, GameObject blockText1, GameObject blockText2)
    {
        float k = 1f / MapScale;
        int offset = planet == "Moon" ? 10 : 0;
        Planet pl = page.AddComponent<Planet>();

        GameObject map = Q(planet + "Map", page, 0, 0, 2 * k, 19.2f * k, 12.8f * k, planet + " map");
        GameObject ui = SceneKit.Obj(planet + "UI", page, 0, 0, 0);
        GameObject back = Btn("Open5", ui, -8.2f * k, -5.5f * k, 2.2f * k, 1.2f * k, 0, 5, "Back").gameObject;

        GameObject marker = null;
        for (int i = 0; i < cities.GetLength(0); i++)
        {
            int id = (int)cities[i, 0];
            float x = cities[i, 1], y = cities[i, 2];
            GameObject city = Q(planet + "City" + id, page, x * k, y * k, -0.5f * k, 3.5f, 3.5f, "city_" + (id + offset));
            city.AddComponent<Define_City2>().ID = id;
            city.AddComponent<Target_city>().ID = id;
            GameObject label = Q(planet + "Label" + id, page, x * k, (y + 1.5f) * k, -0.6f * k, 5, 1, Planet.NamesL[id + offset]);
            label.AddComponent<Define_City>().ID = id;
            if (marker == null)
            {
                marker = Q(planet + "Marker", page, x * k, y * k, -0.8f * k, 4.4f, 4.4f, "marker");
                marker.AddComponent<MoVeTarget>().Pl = pl;
            }
        }

        Target target = map.AddComponent<Target>();
        target.Pl = pl;
        target.BackButton = back;
        target.cant = notice;

        pl.SL = select;
        pl.BlockText1 = blockText1;
        pl.BlockText2 = blockText2;
        pl.BackButton1 = back;
        pl.Fon = map;
        // Scaled last, so that the children keep the local sizes given above.
        page.transform.localScale = new Vector3(MapScale, MapScale, MapScale);
    }

    static Select_level BuildLevelSelect(GameObject page)
    {
        Select_level sl = page.AddComponent<Select_level>();
        GameObject fonE = Q("FonE", page, 0, 0, 3, 19.2f, 12.8f, "Earth background");
        GameObject fonM = Q("FonM", page, 0, 0, 3.1f, 19.2f, 12.8f, "Moon background");
        fonM.renderer.enabled = false;
        GameObject frame = Q("LevelFrame", page, 0, 3.2f, 2, 15, 4.4f, "levels");

        // The level buttons "N<n>_btn" (Define_Number reads n from the name and finds Select_level
        // on its grandparent) and their number labels.
        GameObject numbers = SceneKit.Obj("Numbers", page, 0, 0, 0);
        GameObject numbersText = SceneKit.Obj("NumbersText", page, 0, 0, 0);
        for (int n = 1; n <= 15; n++)
        {
            float x = -5.6f + 2.8f * ((n - 1) % 5);
            float y = 4.6f - 1.4f * ((n - 1) / 5);
            GameObject b = Q("N" + n + "_btn", numbers, x, y, 0, 1.8f, 1.2f, "level " + n);
            b.AddComponent<Define_Number>();
            sl.NumbersT[n] = Q("T" + n, numbersText, x, y, -0.2f, 0.6f, 0.6f, n.ToString());
        }

        GameObject check = Q("Check", page, -100, 0, -1, 0.8f, 0.8f, "Check");
        GameObject name = Q("NameLevel", page, 0, 5.9f, 0, 0.6f, 0.6f, "location");
        Btn("Button83", page, -8.3f, 5.9f, 1.6f, 0.9f, 83, 0, "<");
        Btn("Button82", page, 8.3f, 5.9f, 1.6f, 0.9f, 82, 0, ">");
        GameObject preview = SceneKit.Obj("Preview", page, 0, 0, -2.5f);
        GameObject pref1 = Q("PrefCement", page, -100, -10, 0, 1, 1, "cement beam");
        GameObject pref2 = Q("PrefMetal", page, -100, -12, 0, 1, 1, "metal beam");
        Q("BestLabel", page, -6, -5.6f, 0, 2, 0.6f, "Total");
        GameObject best = Q("BestScore", page, -3, -5.6f, 0, 0.6f, 0.6f, "0");
        Q("CurrLabel", page, 1, -5.6f, 0, 2, 0.6f, "Score");
        GameObject curr = Q("CurrScore", page, 4, -5.6f, 0, 0.6f, 0.6f, "0");
        GameObject back = Back(page, "Open1", 1);
        Btn("Button112", page, 8.2f, -5.5f, 2.2f, 1.2f, 112, 0, "Menu");

        sl.check = check;
        sl.Back1 = frame;
        sl.Back2 = back;
        sl.FonE = fonE;
        sl.FonM = fonM;
        sl.Best = best;
        sl.Curr = curr;
        sl.Pref1 = pref1;
        sl.Pref2 = pref2;
        sl.preview = preview;
        sl.NameLevel = name;
        return sl;
    }

    static void BuildSmallMenu(GameObject page)
    {
        Q("SmallMenuTitle", page, 0, 4.6f, 0, 8, 1.2f, "Menu");
        Btn("Button113", page, 0, 2.4f, 5, 1.2f, 113, 0, "Continue");
        Btn("Button111", page, 0, 0.8f, 5, 1.2f, 111, 0, "Map");
        Btn("Button114", page, 0, -0.8f, 5, 1.2f, 114, 0, "Store");
        Btn("Button121", page, 0, -2.4f, 5, 1.2f, 121, 0, "Back to the map");
        Back(page, "Open8", 8);
    }

    /// <summary>Page 10: the notice of a locked city, at the top of the map (the maps' "cant").</summary>
    static void BuildLockedNotice(GameObject page, out GameObject notice, out GameObject text1, out GameObject text2)
    {
        notice = Q("LockedNotice", page, 0, 5.2f, 0.1f, 8.5f, 2, "locked");
        text1 = Q("BlockText1", page, 0, 5.6f, -0.1f, 0.6f, 0.6f, "To start");
        text2 = Q("BlockText2", page, 0, 4.8f, -0.1f, 0.6f, 0.6f, "finish");
    }

    static void BuildFullVersion(GameObject page)
    {
        Q("FullVersionPanel", page, 0, 0, 0.2f, 10, 8, "full version");
        Q("FullVersionText", page, 0, 2.6f, 0, 8, 0.8f, "Only in the full version");
        Btn("Button62", page, 0, 0.8f, 5, 1.3f, 62, 0, "Buy the full version");
        Btn("Button61", page, 0, -0.9f, 5, 1.3f, 61, 0, "Free unlock");
        Btn("Button60", page, 0, -2.6f, 5, 1.3f, 60, 0, "Close");
    }

    static void BuildNoMoney(GameObject page)
    {
        Q("NoMoneyPanel", page, 0, 0, 0.2f, 9, 5, "not enough coins");
        Q("NoMoneyText", page, 0, 1, 0, 7, 0.8f, "Not enough coins");
        Btn("Button64", page, 0, -1.2f, 4, 1.3f, 64, 0, "OK");
    }

    // ---------------------------------------------------------------- templates

    /// <summary>Prefabs.Banner: 0-3 the pop-up banners (Message with childrens), 4 their back plane.</summary>
    static GameObject[] BuildBanners()
    {
        GameObject[] b = new GameObject[5];

        b[0] = SceneKit.Obj("Banner0", null);
        Message m0 = b[0].AddComponent<Message>();
        Q("Banner0Back", b[0], 0, 0, 0.2f, 10, 6, "news");
        Q("Banner0Text", b[0], 0, 1, 0, 8, 0.8f, "News");
        Btn("Button63", b[0], 3.5f, -2.3f, 2.4f, 1.1f, 63, 0, "OK");

        b[1] = SceneKit.Obj("Banner1", null);
        Message m1 = b[1].AddComponent<Message>();
        Q("Banner1Back", b[1], 0, 0, 0.2f, 10, 6, "daily bonus");
        Q("BonusTitle", b[1], 0, 2, 0, 8, 0.8f, "Daily bonus");
        m1.childrens[0] = Q("BonusToday", b[1], -1, 0.6f, 0, 0.8f, 0.8f, "0$");
        m1.childrens[1] = Q("BonusTomorrow", b[1], -1, -0.6f, 0, 0.5f, 0.5f, "0$");
        Btn("Button63", b[1], 3.5f, -2.3f, 2.4f, 1.1f, 63, 0, "OK");

        b[2] = SceneKit.Obj("Banner2", null);
        Message m2 = b[2].AddComponent<Message>();
        Q("Banner2Back", b[2], 0, 0, 0.2f, 12, 7, "store");
        m2.childrens[0] = Q("Banner2Money", b[2], -1, 2.4f, 0, 0.6f, 0.6f, "0$");
        Btn("Button22", b[2], -3.5f, 0.4f, 3, 1.6f, 22, 0, "Super bomb");
        Btn("Button23", b[2], 0, 0.4f, 3, 1.6f, 23, 0, "5 super bombs");
        Btn("Button24", b[2], 3.5f, 0.4f, 3, 1.6f, 24, 0, "15 super bombs");
        Btn("Button15", b[2], -2, -2.2f, 2.6f, 1.1f, 15, 0, "Cancel");
        Btn("Button63", b[2], 2, -2.2f, 2.6f, 1.1f, 63, 0, "Close");

        b[3] = SceneKit.Obj("Banner3", null);
        Message m3 = b[3].AddComponent<Message>();
        Q("Banner3Back", b[3], 0, 0, 0.2f, 10, 6, "super bomb");
        m3.childrens[0] = Q("Banner3Money", b[3], -1, 2, 0, 0.6f, 0.6f, "0$");
        Btn("Button22", b[3], 0, 0.2f, 3, 1.6f, 22, 0, "Super bomb");
        Btn("Button15", b[3], -2, -2, 2.6f, 1.1f, 15, 0, "Cancel");
        Btn("Button63", b[3], 2, -2, 2.6f, 1.1f, 63, 0, "Close");

        b[4] = Q("BannerBack", null, 0, 0, 0, 1, 1, "back plane");
        return b;
    }

    /// <summary>BannerControl.ObjBannerPrefabs: the no-connection notice for the menu (0, 1) and the game (2, 3).</summary>
    static GameObject[] BuildNoConnect()
    {
        GameObject[] n = new GameObject[4];
        n[0] = Q("NoConnectText", null, 0, 100, -8, 8, 1, "No connection");
        n[1] = Q("NoConnectBack", null, 0, 100, -7.9f, 19.2f, 3, "no connection");
        n[2] = Q("NoConnectGameText", null, 11.4f, 100, 4, 8, 1, "No connection");
        n[3] = Q("NoConnectGameBack", null, 11.4f, 100, 4.1f, 19.2f, 3, "no connection");
        n[0].layer = n[1].layer = L;
        // The game-scene half is seen by the game's UI camera.
        n[2].layer = n[3].layer = SceneKit.GameUiLayer;
        return n;
    }

    // ---------------------------------------------------------------- helpers

    /// <summary>A blank quad of size (sx, sy) whose mesh is named label.</summary>
    static GameObject Q(string name, GameObject parent, float x, float y, float z, float sx, float sy, string label)
    {
        return SceneKit.Label(SceneKit.Quad(name, parent, x, y, z, sx, sy), label);
    }

    /// <summary>A Buttonclick quad: id acts (IDtoOPEN 0) or open opens that page.</summary>
    static Buttonclick Btn(string name, GameObject parent, float x, float y, float sx, float sy, int id, int open, string label)
    {
        GameObject go = Q(name, parent, x, y, -0.3f, sx, sy, label);
        Buttonclick b = go.AddComponent<Buttonclick>();
        b.ID = id;
        b.IDtoOPEN = open;
        b.Inside = new GameObject[0];
        return b;
    }

    /// <summary>A page's back button at the bottom left, opening page open.</summary>
    static GameObject Back(GameObject page, string name, int open)
    {
        return Btn(name, page, -8.2f, -5.5f, 2.2f, 1.2f, 0, open, "Back").gameObject;
    }
}
