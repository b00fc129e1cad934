using UnityEngine;

/// <summary>
/// The touch state of the game scene, kept in statics and brought up to date in Update each frame
/// (the scene creates this behaviour first, so it updates before the other game scripts). One
/// finger: the pointer and Fire1. The game UI is seen through Prefabs.MainCamera (finger 0), the
/// beams and bombs through Prefabs.WorldCamera (finger 2); in the menu scene both are Camera.main,
/// as in ButtonClass.
/// </summary>
public class ScreenEngine : MonoBehaviour
{
	/// <summary>Fingers down: 1 while Fire1 is held, else 0.</summary>
	public static int countf;
	/// <summary>Frames since the touch began (0 on the press frame).</summary>
	public static int CheckFirstTouch = 1000;
	/// <summary>Moving once the finger has gone more than MoveDistance from where it began.</summary>
	public static StateScreenEngine _currentState = StateScreenEngine._null;
	/// <summary>
	/// Whether the touch acts on the back stage (the beams and bombs): set at each press unless it
	/// begins on a game button; a button that claims the touch clears it.
	/// </summary>
	public static bool workingOnBackStage = true;
	/// <summary>A banner or an ad is up: back stage touches and blockable buttons are ignored.</summary>
	public static bool Block;
	/// <summary>An overlay (store, banner, ad) is up: back stage touches are ignored.</summary>
	public static bool BlockZoom;
	/// <summary>Set to forget the current touch (the detonation starts); cleared on the next frame.</summary>
	public static bool reset;
	/// <summary>World point of the screen's top-right corner through the game UI camera.</summary>
	public static Vector2 CameraSizeXY1;
	/// <summary>World point of the screen's bottom-left corner through the game UI camera.</summary>
	public static Vector2 CameraSizeXY2;

	const float MoveDistance = 0.25f;
	// Depth of the touch point in front of the camera, as ButtonClass; x and y do not depend on it.
	const float Depth = 5f;
	static Vector3 startScreen;

	void Start()
	{
		UpdateCameraSize();
	}

	void Update()
	{
		UpdateCameraSize();
		countf = Input.GetButton("Fire1") ? 1 : 0;
		if (Input.GetButtonDown("Fire1"))
		{
			startScreen = Input.mousePosition;
			CheckFirstTouch = 0;
			workingOnBackStage = !IsOnButton(startScreen);
			// The beam the touch begins on and a fresh start for the drag, for BombManager's
			// tap-to-remove test.
			BombManager.FirstTouchBeam = CheckCollisionBeam();
			BombManager.AlreadyMovedBomb = false;
		}
		else if (CheckFirstTouch < 1000)
		{
			CheckFirstTouch++;
		}
		if (reset)
		{
			reset = false;
			CheckFirstTouch = 1000;
			startScreen = Input.mousePosition;
		}
		if (countf == 1 && DistanceFingerFromInitialPosition() > MoveDistance)
			_currentState = StateScreenEngine.Moving;
		else
			_currentState = StateScreenEngine._null;
	}

