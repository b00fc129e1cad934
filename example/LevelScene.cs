using UnityEngine;

/// <summary>
/// Stands in for the engine's scene file (not part of the project): builds the game scene "Level" in code. It is loaded beside the menu at launch
/// (OptimizationLoading.LoadLevelScene) with its root "GameManagers" active and everything under it
/// inactive: nothing in it wakes until MenuManager.OpenLevelScene activates the whole tree and calls
/// GameManager.StartGM (which hides the result panel, the unlock message and the store overlay again).
/// The root carries no component of its own.
///
/// Beside it, at the scene's root, the inactive holder "LevelPrefabs" keeps the templates the scripts
/// clone (the bombs, the blasts and their sound, the bomb's sign, the pop-up banners and their back
/// plane). The templates themselves are active: a clone is made at the root, so it is active and wakes
/// at once (BombManager uses a new bomb on the frame it is made), while the templates never run.
///
/// Cameras (orthographic, size 7.5 over 960 x 640, both turned 180 deg about Y, so they look along -z
/// and screen-right is world -x):
/// - "GameCamera" (tag MainCamera, Prefabs.MainCamera), the game UI on layer 8, at (11.5, 2.5, 10):
///   it sees x 0.25..22.75 (screen right..left), y -5..10. The scripts' fixed UI places fit it: the
///   banners at (11.5, 6.5), the bomb buttons' places (ButtonManager.ScaleButton), the bar's label at
///   x 18 (ButtonManager, gift 7), the side lines at 11.5 + ... (GameManager.PlaceLine).
/// - "WorldCamera" (Prefabs.WorldCamera), the beams, bar, bombs and blasts on layer 0 and the bomb's
///   sign on layer 9, at (0, 2.5, 10): it sees x -11.25..11.25, y -5..10, the level's structure
///   around the origin. Both cameras share y and size, so a UI object at a world height (the bar's
///   label) shows beside the bar.
/// Depth (the cameras are at z 10, nearer is in front): the game buttons at z 1 (the gifts at -1, as
/// ButtonManager puts them), the result panel 3.5, the unlock message 3.7, the store overlay 4.2 (43
/// opens it over the failure panel), then the code's own places: the banners 4.36 and the menu's
/// no-money popup 4.51.
/// The scripts hit-test an object by its world position +- half its lossy scale, so each tappable
/// quad's scale is its size. Panels that the code or the design turns 180 deg about Y (the result
/// panel, the store overlay, the unlock message, the banners) are laid out in screen terms: local +x
/// is screen right.
/// </summary>
public static class LevelScene
{
	public const float CameraSize = 7.5f;
	public const float UiCenterX = 11.5f;
	public const float CenterY = 2.5f;
	public const float CameraZ = 10f;
	const int UI = SceneKit.GameUiLayer;
	const int World = SceneKit.WorldLayer;
	/// <summary>The layer of the bomb's sign (Bomb.CreateSign), seen by the world camera.</summary>
	public const int SignLayer = 9;

	static Material[] mats;

