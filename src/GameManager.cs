using UnityEngine;

/// <summary>
/// Runs one level, on the object "GameManager" under "GameManagers". StartGM (the menu opens the
/// level) or Restart asks for a build, done on the next frame: the level file of the prefs
/// CurrentLocation and CurrentLevel gives the beams, the bar, the side lines and the dynamites.
/// Then the phases: PlacingBombs (BombManager places the bombs) -> ExplodeAll -> WaitForExplode
/// (BombManager sets them off one by one) -> ActivateAllBeams -> Destroying (no physics: the pieces
/// stay where they are, so it ends at once) -> Waiting3sec (Digits.timerint counts 3, 2, 1 over
/// three seconds of game time) -> Finish: the result, a win when no beam reaches above the bar and
/// none past a checked side line, shown on the Win panel; a win is saved with ButtonManager.WinSave.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager _this;

	public static Bomb[] allBombs = new Bomb[100];
	public static Beam[] _beams = new Beam[0];
	public static ProcessBomb _currentProcess = ProcessBomb.PlacingBombs;
	/// <summary>The next build puts back the bombs saved at the last detonation (BombLoad).</summary>
	public static bool RestartWithBombs;
	/// <summary>Super bombs of the stock spent in this level (the store and the banners work it out).</summary>
	public static int usedsuperbomb;
	public static int _currentLevel;
	/// <summary>The location, 1-based (MenuManager.Level + 1).</summary>
	public static int _currentLocation;
	/// <summary>The coins of the last win, added to the money by ButtonManager.WinSave.</summary>
	public static int _currentcoins;
	/// <summary>The outcome WinEvent shows: true a win.</summary>
	public static bool WinBool;
	public static bool BannerImpl;
	public static int ImplodeBanner;
	/// <summary>Shakes started since the detonation or the level began (Explosion starts at most two).</summary>
	public static int ShakeCount;
	/// <summary>When the menu started loading the level (written by the menu).</summary>
	public static float t1;
	/// <summary>The right side line (RightLine).</summary>
	public static GameObject lines1;
	/// <summary>The left side line (LeftLine).</summary>
	public static GameObject lines2;

	// Set in the scene.
	public GameObject RightLine;
	public GameObject LeftLine;
	public GameObject AllertObject;
	/// <summary>Written by the menu when it opens the level.</summary>
	public float TimerFlashOpeningMenu;

	GameObject menu;

	static bool buildRequested;
	static bool buildArmed;
	static bool resultShown;
	static float waitTimer;
	static bool checkRight;
	static bool checkLeft;
	static string builtLevel = "";
	static Vector3 cameraRest;
	static int shakeFramesLeft;

	const float WaitSeconds = 3f;
	const int ShakeFrames = 10;
	const float ShakeAmplitude = 0.1f;

	/// <summary>
	/// The one rule for the points and coins of a win: 100 points for the win and 100 more for
	/// each standard bomb left unused; the coins are a tenth of the points. A skipped level counts as
	/// a win with no bomb left: 100 points, 10 coins.
	/// </summary>
	static int WinScore(int standardBombsLeft)
	{
		if (standardBombsLeft < 0)
			standardBombsLeft = 0;
		return 100 * (1 + standardBombsLeft);
	}

	static int WinCoins(int score)
	{
		return score / 10;
	}

	void Awake()
	{
		_this = this;
		lines1 = RightLine;
		lines2 = LeftLine;
		Allert.AllertObject = AllertObject;
	}

	/// <summary>Keeps the menu's root object, to bring it back in StartLoadingMenu.</summary>
	public void GetMenuGameObject(GameObject menu)
	{
		this.menu = menu;
	}

	/// <summary>The menu opens the level: hides the panels left over and asks for the build.</summary>
	public void StartGM()
	{
		_this = this;
		RestartWithBombs = false;
		Time.timeScale = 1f;
		ScreenEngine.Block = false;
		ScreenEngine.BlockZoom = false;
		ScreenEngine.workingOnBackStage = true;
		// Opening the level activates everything under GameManagers: the panels that are shown
		// only on demand go back to hidden.
		if (Win._this)
			Win.DelImmediately();
		if (Unlock._this)
			Unlock.DelImmediately();
		if (Prefabs._Buttons != null && Prefabs._Buttons.Length > 5 && Prefabs._Buttons[5] && !Fade._Show)
		{
			Prefabs._Buttons[5].SetActiveRecursively(false);
			Prefabs._Buttons[5].active = true;
			Fade.state = 0;
		}
		Allert.Stop();
		Restart();
	}

	/// <summary>Asks for the level to be built again on the next frame.</summary>
	public static void Restart()
	{
		buildRequested = true;
		buildArmed = false;
	}

	void LateUpdate()
	{
		if (buildRequested)
		{
			buildRequested = false;
			buildArmed = true;
		}
	}

	void Update()
	{
		if (buildArmed)
		{
			buildArmed = false;
			Build();
		}
		Allert.UpdateAllert();
		UpdateShake();
		// The menu, which takes the back key elsewhere, is hidden while a level runs.
		if (Input.GetKeyDown(KeyCode.Escape))
			ButtonManager.Pressed((int)Buttons.back);
		switch (_currentProcess)
		{
			case ProcessBomb.Destroying:
				_currentProcess = ProcessBomb.Waiting3sec;
				waitTimer = WaitSeconds;
				Digits.timerint = 3;
				Digits.Show();
				break;
			case ProcessBomb.Waiting3sec:
				waitTimer -= Time.deltaTime;
				int left = (int)System.Math.Ceiling(waitTimer);
				if (left < 0)
					left = 0;
				if (left != Digits.timerint)
				{
					Digits.timerint = left;
					Digits.Show();
				}
				if (waitTimer <= 0f)
					_currentProcess = ProcessBomb.Finish;
				break;
			case ProcessBomb.Finish:
				if (!resultShown)
				{
					WinBool = StructureIsDown();
					WinEvent(true);
				}
				break;
		}
	}

	void Build()
	{
		ClearLeftovers();
		ClearBeams();
		StopShake();
		Allert.Stop();
		MagnifyingGlass._Destroy();
		Time.timeScale = 1f;

		_currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		_currentLocation = PlayerPrefs.GetInt("CurrentLocation");
		if (_currentLevel < 1)
			_currentLevel = 1;
		string folder = MenuManager.EarthMoon == 1 ? "EarthLevels" : "MoonLevels";
		string file = (MenuManager.EarthMoon == 1 ? "system" : "systemMoon") + MenuManager.NewOrder(_currentLocation) + "." + _currentLevel + ".txt";
		ReadData.LoadLevelFile(folder, file);
		// Saved bombs belong to the level they were placed on.
		if (builtLevel != folder + "/" + file)
		{
			builtLevel = folder + "/" + file;
			RestartWithBombs = false;
			BombLoad.ResetAll();
		}

		Level.scale = ReadData._scaleLevel / 21f;
		if (Level.scale <= 0f)
			Level.scale = 1f;
		float s = Level.scale;
		float sumX = 0f;
		for (int i = 0; i < ReadData.CountBox; i++)
		{
			Beam beam = Beam.Create(ReadData._material[i], new Vector3(ReadData.startX[i] * s, ReadData.startY[i] * s, 0f),
				new Vector3(0f, 0f, ReadData._angle[i] * 180f / Mathf.PI), ReadData._width[i] * s, ReadData._height[i] * s);
			sumX += beam.transform.position.x;
		}
		Level.CenterBeamsX = ReadData.CountBox > 0 ? sumX / ReadData.CountBox : 0f;

		float barY = ReadData.height * s;
		if (Prefabs._Levelbars != null && Prefabs._Levelbars.Length > 0 && Prefabs._Levelbars[0])
		{
			Transform bar = Prefabs._Levelbars[0].transform;
			bar.position = new Vector3(bar.position.x, barY, bar.position.z);
		}
		if (Prefabs._3DText != null && Prefabs._3DText.Length > 1 && Prefabs._3DText[1])
		{
			// As ButtonManager does when the gift raises the bar: the height in level units, the
			// label just above the bar.
			TextMesh label = Prefabs._3DText[1];
			label.text = Mathf.RoundToInt(barY / s).ToString();
			label.transform.position = new Vector3(label.transform.position.x, barY + 1.25f, label.transform.position.z);
		}
		checkRight = ReadData.checkRight != 0f;
		checkLeft = ReadData.checkLeft != 0f;
		PlaceLine(lines1, ReadData.right, checkRight);
		PlaceLine(lines2, ReadData.left, checkLeft);

		allBombs = new Bomb[100];
		BombManager.BombNumber = 0;
		BombManager.TotalStandartBombs = ReadData.dynamitesCount;
		BombManager.TotalSuperBombs = MenuManager.Superbomb;
		usedsuperbomb = 0;
		Digits.rightint = BombManager.TotalStandartBombs;
		Digits.leftint = BombManager.TotalSuperBombs;
		Digits.moneyint = MenuManager.Money;
		Digits.timerint = 0;
		Digits.Show();
		BombManager.Restart();
		ButtonManager.Restart();
		_currentProcess = ProcessBomb.PlacingBombs;
		resultShown = false;
		WinBool = false;
		if (RestartWithBombs)
			BombLoad._BombLoad();
		RestartWithBombs = false;

		Debug.Log("Level built: " + folder + "/" + file + ", " + Count(ReadData.CountBox, "beam") + ", bar at " + Mathf.RoundToInt(ReadData.height)
			+ ", " + Count(BombManager.TotalStandartBombs, "dynamite") + ", " + Count(BombManager.TotalSuperBombs, "super bomb") + ", "
			+ Count(BombManager.GetActualNumberOfBombs(), "bomb") + " placed");
	}

	// "1 beam", "3 beams".
	static string Count(int n, string thing)
	{
		return n + " " + thing + (n == 1 ? "" : "s");
	}

	// A side line from the file, the inverse of SaveData.Save: value = -(x - 11.5 - CenterBeamsX) / scale.
	static void PlaceLine(GameObject line, float value, bool check)
	{
		if (!line)
			return;
		Vector3 p = line.transform.position;
		line.transform.position = new Vector3(11.5f + Level.CenterBeamsX - value * Level.scale, p.y, p.z);
		line.SetActiveRecursively(check);
	}

	/// <summary>
	/// Whether the level is won: no beam's higher end above the bar and, for a checked side line, no
	/// end past it on the screen (right of the right line, left of the left line). The lines may be
	/// seen through the other camera than the beams, so the test is made in screen x.
	/// </summary>
	static bool StructureIsDown()
	{
		float barY = float.MaxValue;
		if (Prefabs._Levelbars != null && Prefabs._Levelbars.Length > 0 && Prefabs._Levelbars[0])
			barY = Prefabs._Levelbars[0].transform.position.y;
		float rightX = LineScreenX(lines1, checkRight, true);
		float leftX = LineScreenX(lines2, checkLeft, false);
		for (int i = 0; i < _beams.Length; i++)
		{
			if (!_beams[i] || !_beams[i].gameObject.active)
				continue;
			Vector2 e1, e2;
			_beams[i].GetEnds(out e1, out e2);
			if (e1.y > barY || e2.y > barY)
			{
				Debug.Log("Beam " + i + " reaches above the bar");
				return false;
			}
			if (Prefabs.WorldCamera && (checkRight || checkLeft))
			{
				float x1 = Prefabs.WorldCamera.WorldToScreenPoint(new Vector3(e1.x, e1.y, 0f)).x;
				float x2 = Prefabs.WorldCamera.WorldToScreenPoint(new Vector3(e2.x, e2.y, 0f)).x;
				if (x1 > rightX || x2 > rightX)
				{
					Debug.Log("Beam " + i + " is past the right line");
					return false;
				}
				if (x1 < leftX || x2 < leftX)
				{
					Debug.Log("Beam " + i + " is past the left line");
					return false;
				}
			}
		}
		return true;
	}

	// The screen x of a checked side line, through the camera that shows its layer; an unchecked
	// (or missing) right line is at +infinity, a left one at -infinity, so nothing is past it.
	static float LineScreenX(GameObject line, bool check, bool right)
	{
		if (!check || !line)
			return right ? float.MaxValue : float.MinValue;
		Camera cam = Prefabs.WorldCamera;
		if (Prefabs.MainCamera && (Prefabs.MainCamera.cullingMask & (1 << line.layer)) != 0)
			cam = Prefabs.MainCamera;
		if (!cam)
			return right ? float.MaxValue : float.MinValue;
		return cam.WorldToScreenPoint(line.transform.position).x;
	}

	/// <summary>
	/// Shows the outcome in WinBool on the Win panel and saves a win. earned: the win comes from the
	/// detonation, and the standard bombs left count for the points; false for a skipped level (the
	/// gift), which scores as a win with no bomb left.
	/// </summary>
	public static void WinEvent(bool earned)
	{
		_currentProcess = ProcessBomb.Finish;
		resultShown = true;
		if (WinBool)
		{
			MenuManager.CurrentScore = WinScore(earned ? BombManager.TotalStandartBombs : 0);
			_currentcoins = WinCoins(MenuManager.CurrentScore);
			Debug.Log("Result: win" + (earned ? "" : " (level skipped)") + ", score " + MenuManager.CurrentScore + ", coins " + _currentcoins);
			Win.ShowWinMes(true, _currentLevel, MenuManager.CurrentScore, _currentcoins);
			Win.Show();
			ButtonManager.WinSave();
		}
		else
		{
			MenuManager.CurrentScore = 0;
			_currentcoins = 0;
			Debug.Log("Result: failure, score 0");
			Win.ShowWinMes(false, _currentLevel, 0, 0);
			Win.Show();
		}
	}

	/// <summary>Starts the detonation: saves the placed bombs (for a restart with them) and leaves the placing phase.</summary>
	public static void ExplodeAll()
	{
		BombLoad.SaveBombsLevels();
		_currentProcess = ProcessBomb.WaitForExplode;
		ShakeCount = 0;
		MagnifyingGlass._Destroy();
		Allert.HideAllert();
		Debug.Log("Detonation: " + Count(BombManager.GetActualNumberOfBombs(), "bomb"));
	}

	public static bool IsThereAnyBomb()
	{
		return BombManager.GetActualNumberOfBombs() > 0;
	}

	/// <summary>The last bomb has gone off: the structure comes down (Destroying).</summary>
	public static void ActivateAllBeams()
	{
		if (_currentProcess != ProcessBomb.WaitForExplode)
			return;
		_currentProcess = ProcessBomb.Destroying;
		int count = 0;
		for (int i = 0; i < _beams.Length; i++)
			if (_beams[i])
				count++;
		Debug.Log("All bombs have gone off, " + Count(count, "beam") + " left");
	}

	/// <summary>The gifts left at a location: x +1 bomb, y higher bar, z skip level; one of each until saved.</summary>
	public static Vector3 LoadPresent(int location)
	{
		string key = "Present" + location;
		return new Vector3(PlayerPrefs.GetInt(key + "x", 1), PlayerPrefs.GetInt(key + "y", 1), PlayerPrefs.GetInt(key + "z", 1));
	}

	public static void SavePresent(int location, int x, int y, int z)
	{
		string key = "Present" + location;
		PlayerPrefs.SetInt(key + "x", x);
		PlayerPrefs.SetInt(key + "y", y);
		PlayerPrefs.SetInt(key + "z", z);
	}

	/// <summary>
	/// Leaves the game for the menu at page _stageToLoad: removes the bombs, blasts and beams, hides
	/// everything under GameManagers (the root stays active, so MenuManager.OpenLevelScene finds it
	/// again) and brings the menu back.
	/// </summary>
	public static void StartLoadingMenu(int _stageToLoad)
	{
		Debug.Log("Back to the menu, page " + _stageToLoad);
		buildRequested = false;
		buildArmed = false;
		ClearLeftovers();
		ClearBeams();
		StopShake();
		Allert.Stop();
		MagnifyingGlass._Destroy();
		BombManager.ApplyDamageBool = false;
		_currentProcess = ProcessBomb.PlacingBombs;
		resultShown = false;

		GameObject menuRoot = null;
		if (_this)
		{
			menuRoot = _this.menu;
			foreach (Transform child in _this.transform.root)
				child.gameObject.SetActiveRecursively(false);
		}
		if (menuRoot == null && MenuManager._this)
			menuRoot = MenuManager._this.gameObject;
		if (menuRoot)
		{
			menuRoot.SetActiveRecursively(true);
			MenuManager.SetIsmenuScene(true);
			MenuManager.FuturePageMenu = _stageToLoad;
			menuRoot.GetComponent<MenuManager>().Restart();
		}
	}

	/// <summary>Starts a shake (counted in ShakeCount): the world camera shakes a little for ShakeFrames frames.</summary>
	public static void StartShake()
	{
		Camera cam = Prefabs.WorldCamera;
		if (!cam)
			return;
		ShakeCount++;
		if (shakeFramesLeft <= 0)
			cameraRest = cam.transform.position;
		shakeFramesLeft = ShakeFrames;
	}

	static void UpdateShake()
	{
		if (shakeFramesLeft <= 0)
			return;
		shakeFramesLeft--;
		Camera cam = Prefabs.WorldCamera;
		if (!cam)
		{
			shakeFramesLeft = 0;
			return;
		}
		if (shakeFramesLeft == 0)
		{
			cam.transform.position = cameraRest;
			return;
		}
		float a = ShakeAmplitude * shakeFramesLeft / ShakeFrames;
		float dx = shakeFramesLeft % 2 == 0 ? a : -a;
		float dy = shakeFramesLeft % 4 < 2 ? a : -a;
		cam.transform.position = new Vector3(cameraRest.x + dx, cameraRest.y + dy, cameraRest.z);
	}

	static void StopShake()
	{
		if (shakeFramesLeft > 0 && Prefabs.WorldCamera)
			Prefabs.WorldCamera.transform.position = cameraRest;
		shakeFramesLeft = 0;
		ShakeCount = 0;
	}

	// The bombs (placed, dragged, their sign) and the blasts and their sounds.
	static void ClearLeftovers()
	{
		for (int i = 0; i < allBombs.Length; i++)
		{
			if (allBombs[i])
				Destroy(allBombs[i].gameObject);
		}
		if (BombManager._currentBomb)
			Destroy(BombManager._currentBomb.gameObject);
		BombManager._currentBomb = null;
		if (Bomb._currentSign)
			Destroy(Bomb._currentSign);
		if (Prefabs._Explosion != null)
		{
			foreach (GameObject blast in Prefabs._Explosion)
			{
				if (!blast)
					continue;
				// Found active, then hidden, so the next Find moves on before the end of the frame.
				for (int n = 0; n < 1000; n++)
				{
					GameObject clone = GameObject.Find(blast.name + "(Clone)");
					if (!clone)
						break;
					clone.SetActive(false);
					Destroy(clone);
				}
			}
		}
		GameObject sounds = GameObject.Find("SoundsExplosion");
		if (sounds)
		{
			foreach (Transform child in sounds.transform)
				Destroy(child.gameObject);
		}
	}

	static void ClearBeams()
	{
		if (_beams != null)
		{
			for (int i = 0; i < _beams.Length; i++)
			{
				if (_beams[i])
					Destroy(_beams[i].gameObject);
			}
		}
		_beams = new Beam[0];
	}
}
