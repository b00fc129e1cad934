using UnityEngine;

public class Heart : MonoBehaviour
{
	public Vector3 v3 = new Vector3(1f, 1f, 1f);
	float x1;
	public float ampl = 0.5f;
	public float speed = 10f;
	bool flag = true;
	/// <summary>
	/// Static, so Pause affects every heart. The pulse runs only while this is true, and it starts
	/// true.
	/// </summary>
	static bool paused = true;

	void Start()
	{
		// The starting x scale is the reference the pulse limits are measured from.
		v3 = gameObject.transform.localScale;
		x1 = v3.x;
	}

	public static void Pause(bool stop)
	{
		paused = stop;
	}


	void Update()
	{

		if (paused)
		{
			// flag chooses the direction. The guards keep x between 0.5 and 1.5 of the starting
			// scale, and x and y change by the same amount.
			if ((v3.x - speed * Time.deltaTime <= ampl * x1) ) flag = false;
			if ((v3.x >  x1)) flag = true;
			if (flag)
			{
				if (v3.x - speed * Time.deltaTime > 0.5f * x1)
				{
					v3.y -= speed * Time.deltaTime;
					v3.x -= speed * Time.deltaTime;
				}
			}
			else
			{
				if (v3.x + speed * Time.deltaTime < 1.5f * x1)
				{
					v3.y += speed * Time.deltaTime;
					v3.x += speed * Time.deltaTime;
				}
			}

			gameObject.transform.localScale = v3;
		}
	}
}