	public static void Build()
	{
		mats = new Material[7];
		string[] matNames = { "BeamMaterial", "BombMaterial", "BlastMaterial", "BarMaterial", "ArrowMaterial", "ButtonMaterial", "OfferMaterial" };
		for (int i = 0; i < mats.Length; i++)
			mats[i] = SceneKit.Mat(matNames[i]);

		GameObject root = new GameObject("GameManagers");
		root.layer = UI;

		// ScreenEngine first: its Update brings the touch state up to date before the others run.
		SceneKit.Obj("ScreenEngine", root).AddComponent<ScreenEngine>();
		Prefabs prefabs = SceneKit.Obj("Prefabs", root).AddComponent<Prefabs>();
		GameObject gmObject = SceneKit.Obj("GameManager", root);
		GameManager gm = gmObject.AddComponent<GameManager>();
		SceneKit.Obj("ButtonManager", root).AddComponent<ButtonManager>();
		SceneKit.Obj("BombManager", root).AddComponent<BombManager>();
		// Explosion parents each blast's sound here.
		SceneKit.Obj("SoundsExplosion", root);

		// ---- cameras
		Camera uiCam = SceneKit.Cam("GameCamera", root, UiCenterX, CenterY, CameraZ, CameraSize, 1 << UI, true);
		uiCam.transform.eulerAngles = new Vector3(0, 180, 0);
		Camera worldCam = SceneKit.Cam("WorldCamera", root, 0, CenterY, CameraZ, CameraSize, (1 << World) | (1 << SignLayer), false);
		worldCam.transform.eulerAngles = new Vector3(0, 180, 0);
		worldCam.gameObject.layer = World;

		// ---- the world: the beams' parent, the bar
		GameObject allBeams = SceneKit.Obj("AllBeams", root);
		allBeams.layer = World;
		// GameManager moves the bar to the level's height, keeping x and z.
		GameObject bar = Label(SceneKit.Quad("LevelBar", root, 0, 6, 0.5f, 2 * CameraSize * 1.5f, 0.15f, mats[3]), "bar");
		bar.layer = World;

		// The bar's label: a UI text at x 18 (where ButtonManager puts it when the gift raises the bar),
		// at the bar's height + 1.25 (GameManager), shown by the UI camera that shares the world's y.
		TextMesh barLabel = SceneKit.Text("LevelBarLabel", root, 18, 7.25f, 0.15f, "");
		Turn(barLabel.gameObject);

		// The side lines (GameManager.PlaceLine puts them at 11.5 + CenterBeamsX - value * scale and
		// shows them only when the level checks that side): UI objects, as the 11.5 says.
		GameObject rightLine = Label(SceneKit.Quad("RightLine", root, UiCenterX - 9, CenterY, 0.6f, 0.12f, 2 * CameraSize), "right line");
		GameObject leftLine = Label(SceneKit.Quad("LeftLine", root, UiCenterX + 9, CenterY, 0.6f, 0.12f, 2 * CameraSize), "left line");

		// ---- the game UI: buttons (placed by Button.AlignButton at the UI camera's corners)
		// _Buttons[7]: parked at y 100 while the store overlay is up, back at (0, 0, 0) after (Fade).
		GameObject gameButtons = SceneKit.Obj("GameButtons", root, 0, 0, 0);

		Button back = GameButton("BackButton", gameButtons, 0, "leftup", 2.4f, 1.4f, "back_button.png");
		Button restart = GameButton("RestartButton", gameButtons, 4, "rightup", 2f, 1.4f, "restart_button.png");
		Button explode = GameButton("ExplodeButton", gameButtons, 3, "rightdown", 3.2f, 2f, "explode_button.png");
		// _Buttons[11]: set up again at each level (ButtonManager.Restart); opens the store overlay (13).
		Button store = GameButton("StoreButton", gameButtons, 13, "leftdown", 3f, 1.5f, "StoreScene.png");

		// The bomb buttons and what ScaleButton moves beside them (GOinside the icon, GOinside2 the
		// count), at the local places ButtonManager gives them; the bar is shifted so that it is
		// centred at the bottom of the screen.
		GameObject bombBar = SceneKit.Obj("BombBar", gameButtons, -1.5f, -0.6f, 0);
		Button bombButton = GameButton("BombButton", bombBar, 2, null, 5f, 1.8f, "left_dynamites.png");
		bombButton.transform.localPosition = new Vector3(10.4f, -3.2f, 1);
		Button superButton = GameButton("SuperBomb", bombBar, 1, null, 5f, 1.8f, "left_dynamites.png");
		superButton.transform.localPosition = new Vector3(15.6f, -3.2f, 1);
		bombButton.GOinside = Label(SceneKit.Quad("BombIcon", bombBar, 11.9f, -3.16f, 1.1f, 1f, 1f, mats[5]), "dynamite");
		bombButton.GOinside2 = DigitsObject("BombCount", bombBar, 9.6f, -3.47f, 1.1f, "_right");
		superButton.GOinside = Label(SceneKit.Quad("SuperBombIcon", bombBar, 14.1f, -3.2f, 1.1f, 1f, 1f, mats[5]), "super bomb");
		superButton.GOinside2 = DigitsObject("SuperBombCount", bombBar, 15.1f, -3.47f, 1.1f, "_left");

		DigitsObject("MoneyDigits", gameButtons, UiCenterX + 3, 9.3f, 1, "_money");
		DigitsObject("TimerDigits", gameButtons, UiCenterX, 8f, 1, "_timerint").transform.localScale = new Vector3(1.2f, 1.2f, 1);

		// _Buttons[8], the gift panel: parked at y 100 while the store overlay is up and put back at
		// this place after it (Fade, Buttonclick.ButtonShopHide). "gift" (5) opens the three gifts
		// (6, 7, 8), which ButtonManager moves from the gift button to below it.
		GameObject giftPanel = SceneKit.Obj("GiftPanel", root, -1.638109f, 3.509604f, 0.5073027f);
		Button gift = GameButton("gift", giftPanel, 5, "giftAlign", 2f, 1.4f, "gift.png");
		Button plusBomb = GameButton("+1bombButton", giftPanel, 6, null, 2f, 1.4f, null);
		Button higher = GameButton("higherButton", giftPanel, 7, null, 2f, 1.4f, null);
		Button skip = GameButton("SkipButton", giftPanel, 8, null, 2f, 1.4f, null);

		// The alert line (GameManager.AllertObject), shown by Allert.
		GameObject allert = SceneKit.Obj("AllertText", root, UiCenterX, 6f, 0.5f);
		allert.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		Turn(allert);
		allert.AddComponent<MeshFilter>();
		allert.AddComponent<MeshRenderer>().sharedMaterial = mats[5];

		// ---- the panels
		Win win;
		GameObject[] resultButtons;
		GameObject boomButton;
		BuildResultPanel(root, out win, out resultButtons, out boomButton);
		GameObject storeOverlay, storeClose;
		StoreList listShop;
		BuildStoreOverlay(root, out storeOverlay, out storeClose, out listShop);
		BuildUnlock(root);

		// ---- the templates, in an inactive holder beside the root
		GameObject holder = new GameObject("LevelPrefabs");
		holder.layer = World;
		Bomb bombStandard = BombTemplate("BombStandard", holder, BombID.Standart, 0.8f, "dynamite");
		Bomb bombSuper = BombTemplate("BombSuper", holder, BombID.Super, 1f, "super bomb");
		GameObject blast = Label(SceneKit.Quad("Explosion", holder, 0, 0, 0.8f, 2f, 2f, mats[2]), "explosion");
		blast.AddComponent<Explosion>();
		GameObject bigBlast = Label(SceneKit.Quad("bigExplosion", holder, 0, 0, 0.8f, 3.2f, 3.2f, mats[2]), "big explosion");
		bigBlast.AddComponent<Explosion>();
		GameObject blastSound = SceneKit.Obj("ExplosionSound", holder);
		blastSound.AddComponent<AudioSource>();
		GameObject sign = Label(SceneKit.Quad("BombSign", holder, 0, 0, 1, 0.4f, 0.4f), "sign");
		GameObject[] banners = BuildBanners(holder);
		holder.SetActive(false);

		Texture plus = new Texture2D(32, 32);
		plus.name = "Plus";
		Texture minus = new Texture2D(32, 32);
		minus.name = "Minus";

		// ---- references
		gm.RightLine = rightLine;
		gm.LeftLine = leftLine;
		gm.AllertObject = allert;

		prefabs.setButtons = new GameObject[]
		{
			resultButtons[0],           // 0 result panel: map (41)
			resultButtons[1],           // 1 result panel: restart (40) on a win, shop (43) on a failure
			resultButtons[2],           // 2 result panel: next (42) on a win, restart (40) on a failure
			storeClose,                 // 3 a Buttonclick that Message 0 switches back on
			restart.gameObject,         // 4 (not used by the scripts)
			storeOverlay,               // 5 the store overlay (Fade)
			back.gameObject,            // 6 the Button that becomes 0 when the store closes
			gameButtons,                // 7 parked while the overlay is up
			giftPanel,                  // 8 the gift panel, parked while the overlay is up
			superButton.gameObject,     // 9 "SuperBomb" (1, or 13 when none is left)
			bombButton.gameObject,      // 10 the standard bomb (2)
			store.gameObject,           // 11 set up at each level
			listShop.gameObject,        // 12 the overlay's StoreList
			plusBomb.gameObject,        // 13 gift 6
			higher.gameObject,          // 14 gift 7
			skip.gameObject,            // 15 gift 8
		};
		prefabs.setLines = new GameObject[] { null, null, boomButton };
		prefabs.setGamePlayMaterials = mats;
		prefabs.setBomb = new Bomb[] { bombStandard, bombSuper };
		prefabs.setExplosion = new GameObject[] { blast, bigBlast, blastSound };
		prefabs.setplane = sign;
		prefabs.setPlusMinus = new Texture[] { plus, minus };
		prefabs.setnameMaterial = new string[] { "CEMENT", "METAL" };
		prefabs.setMainCamera = uiCam;
		prefabs.setWorldCamera = worldCam;
		prefabs.setLevelbars = new GameObject[] { bar };
		prefabs.set3DText = new TextMesh[] { null, barLabel };
		prefabs.setBanner = banners;
		prefabs.setAllBeams = allBeams;

		// ---- layers, then everything under the root inactive (the root itself stays active)
		foreach (Transform child in root.transform)
			SceneKit.Layer(child.gameObject, UI);
		SceneKit.Layer(allBeams, World);
		bar.layer = World;
		worldCam.gameObject.layer = World;
		SceneKit.Layer(holder, World);
		foreach (GameObject b in banners)
			SceneKit.Layer(b, UI);
		SceneKit.Layer(sign, SignLayer);

		foreach (Transform child in root.transform)
			child.gameObject.SetActiveRecursively(false);
	}

