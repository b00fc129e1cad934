/*
 * Sizes a background object to cover the camera's view at depth 5. Awake runs it on its own
 * object, and other code can call it statically on any object.
 */
using UnityEngine;

public class FonScale : MonoBehaviour
{
	public static FonScale _this;
	public bool LevelScene;
	public bool FadePlateSpecial;

	public void Awake()
	{
		_this = this;
		St(gameObject, FadePlateSpecial);
	}

	public static void St(GameObject _GO, bool _FadePlateSpecial)
	{
		Camera cam = Camera.main;
		if (!Camera.main)
		{
			cam =  Prefabs.MainCamera;
		}
		// rightvertex is the top-right screen corner in world space, so h is minus half the view.
		// A corner 3 right and 2 up of the camera gives h = (-3, -2) and a scale of (6, 4).
		Vector2 rightvertex = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight, 5));
		Vector2 h = new Vector2(cam.transform.position.x - rightvertex.x,  cam.transform.position.y - rightvertex.y);
		if (_FadePlateSpecial)
		{
			// Scales the last instance to wake, not _GO, to twice _GO's height by that height.
			_this.transform.localScale = new Vector3(2f*_GO.transform.localScale.y,  _GO.transform.localScale.y, 1f);
		}
		else
		{
			if(_GO.name=="BackGround")
			{
				_GO.transform.localScale = new Vector3(h.x*-2f, h.y*-2f, 0.1f);
			}
			else
			{
				_GO.transform.localScale = new Vector3(h.x*-2f, h.y*-2f , 0.1f);
			}
			if (_GO.name == "FONS")
			{
				_GO.transform.localScale = new Vector3(h.x*-2.52f, h.y*-2.5f, 0.1f);
			}

		}
		
	}
}
