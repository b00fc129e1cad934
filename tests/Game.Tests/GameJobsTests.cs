using UnityEngine;
using Xunit;

/// <summary>The game-side jobs through the host's typed commands, then the rules under them.</summary>
public class GameJobsTests
{
    // Screen points of the placeholder level through the world camera (42.67 px a unit, y 2.5 at 320, world +x to the left).
    const string Beam3Top = "480 512";   // (0, 7): a super bomb here leaves Beam3 below the bar at 6
    const string Beam3High = "480 469";  // (0, 6)
    const string Beam2Mid = "309 213";   // (4, 0)
    const string Detonate = "tap ExplodeButton;wait 150";

    readonly Harness h = new Harness();

    static int Bombs() { return BombManager.GetActualNumberOfBombs(); }
    static Bomb OnlyBomb() { foreach (Bomb b in GameManager.allBombs) if (b) return b; return null; }
    static Vector3 ScreenOf(string name) { return Prefabs.MainCamera.WorldToScreenPoint(GameObject.Find(name).transform.position); }

    [Fact]
    public void OpeningALevel()
    {
        h.OpenFirstLevel();
        Assert.Contains("Level built: EarthLevels/system7.1.txt, 4 beams, bar at 6, 3 dynamites, 2 super bombs, 0 bombs placed", h.Log);
        Assert.Equal(4, GameManager._beams.Length);
        Assert.Equal("METAL", GameManager._beams[1]._Material);
        Assert.Equal(6f, Prefabs._Levelbars[0].transform.position.y, 3);
        Assert.Equal("6", GameObject.Find("LevelBarLabel").GetComponent<TextMesh>().text);
        Assert.Equal("3", Harness.Mesh("BombCount"));
        Assert.Equal("2", Harness.Mesh("SuperBombCount"));
        // Each corner button sits inside the screen, within 120 px of its corner (960 x 640).
        Vector3 back = ScreenOf("BackButton"), restart = ScreenOf("RestartButton"), store = ScreenOf("StoreButton"), explode = ScreenOf("ExplodeButton");
        Assert.True(back.x < 120 && back.y > 520, "back " + back);
        Assert.True(restart.x > 840 && restart.y > 520, "restart " + restart);
        Assert.True(store.x < 120 && store.y < 120, "store " + store);
        Assert.True(explode.x > 840 && explode.y < 120, "explode " + explode);
        foreach (string b in new[] { "gift", "BombButton", "SuperBomb" })
            Assert.True(Harness.Shown(b), b);
    }

    [Fact]
    public void PlaceMoveRemoveBombsTypesAndAlerts()
    {
        h.OpenFirstLevel();
        Assert.Contains("Allert: No bomb on this material", h.Do("tap Beam1"));
        h.Do("tap Beam3");
        Assert.Equal(1, Bombs());
        Assert.Equal("2", Harness.Mesh("BombCount"));
        Assert.Contains("Allert: This beam has a bomb already", h.Do("tap " + Beam3High));
        Assert.Equal(1, Bombs());
        // Dragged from Beam3 onto Beam2, then removed by a tap on its spot.
        h.Do("press Beam3;move 400 260;move 350 230;move " + Beam2Mid + ";release;wait 5");
        Assert.Equal(2, OnlyBomb().currentIDBeam);
        Assert.Equal(4f, OnlyBomb().transform.position.x, 2);
        h.Do("tap " + Beam2Mid);
        Assert.Equal(0, Bombs());
        Assert.Equal("3", Harness.Mesh("BombCount"));
        // Type: super bomb (1) until none is left, then the button is 13 and opens the store; standard (2).
        h.Do("tap SuperBomb;tap Beam3;tap Beam2");
        Assert.Equal(BombID.Super, OnlyBomb()._bomb);
        Assert.Equal("0", Harness.Mesh("SuperBombCount"));
        Assert.Equal(13, Prefabs._Buttons[9].GetComponent<Button>().ButtonID);
        h.Do("tap SuperBomb;wait 5");
        Assert.Equal(1, Fade.state);
        h.Do("tap StoreCloseButton;wait 5;tap BombButton;tap Beam0");
        Assert.Equal(0, BombManager.currentBombSelected);
        Assert.Equal("2", Harness.Mesh("BombCount"));
    }