	static void UpdateCameraSize()
	{
		Camera cam = Prefabs.MainCamera;
		if (!cam)
			return;
		Vector3 topRight = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight, Depth));
		Vector3 bottomLeft = cam.ScreenToWorldPoint(new Vector3(0f, 0f, Depth));
		CameraSizeXY1 = new Vector2(topRight.x, topRight.y);
		CameraSizeXY2 = new Vector2(bottomLeft.x, bottomLeft.y);
	}

	/// <summary>
	/// Whether the finger touches go: its position ± half its scale in world x and y, through the
	/// camera that finger picks (0: the game UI, 2: the world). The flags:
	/// a - on the release frame only, at the release point (else while Fire1 is held);
	/// b - not while a banner or an ad blocks the screen (Block);
	/// c - on the press frame only, at the press point (else while Fire1 is held);
	/// d - the touch must also have begun on go.
	/// So a Button (a, d) fires once per tap, on release, when the tap began on it too.
	/// </summary>
	public static bool CheckCollisionFinger(int finger, GameObject go, bool a, bool b, bool c, bool d)
	{
		if (go == null || !go.active)
			return false;
		if (b && Block)
			return false;
		bool now;
		if (a)
			now = Input.GetButtonUp("Fire1");
		else if (c)
			now = Input.GetButtonDown("Fire1");
		else
			now = Input.GetButton("Fire1");
		if (!now)
			return false;
		Camera cam = CameraFor(finger);
		if (!Inside(cam, go, Input.mousePosition))
			return false;
		if (d && !Inside(cam, go, startScreen))
			return false;
		return true;
	}

	/// <summary>While the finger is on go.</summary>
	public static bool CheckCollisionFinger(int finger, GameObject go)
	{
		return CheckCollisionFinger(finger, go, false, false, false, false);
	}

	/// <summary>
	/// Index into GameManager._beams of the beam under the finger (the point inside the beam's own
	/// turned rectangle), or -1: no touch, the touch is not on the back stage, or an overlay is up.
	/// </summary>
	public static int CheckCollisionBeam()
	{
		if (Block || BlockZoom || !workingOnBackStage || !HasTouch())
			return -1;
		Beam[] beams = GameManager._beams;
		Camera cam = CameraFor(2);
		if (beams == null || !cam)
			return -1;
		Vector3 w = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Depth));
		for (int i = 0; i < beams.Length; i++)
		{
			if (beams[i] && beams[i].gameObject.active && beams[i].Contains(w.x, w.y))
				return i;
		}
		return -1;
	}

	/// <summary>The world point under the finger through the world camera; x = 100 when there is no touch.</summary>
	public static Vector3 GetWorldCameraClick()
	{
		Camera cam = CameraFor(2);
		if (!HasTouch() || !cam)
			return new Vector3(100f, 100f, 0f);
		return cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Depth));
	}

	/// <summary>
	/// The finger's position in world x and y, the same point as ButtonClass.Koord (ButtonBuy
	/// compares the two to tell a tap from a drag; StoreList moves its list by it).
	/// </summary>
	public static Vector2 GetClickPosition()
	{
		return ButtonClass.Koord();
	}

	/// <summary>World distance (through the world camera) from where the touch began to the finger.</summary>
	public static float DistanceFingerFromInitialPosition()
	{
		Camera cam = CameraFor(2);
		if (!cam)
			return 0f;
		Vector3 from = cam.ScreenToWorldPoint(new Vector3(startScreen.x, startScreen.y, Depth));
		Vector3 to = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Depth));
		return Vector2.Distance(new Vector2(from.x, from.y), new Vector2(to.x, to.y));
	}

	// The finger is down, or lifts on this frame (its point still counts).
	static bool HasTouch()
	{
		return Input.GetButton("Fire1") || Input.GetButtonUp("Fire1");
	}

	static Camera CameraFor(int finger)
	{
		if (MenuManager.IsMenuScene())
			return Camera.main;
		if (finger == 2)
			return Prefabs.WorldCamera;
		return Prefabs.MainCamera;
	}

	// The screen point inside go's bounds; an object turned about Y keeps its x extent, hence Abs.
	static bool Inside(Camera cam, GameObject go, Vector3 screen)
	{
		if (!cam)
			return false;
		Vector3 w = cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, Depth));
		Vector3 p = go.transform.position;
		Vector3 s = go.transform.lossyScale;
		return Mathf.Abs(w.x - p.x) <= Mathf.Abs(s.x) / 2f && Mathf.Abs(w.y - p.y) <= Mathf.Abs(s.y) / 2f;
	}

	// Whether a press begins on an active, enabled game button.
	static bool IsOnButton(Vector3 screen)
	{
		Camera cam = CameraFor(0);
		foreach (Button but in ButtonManager._buttons)
		{
			if (but && but.enabled && but._enabled && but.gameObject.active && Inside(cam, but.gameObject, screen))
				return true;
		}
		return false;
	}
}