	// ---------------------------------------------------------------- the result panel

	/// <summary>
	/// The Win panel: the title (Top), level, points and coins, the three action buttons
	/// (Prefabs._Buttons 0-2, also Win.ButtonsText 0-2), the super-bomb offer (ButtonsText 3, 4, 6:
	/// 231/232), the video reward (ButtonsText 5, 7: 233), the interstitial reward (Prefabs._Lines[2]:
	/// 236, with its cover Inside[0]) and the offer wall (234).
	/// </summary>
	static void BuildResultPanel(GameObject root, out Win win, out GameObject[] buttons, out GameObject boom)
	{
		GameObject panel = SceneKit.Obj("ResultPanel", root, UiCenterX, CenterY, 3.5f);
		panel.transform.eulerAngles = new Vector3(0, 180, 0);
		win = panel.AddComponent<Win>();

		Q("ResultBack", panel, 0, 0, 0.3f, 16, 12, "result panel");
		GameObject top = Q("ResultTitle", panel, 0, 4.8f, 0, 1.2f, 1.2f, "result");
		GameObject level = Q("ResultLevel", panel, -1, 3.4f, 0, 0.8f, 0.8f, "level");
		GameObject points = Q("ResultPoints", panel, -1, 2.4f, 0, 0.8f, 0.8f, "points");
		GameObject coins = Q("ResultCoins", panel, -1, 1.4f, 0, 0.8f, 0.8f, "coins");
		Q("ResultLevelCaption", panel, -4, 3.4f, 0, 3, 0.8f, "Level");
		Q("ResultPointsCaption", panel, -4, 2.4f, 0, 3, 0.8f, "Points");
		Q("ResultCoinsCaption", panel, -4, 1.4f, 0, 3, 0.8f, "Coins");

		// The super-bomb offer: Win sets the count, the price and the button's ID (231 x1, 232 x5).
		GameObject offerCount = Q("OfferCount", panel, -5.6f, -0.4f, -0.1f, 0.7f, 0.7f, "x1");
		GameObject offerPrice = Q("OfferPrice", panel, -3.4f, -0.4f, -0.1f, 0.7f, 0.7f, "price");
		GameObject offerBuy = Btn("OfferBuyButton", panel, -4.5f, -0.4f, 4.4f, 1.3f, 231, "buy super bombs").gameObject;
		// The video reward (233): Win sets the amount it pays.
		GameObject rewardAmount = Q("RewardAmount", panel, 3.4f, -0.4f, -0.1f, 0.7f, 0.7f, "reward");
		GameObject rewardVideo = Btn("RewardVideoButton", panel, 4.5f, -0.4f, 4.4f, 1.3f, 233, "watch a video").gameObject;
		// Win moves ButtonsText[8] to y 14.3 (off the panel) at each show.
		GameObject extra = Q("ResultExtra", panel, 0, 14.3f, 0, 4, 1, "extra");

		// Prefabs._Lines[2]: the interstitial reward (236) and its cover Inside[0], hidden until used.
		Buttonclick boomClick = Btn("RewardBoomButton", panel, -4.5f, -2f, 4.4f, 1.2f, 236, "free coins");
		Buttonclick cover = Btn("RewardBoomCover", panel, -4.5f, -2f, 4.4f, 1.2f, 0, "used");
		cover.transform.localPosition = new Vector3(-4.5f, -2f, -0.3f);
		cover.renderer.enabled = false;
		boomClick.Inside = new GameObject[] { cover.gameObject };
		boom = boomClick.gameObject;
		// The offer wall (234).
		Btn("RewardOfferButton", panel, 4.5f, -2f, 4.4f, 1.2f, 234, "more offers");

		// The action buttons: Win sets their look, size and ID (a win: map 41, restart 40, next 42;
		// a failure: map 41, shop 43, restart 40).
		buttons = new GameObject[3];
		buttons[0] = Btn("ResultMapButton", panel, -6.5f, -4.4f, 2.5f, 2.5f, 41, "Map").gameObject;
		buttons[1] = Btn("ResultMiddleButton", panel, 0, -4.4f, 3.35f, 3.35f, 40, "restart").gameObject;
		buttons[2] = Btn("ResultRightButton", panel, 6.5f, -4.4f, 1.5f, 2f, 42, "next").gameObject;

		win.Top = top;
		win.Level = level;
		win.Points = points;
		win.DM = coins;
		win.ButtonsText = new GameObject[] { buttons[0], buttons[1], buttons[2], offerCount, offerPrice, rewardAmount, offerBuy, rewardVideo, extra };
	}