    [Fact]
    public void DetonationBreaksCutsSoundsVibratesShakes()
    {
        h.Prefs(() => PlayerPrefs.SetInt("OnVibra", 1));
        h.OpenFirstLevel();
        Assert.Contains("Allert: Place a bomb first", h.Do("tap ExplodeButton"));
        h.Do("tap " + Beam2Mid + ";tap SuperBomb;tap " + Beam3Top + ";press ExplodeButton;release");
        Vector3 rest = Prefabs.WorldCamera.transform.position;
        bool shaken = false;
        string log = "";
        for (int i = 0; i < 40; i++)
        {
            log += h.Do("wait 1");
            shaken |= Prefabs.WorldCamera.transform.position.x != rest.x;
        }
        Assert.True(shaken);
        Assert.Equal(2, GameManager.ShakeCount);
        Assert.Contains("Vibrate", log);
        h.Do("wait 150");
        Assert.Equal(rest, Prefabs.WorldCamera.transform.position);
        // Beam2 (x 4, y -4..4) broken in two where the bomb sat; Beam3 (y -4..8) cut by the circle (r 1.6 about y 7).
        Assert.False(GameManager._beams[2]);
        Assert.False(GameManager._beams[3]);
        Assert.Equal(7, GameManager._beams.Length);
        Beam low = GameManager._beams[4], high = GameManager._beams[5], cut = GameManager._beams[6];
        Assert.Equal(4f, low.transform.position.x, 3);
        Assert.Equal(-0.1f, low.transform.position.y + low.transform.localScale.y / 2, 1);
        Assert.Equal(0.1f, high.transform.position.y - high.transform.localScale.y / 2, 1);
        Assert.Equal(5.4f, cut.transform.position.y + cut.transform.localScale.y / 2, 2);
        Assert.Equal(-4f, cut.transform.position.y - cut.transform.localScale.y / 2, 2);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.NotNull(GameObject.Find("bigExplosion(Clone)"));
        Transform sounds = GameObject.Find("SoundsExplosion").transform;
        Assert.Equal(2, sounds.childCount);
        foreach (Transform s in sounds)
            Assert.NotNull(s.GetComponent<AudioSource>());
    }

