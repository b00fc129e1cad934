using UnityEngine;

/// <summary>
/// Holds the objects of a scene that the scripts reach through static fields. Each scene has its own
/// Prefabs; its inspector fields are copied to the statics when it wakes and each time it is enabled
/// again, so the menu and the game each find their own objects. A field left empty keeps the static.
/// </summary>
public class Prefabs : MonoBehaviour
{
	public GameObject[] setButtons;
	public GameObject[] setLines;
	public Material[] setGamePlayMaterials;
	public Bomb[] setBomb;
	public GameObject[] setExplosion;
	public GameObject setplane;
	public Texture[] setPlusMinus;
	public string[] setnameMaterial = new string[] { "CEMENT", "METAL" };
	public Camera setMainCamera;
	public Camera setWorldCamera;
	public GameObject[] setLevelbars;
	public TextMesh[] set3DText;
	public GameObject[] setBanner;
	public GameObject[] setFlashPlanes;
	public string[] setPlistFile;
	public GameObject setAllBeams;

	public static GameObject[] _Buttons;
	public static GameObject[] _Lines;
	public static Material[] _GamePlayMaterials;
	public static Bomb[] _Bomb;
	public static GameObject[] _Explosion;
	public static GameObject _plane;
	public static Texture[] _PlusMinus;
	public static string[] nameMaterial;
	public static Camera MainCamera;
	public static Camera WorldCamera;
	public static GameObject[] _Levelbars;
	public static TextMesh[] _3DText;
	public static GameObject[] Banner;
	public static GameObject[] _FlashPlanes;
	public static string[] PlistFile;
	public static GameObject AllBeams;

	/// <summary>
	/// Row = location (Earth 0-9, Moon 10-16), column 0 = that location, column 1 = the location to
	/// finish before it (-1: always open). Earth runs 6, 5, 7, 0 and 8, 4, 3, 2, 1; the Moon 13, 14,
	/// 10, 11, 12, 16, 15.
	/// </summary>
	public static int[,] Order = new int[17, 2] {
		{0, 7}, {1, 2}, {2, 3}, {3, 4}, {4, 8}, {5, 6}, {6, -1}, {7, 5}, {8, -1}, {9, -1},
		{10, 14}, {11, 10}, {12, 11}, {13, -1}, {14, 13}, {15, 16}, {16, 12} };

	/// <summary>
	/// Location number to level file number: each location has the files of its own number.
	/// </summary>
	public static int[] OrderLevel = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };

	public void Awake()
	{
		if (setButtons != null && setButtons.Length > 0) _Buttons = setButtons;
		if (setLines != null && setLines.Length > 0) _Lines = setLines;
		if (setGamePlayMaterials != null && setGamePlayMaterials.Length > 0) _GamePlayMaterials = setGamePlayMaterials;
		if (setBomb != null && setBomb.Length > 0) _Bomb = setBomb;
		if (setExplosion != null && setExplosion.Length > 0) _Explosion = setExplosion;
		if (setplane) _plane = setplane;
		if (setPlusMinus != null && setPlusMinus.Length > 0) _PlusMinus = setPlusMinus;
		if (setnameMaterial != null && setnameMaterial.Length > 0) nameMaterial = setnameMaterial;
		if (setMainCamera) MainCamera = setMainCamera;
		if (setWorldCamera) WorldCamera = setWorldCamera;
		if (setLevelbars != null && setLevelbars.Length > 0) _Levelbars = setLevelbars;
		if (set3DText != null && set3DText.Length > 0) _3DText = set3DText;
		if (setBanner != null && setBanner.Length > 0) Banner = setBanner;
		if (setFlashPlanes != null && setFlashPlanes.Length > 0) _FlashPlanes = setFlashPlanes;
		if (setPlistFile != null && setPlistFile.Length > 0) PlistFile = setPlistFile;
		if (setAllBeams) AllBeams = setAllBeams;
	}

	void OnEnable()
	{
		Awake();
	}
}