	// ---------------------------------------------------------------- the store overlay

	/// <summary>
	/// The in-game store (Prefabs._Buttons[5], Fade): its StoreList "ListShop" (Prefabs._Buttons[12],
	/// found by name by the next button 31) with two pages: the super-bomb packs for coins (ButtonBuy
	/// 1-4) and the coin packs (5-9); the close button 207.
	/// </summary>
	static void BuildStoreOverlay(GameObject root, out GameObject overlay, out GameObject close, out StoreList list)
	{
		overlay = SceneKit.Obj("StoreOverlay", root, UiCenterX, CenterY, 4.2f);
		overlay.transform.eulerAngles = new Vector3(0, 180, 0);
		overlay.AddComponent<Fade>();

		Q("StoreBack", overlay, 0, 0, 0.4f, 22.5f, 15, "store");
		Q("StoreTitle", overlay, 0, 6.3f, 0, 6, 1, "Store");
		close = Btn("StoreCloseButton", overlay, -8.8f, 6.3f, 3.4f, 1.4f, 207, "No thanks").gameObject;
		Btn("StoreNextButton", overlay, 8.8f, -6f, 3.4f, 1.4f, 31, "Next page");

		GameObject touch = Q("StoreTouchPanel", overlay, 0, 0, 0.3f, 20, 9, "store list");
		GameObject left = Q("StoreLeftArrow", overlay, -10.5f, 0, 0.1f, 1, 2, "<");
		GameObject right = Q("StoreRightArrow", overlay, 10.5f, 0, 0.1f, 1, 2, ">");
		GameObject border1 = Child("StoreBorder1", overlay, -10.5f, 0, 0);
		border1.transform.localScale = new Vector3(1, 9, 1);
		GameObject border2 = Child("StoreBorder2", overlay, 10.5f, 0, 0);
		border2.transform.localScale = new Vector3(1, 9, 1);
		Q("StoreBombsCaption", overlay, -8, 5, 0, 3, 0.7f, "Super bombs");
		GameObject digit1 = Q("StoreBombCount", overlay, -5, 5, 0, 0.7f, 0.7f, "0");
		Q("StoreMoneyCaption", overlay, 4, 5, 0, 3, 0.7f, "Coins");
		GameObject digit2 = Q("StoreMoneyCount", overlay, 8, 5, 0, 0.7f, 0.7f, "0");

		GameObject shop = Child("ListShop", overlay, 0, 0, 0);
		list = shop.AddComponent<StoreList>();
		list.Min = 0;
		list.Max = 20;
		list.Touchpanel = touch;
		list.Left = left;
		list.Right = right;
		list.Border1 = border1;
		list.Border2 = border2;
		list.Digit1 = digit1;
		list.Digit2 = digit2;

		// A ButtonBuy finds its StoreList two levels up.
		GameObject page1 = Child("StorePage1", shop, 0, 0, 0);
		Buy("BuyBombs1", page1, -6.6f, 0.5f, 1, "1 super bomb");
		Buy("BuyBombs5", page1, -2.2f, 0.5f, 2, "5 super bombs");
		Buy("BuyBombs15", page1, 2.2f, 0.5f, 3, "15 super bombs");
		Buy("BuyBombs50", page1, 6.6f, 0.5f, 4, "50 super bombs");
		GameObject page2 = Child("StorePage2", shop, 20, 0, 0);
		Buy("BuyCoins500", page2, -6.6f, 1.5f, 5, "500 coins");
		Buy("BuyCoins1100", page2, -2.2f, 1.5f, 6, "1100 coins");
		Buy("BuyCoins3600", page2, 2.2f, 1.5f, 7, "3600 coins");
		Buy("BuyCoins8000", page2, 6.6f, 1.5f, 8, "8000 coins");
		Buy("BuyCoins20000", page2, 0, -2.2f, 9, "20000 coins");
	}