    [Fact]
    public void FailureWithAStandardBombThenWinSaved()
    {
        h.OpenFirstLevel();
        int money = MenuManager.Money;
        h.Do("tap Beam3;" + Detonate);
        Assert.Contains("Result: failure, score 0", h.Log);
        Assert.Equal("Failure", Harness.Mesh("ResultTitle"));
        Assert.Equal("shop", Harness.Mesh("ResultMiddleButton"));
        Assert.False(PlayerPrefs.HasKey("Score_6"));
        // Again with the bomb (the failure's restart), swapped for a super bomb on top of Beam3.
        h.Do("tap ResultRightButton;wait 5");
        Assert.Equal(1, Bombs());
        h.Do("tap Beam3;tap SuperBomb;tap " + Beam3Top + ";" + Detonate);
        Assert.Contains("Result: win, score 400, coins 40", h.Log);
        Assert.Equal("You Win", Harness.Mesh("ResultTitle"));
        Assert.Equal("400", Harness.Mesh("ResultPoints"));
        Assert.StartsWith("400;0;", PlayerPrefs.GetString("Score_6"));
        Assert.Equal("400", PlayerPrefs.GetString("TotalScore"));
        Assert.Equal(money + 40, PlayerPrefs.GetInt("NMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("NSuperBombs"));
        Assert.Equal(2, MenuManager.NextLevel);
    }

    [Fact]
    public void RestartWithAndWithoutBombsAndTheInterstitialAfter60s()
    {
        h.OpenFirstLevel();
        h.Do("tap Beam3;tap RestartButton");
        Assert.Contains("0 bombs placed", h.Log);
        Assert.Equal("3", Harness.Mesh("BombCount"));
        Assert.DoesNotContain("Banner Show", h.Log);
        h.Do("tap Beam3;" + Detonate + ";wait 1800;tap ResultRightButton");
        Assert.Contains("2 dynamites, 2 super bombs, 1 bomb placed", h.Log);
        Assert.Equal("2", Harness.Mesh("BombCount"));
        Assert.Equal(0f, OnlyBomb().transform.position.x, 2);
        Assert.Equal(2f, OnlyBomb().transform.position.y, 2);
        // More than 60 s since the game started: one interstitial of the rotation, and the clock starts again.
        Assert.Contains("Banner Show #", h.Log);
        Assert.Matches("CB Start|Admob_Start|AdColony", h.Log);
        string again = h.Do("tap RestartButton");
        Assert.Contains("Level built", again);
        Assert.DoesNotContain("Banner Show", again);
    }

    [Fact]
    public void NextLevelBackToTheMapAndTheBackKey()
    {
        h.OpenFirstLevel();
        h.Do("tap SuperBomb;tap " + Beam3Top + ";" + Detonate + ";tap ResultRightButton");
        Assert.Contains("Level built: EarthLevels/system7.2.txt", h.Log);
        // The back key, BackButton and the result panel's map all lead to the level select (8),
        // which opens the level again (a first tap selects, a tap on the selected level opens it).
        Assert.Contains("Back to the menu, page 8", h.Do("key escape;wait 30"));
        Assert.Equal(8, MenuManager.NextID);
        Assert.Contains("Level built: EarthLevels/system7.2.txt", h.Do("tap N2_btn;tap N2_btn;wait 30"));
        Assert.Contains("Back to the menu, page 8", h.Do("tap BackButton;wait 30"));
        Assert.True(Harness.Shown("N2_btn"));
        h.Do("tap N2_btn;wait 30;tap Beam3;" + Detonate);
        Assert.Contains("Result: failure", h.Log);
        Assert.Contains("Back to the menu, page 8", h.Do("tap ResultMapButton;wait 30"));
        Assert.True(Harness.Shown("N2_btn"));
        Assert.False(Harness.Shown("ExplodeButton"));
    }

    [Fact]
    public void GiftsAndTheirSavePerLocation()
    {
        h.OpenFirstLevel();
        h.Do("tap gift;wait 30");
        h.Do("tap +1bombButton;wait 30");
        Assert.Equal("4", Harness.Mesh("BombCount"));
        Assert.Equal("AddDynButtonDis.png", Harness.Mesh("+1bombButton"));
        h.Do("tap gift;wait 30;tap higherButton;wait 30");
        Assert.Equal(8.5f, Prefabs._Levelbars[0].transform.position.y, 3);
        // With the bar above Beam3 any standard bomb wins; the gifts used are saved for location 7.
        h.Do("tap " + Beam2Mid + ";" + Detonate);
        Assert.Contains("Result: win, score 400, coins 40", h.Log);
        Assert.Equal(new Vector3(0, 0, 1), GameManager.LoadPresent(7));
        h.Do("tap ResultRightButton;wait 5");
        Assert.Equal("AddDynButtonDis.png", Harness.Mesh("+1bombButton"));
        Assert.Equal("3", Harness.Mesh("BombCount"));
        h.Do("tap gift;wait 30;tap SkipButton;wait 30");
        Assert.Contains("Result: win (level skipped), score 100, coins 10", h.Log);
        Assert.Equal(new Vector3(0, 0, 0), GameManager.LoadPresent(7));
        Assert.Equal(3, MenuManager.NextLevel);
    }

    [Fact]
    public void StoreOverlayAndASaleBanner()
    {
        h.Prefs(() => MenuManager.SaveImp(1000, 2));
        h.OpenFirstLevel();
        Assert.Equal(1050, MenuManager.Money);
        // A banner the code never shows, called directly: the sale price (70) until Cancel.
        Message.Show(2);
        h.Do("wait 30");
        Assert.Equal("1050$", Harness.Mesh("SaleMoney"));
        h.Do("tap SaleBuy1Button;tap SaleCancelButton;wait 30");
        Assert.Equal(980, MenuManager.Money);
        Assert.Equal("3", Harness.Mesh("SuperBombCount"));
        Assert.False(Harness.Shown("SaleBuy1Button"));
        // The overlay parks the game buttons; a pack at the full price again; closing brings them back.
        h.Do("tap StoreButton;wait 5");
        Assert.Equal(1, Fade.state);
        Assert.True(ScreenOf("ExplodeButton").y > 640);
        h.Do("tap BuyBombs1;tap StoreCloseButton;wait 10");
        Assert.Equal(0, Fade.state);
        Assert.Equal(880, PlayerPrefs.GetInt("NMoney"));
        Assert.Equal(4, PlayerPrefs.GetInt("NSuperBombs"));
        Assert.Equal("4", Harness.Mesh("SuperBombCount"));
        Assert.Equal("880$", Harness.Mesh("MoneyDigits"));
        h.Do("tap Beam3");
        Assert.Equal(1, Bombs());
        Message.Show(2);
        h.Do("wait 30;tap SaleCloseButton;wait 30");
        Assert.False(Harness.Shown("SaleCloseButton"));
    }

    [Fact]
    public void RewardAdsAndTheInterstitialOnResume()
    {
        h.OpenFirstLevel("net=off");
        h.Do("tap Beam3;" + Detonate + ";tap RewardVideoButton;wait 30");
        Assert.Equal(100, MenuManager.Money);
        Assert.True(GameObject.Find("NoConnectGameText(Clone)").transform.position.y < 1);
        Assert.Contains("Ph: Open", h.Do("pause;resume"));
        // Online (a second launch: the rate prompt first): the video pays 40 coins, saved.
        h.Launch();
        h.Do("tap Button65;tap Button501;wait 30;tap Beam3;" + Detonate + ";tap RewardVideoButton;wait 5");
        Assert.Contains("On Video Finished", h.Log);
        Assert.Equal(140, MenuManager.Money);
        Assert.Equal(140, PlayerPrefs.GetInt("NMoney"));
        // With no video ready the money buttons show the cached interstitial instead; its close pays 20 and restarts the free-coins wait.
        h.Do("wait 30");
        CBEventListener.GiveMoney = true;
        Chartboost.CBBinding.showInterstitial("Default");
        Assert.Equal(160, MenuManager.Money);
        Assert.Equal(Time.realtimeSinceStartup, BannerControl.TimerFreecoins);
    }

    [Fact]
    public void LastLevelOfALocationUnlocksTheNextInThePaidVersion()
    {
        h.Prefs(() => PlayerPrefs.SetString("Score_6", "100;100;100;100;100;100;100;100;100;100;100;100;100;100;0;0;0;0;0;0;"));
        h.Launch();
        h.BuyFullVersion();
        Assert.False(MenuManager.citiesActive[5]);
        h.Do("tap Button501;wait 30;tap N15_btn;tap N15_btn;wait 30");
        Assert.Contains("Level built: EarthLevels/system7.15.txt", h.Log);
        h.Do("tap SuperBomb;tap " + Beam3Top + ";" + Detonate);
        Assert.Contains("Result: win", h.Log);
        Assert.True(MenuManager.citiesActive[5]);
        Assert.Equal("1", PlayerPrefs.GetString("EnableCity").Split(';')[5]);
        h.Do("tap ResultRightButton;wait 30");
        Assert.Equal("You completed all", Harness.Mesh("UnlockText1"));
        Assert.Contains("Back to the menu, page 8", h.Do("tap UnlockMapButton;wait 30"));
    }

    [Fact]
    public void Pack4ShortfallCompletedByAPaidCoinPackAddsItsSuperBombs()
    {
        h.Launch();
        h.Do("tap Button63");
        Assert.Equal(new[] { 100, 2 }, new[] { MenuManager.Money, MenuManager.Superbomb });
        // A buy button with no store list behind it (ButtonBuy.Auto) buys a shortfall's coin pack.
        try { Billing.AnswerPaid = true; ButtonBuy.Buy(null, 4); }
        finally { Billing.AnswerPaid = false; }
        Assert.Equal(new[] { 100 + 3600 - 3500, 52 }, new[] { MenuManager.Money, MenuManager.Superbomb });
    }

    [Fact]
    public void Rules_WinOnlyBelowTheBarBestScoreOnlyRisesPresentsDefaultToOne()
    {
        h.OpenFirstLevel();
        Assert.Equal(new Vector3(1, 1, 1), GameManager.LoadPresent(7));
        GameManager.SavePresent(17, 0, 1, 0);
        Assert.Equal(new Vector3(0, 1, 0), GameManager.LoadPresent(17));
        Assert.Equal(new Vector3(1, 1, 1), GameManager.LoadPresent(7));
        // A super bomb at (0, 5) cuts Beam3, but its top piece (6.6 to 8) stays above the bar.
        h.Do("tap SuperBomb;tap 480 427;" + Detonate);
        Assert.Contains("reaches above the bar", h.Log);
        Assert.Contains("Result: failure", h.Log);
        h.Do("tap ResultRightButton;wait 5;tap 480 427;tap SuperBomb;tap " + Beam3Top + ";" + Detonate);
        Assert.Contains("Result: win, score 400", h.Log);
        // Replayed with the same super bomb and a dynamite: 300 points, the best stays 400.
        h.Do("tap ResultMiddleButton;wait 5;tap " + Beam2Mid + ";" + Detonate);
        Assert.Contains("Result: win, score 300, coins 30", h.Log);
        Assert.StartsWith("400;", PlayerPrefs.GetString("Score_6"));
        Assert.Equal("400", PlayerPrefs.GetString("TotalScore"));
        Assert.Equal(170, PlayerPrefs.GetInt("NMoney"));
    }

    [Fact]
    public void Rules_RestartWithBombsNeverOverdrawsTheSuperBombStock()
    {
        h.OpenFirstLevel();
        h.Do("tap SuperBomb;tap " + Beam3Top + ";tap Beam2;" + Detonate);
        Assert.Equal(0, PlayerPrefs.GetInt("NSuperBombs"));
        // The win's restart brings the placed bombs back, but no super bomb is left to place.
        h.Do("tap ResultMiddleButton;wait 5");
        Assert.Equal(0, BombManager.TotalSuperBombs);
        Assert.Equal("0", Harness.Mesh("SuperBombCount"));
    }
}
