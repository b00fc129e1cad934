using UnityEngine;

/// <summary>
/// The alert line shown over the game: 0 no bomb placed, 1 no bomb on that material, 2 that beam
/// has a bomb already. It fades in (opening), stays (waiting), fades out (closing) and is hidden
/// (stop); GameManager drives it each frame with UpdateAllert. The text is a mesh on
/// GameManager.AllertObject (a child of the game's UI), set by GameManager when it wakes.
/// </summary>
public class Allert
{
	public static StateAllert _currentState = StateAllert.stop;
	public static GameObject AllertObject;
	public static int _currentAllert = -1;

	static readonly string[] texts = { "Place a bomb first", "No bomb on this material", "This beam has a bomb already" };
	const float FadeTime = 0.25f;
	const float ShowTime = 1.5f;
	static float timer;

	public static void ViewAllert(int id)
	{
		if (id < 0 || id >= texts.Length)
			return;
		// Asked again while it shows (BombManager asks each frame a bomb is over a wrong beam): it
		// only stays up longer.
		if (id == _currentAllert && (_currentState == StateAllert.opening || _currentState == StateAllert.waiting))
		{
			if (_currentState == StateAllert.waiting)
				timer = 0f;
			return;
		}
		_currentAllert = id;
		_currentState = StateAllert.opening;
		timer = 0f;
		Debug.Log("Allert: " + texts[id]);
		if (AllertObject)
		{
			AllertObject.SetActive(true);
			Material look = null;
			if (Prefabs._GamePlayMaterials != null && Prefabs._GamePlayMaterials.Length > 5)
				look = Prefabs._GamePlayMaterials[5];
			MeshCreator.SetMesh(texts[id], AllertObject, MeshCreator.Types.textmedium, look, false, MeshCreator.EAlignText.center);
			SetAlpha(0f);
		}
	}

	public static void HideAllert()
	{
		if (_currentState == StateAllert.opening || _currentState == StateAllert.waiting)
		{
			_currentState = StateAllert.closing;
			timer = 0f;
		}
	}

	/// <summary>Hides the alert at once (a new level, back to the menu).</summary>
	public static void Stop()
	{
		_currentState = StateAllert.stop;
		_currentAllert = -1;
		timer = 0f;
		if (AllertObject)
			AllertObject.SetActive(false);
	}

	public static void UpdateAllert()
	{
		switch (_currentState)
		{
			case StateAllert.opening:
				timer += Time.deltaTime;
				if (timer >= FadeTime)
				{
					SetAlpha(1f);
					_currentState = StateAllert.waiting;
					timer = 0f;
				}
				else
					SetAlpha(timer / FadeTime);
				break;
			case StateAllert.waiting:
				timer += Time.deltaTime;
				if (timer >= ShowTime)
				{
					_currentState = StateAllert.closing;
					timer = 0f;
				}
				break;
			case StateAllert.closing:
				timer += Time.deltaTime;
				if (timer >= FadeTime)
					Stop();
				else
					SetAlpha(1f - timer / FadeTime);
				break;
		}
	}

	static void SetAlpha(float alpha)
	{
		if (AllertObject)
			MeshCreator.ColorButtonAlpha(AllertObject, new Color(1f, 1f, 1f, alpha), true);
	}
}