	static ButtonBuy Buy(string name, GameObject page, float x, float y, int id, string label)
	{
		GameObject go = Q(name, page, x, y, -0.1f, 3.8f, 3f, label);
		ButtonBuy buy = go.AddComponent<ButtonBuy>();
		buy.ID = id;
		// The pressed look: a dark plate over the button, hidden until pressed.
		GameObject knopka = Q(name + "Press", go, 0, 0, -0.05f, 1, 1, "pressed");
		knopka.renderer.enabled = false;
		buy.Knopka = knopka;
		return buy;
	}

	// ---------------------------------------------------------------- the unlock message

	/// <summary>The message of a finished location (Unlock): two lines and the way back to the map (41 -> 9).</summary>
	static void BuildUnlock(GameObject root)
	{
		GameObject panel = SceneKit.Obj("UnlockPanel", root, UiCenterX, CenterY, 3.7f);
		panel.transform.eulerAngles = new Vector3(0, 180, 0);
		Unlock unlock = panel.AddComponent<Unlock>();
		Q("UnlockBack", panel, 0, 0, 0.3f, 14, 8, "unlock");
		unlock.Text2 = Q("UnlockText1", panel, 0, 1.6f, 0, 0.7f, 0.7f, "");
		unlock.Text3 = Q("UnlockText2", panel, 0, 0.4f, 0, 0.7f, 0.7f, "");
		Btn("UnlockMapButton", panel, 0, -2.4f, 4, 1.4f, 41, "Map");
	}

