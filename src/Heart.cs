using UnityEngine;

public class Heart : MonoBehaviour
{
	public Vector3 v3 = new Vector3(1f, 1f, 1f);
	float startScaleX;
	public float ampl = 0.5f;
	public float speed = 10f;
	bool shrinking = true;
	/// <summary>
	/// Static, so Pause affects every heart. The pulse runs only while this is true, and it starts
	/// true.
	/// </summary>
	static bool pulsing = true;

	void Start()
	{
		// The starting x scale is the reference the pulse limits are measured from.
		v3 = gameObject.transform.localScale;
		startScaleX = v3.x;
	}

	public static void Pause(bool on)
	{
		pulsing = on;
	}


	void Update()
	{

		if (pulsing)
		{
			// shrinking chooses the direction. The guards keep x between 0.5 and 1.5 of the starting
			// scale, and x and y change by the same amount.
			if ((v3.x - speed * Time.deltaTime <= ampl * startScaleX) ) shrinking = false;
			if ((v3.x >  startScaleX)) shrinking = true;
			if (shrinking)
			{
				if (v3.x - speed * Time.deltaTime > 0.5f * startScaleX)
				{
					v3.y -= speed * Time.deltaTime;
					v3.x -= speed * Time.deltaTime;
				}
			}
			else
			{
				if (v3.x + speed * Time.deltaTime < 1.5f * startScaleX)
				{
					v3.y += speed * Time.deltaTime;
					v3.x += speed * Time.deltaTime;
				}
			}

			gameObject.transform.localScale = v3;
		}
	}
}