	// ---------------------------------------------------------------- templates

	static Bomb BombTemplate(string name, GameObject holder, BombID type, float size, string label)
	{
		GameObject go = Label(SceneKit.Quad(name, holder, 0, 0, 1, size, size, mats[1]), label);
		Bomb bomb = go.AddComponent<Bomb>();
		bomb._bomb = type;
		return bomb;
	}

	/// <summary>
	/// Prefabs.Banner: 0-3 the pop-up banners (Message with childrens; Message.Show places a clone at
	/// (11.5, 6.5) turned 180 deg about Y on the UI layer), 4 their back plane.
	/// </summary>
	static GameObject[] BuildBanners(GameObject holder)
	{
		GameObject[] b = new GameObject[5];

		b[0] = Child("Banner0", holder, 0, 0, 0);
		b[0].AddComponent<Message>();
		Q("Banner0Back", b[0], 0, 0, 0.2f, 10, 5, "news");
		Q("Banner0Text", b[0], 0, 1, 0, 8, 0.8f, "News");
		Btn("InfoOkButton", b[0], 0, -1.5f, 2.4f, 1.1f, 63, "OK");

		b[1] = Child("Banner1", holder, 0, 0, 0);
		Message m1 = b[1].AddComponent<Message>();
		Q("Banner1Back", b[1], 0, 0, 0.2f, 10, 5, "daily bonus");
		Q("BonusTitle", b[1], 0, 1.8f, 0, 8, 0.8f, "Daily bonus");
		m1.childrens[0] = Q("BonusToday", b[1], -1, 0.6f, 0, 0.8f, 0.8f, "0$");
		m1.childrens[1] = Q("BonusTomorrow", b[1], -1, -0.4f, 0, 0.5f, 0.5f, "0$");
		Btn("BonusOkButton", b[1], 0, -1.6f, 2.4f, 1.1f, 63, "OK");

		b[2] = Child("Banner2", holder, 0, 0, 0);
		Message m2 = b[2].AddComponent<Message>();
		Q("Banner2Back", b[2], 0, 0, 0.2f, 12, 6, "store");
		m2.childrens[0] = Q("SaleMoney", b[2], -1, 2.2f, 0, 0.6f, 0.6f, "0$");
		Btn("SaleBuy1Button", b[2], -3.5f, 0.3f, 3, 1.6f, 22, "Super bomb");
		Btn("SaleBuy5Button", b[2], 0, 0.3f, 3, 1.6f, 23, "5 super bombs");
		Btn("SaleBuy15Button", b[2], 3.5f, 0.3f, 3, 1.6f, 24, "15 super bombs");
		Btn("SaleCancelButton", b[2], -2, -2f, 2.6f, 1.1f, 15, "Cancel");
		Btn("SaleCloseButton", b[2], 2, -2f, 2.6f, 1.1f, 63, "Close");

		b[3] = Child("Banner3", holder, 0, 0, 0);
		Message m3 = b[3].AddComponent<Message>();
		Q("Banner3Back", b[3], 0, 0, 0.2f, 10, 5, "super bomb");
		m3.childrens[0] = Q("SuperOfferMoney", b[3], -1, 1.8f, 0, 0.6f, 0.6f, "0$");
		Btn("SuperOfferBuyButton", b[3], 0, 0.2f, 3, 1.6f, 22, "Super bomb");
		Btn("SuperOfferCancelButton", b[3], -2, -1.7f, 2.6f, 1.1f, 15, "Cancel");
		Btn("SuperOfferCloseButton", b[3], 2, -1.7f, 2.6f, 1.1f, 63, "Close");

		b[4] = Q("BannerBackPlane", holder, 0, 0, 0, 1, 1, "back plane");
		return b;
	}

	// ---------------------------------------------------------------- helpers

	/// <summary>
	/// A game button (ButtonManager): a quad of size (sx, sy) whose mesh FirstStart builds from
	/// meshName (none: the gift images ButtonManager.Restart sets), placed by align (null: by the code).
	/// </summary>
	static Button GameButton(string name, GameObject parent, int id, string align, float sx, float sy, string meshName)
	{
		GameObject go = Label(SceneKit.Quad(name, parent, 0, 0, 1, sx, sy, mats[5]), meshName ?? name);
		Button but = go.AddComponent<Button>();
		but.ButtonID = id;
		but.Align = align;
		but.ButtonNameForMesh = meshName;
		but.CreateNewMesh = meshName != null;
		return but;
	}

	/// <summary>A counter (Digits) on the UI, turned to face the UI camera.</summary>
	static GameObject DigitsObject(string name, GameObject parent, float x, float y, float z, string ids)
	{
		GameObject go = SceneKit.Obj(name, parent, x, y, z);
		go.transform.localScale = new Vector3(0.6f, 0.6f, 1);
		Turn(go);
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshRenderer>().sharedMaterial = mats[5];
		go.AddComponent<Digits>().IDs = ids;
		return go;
	}

	/// <summary>Turns an object 180 deg about Y in place, so that its text reads right through the turned UI camera.</summary>
	static void Turn(GameObject go)
	{
		go.transform.rotation = Quaternion.Euler(0, 180, 0);
	}

	/// <summary>An empty object under parent at a local place, in the parent's own frame (turned with it).</summary>
	static GameObject Child(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = SceneKit.Obj(name, parent, x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = Vector3.one;
		return go;
	}

	/// <summary>A blank quad of size (sx, sy) in the parent's own frame, its mesh named label.</summary>
	static GameObject Q(string name, GameObject parent, float x, float y, float z, float sx, float sy, string label)
	{
		GameObject go = SceneKit.Quad(name, parent, x, y, z, sx, sy, mats[5]);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return Label(go, label);
	}

	/// <summary>A Buttonclick quad acting on id (IDtoOPEN 0).</summary>
	static Buttonclick Btn(string name, GameObject parent, float x, float y, float sx, float sy, int id, string label)
	{
		GameObject go = Q(name, parent, x, y, -0.2f, sx, sy, label);
		// Its own material, as the scripts tint it through renderer.material.
		go.renderer.sharedMaterial = SceneKit.Mat(name);
		Buttonclick b = go.AddComponent<Buttonclick>();
		b.ID = id;
		b.IDtoOPEN = 0;
		b.Inside = new GameObject[0];
		return b;
	}

	static GameObject Label(GameObject go, string label)
	{
		return SceneKit.Label(go, label);
	}
}
