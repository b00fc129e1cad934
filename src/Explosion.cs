/*
 * Plays an explosion's side effects once, on its first Update. These are an optional vibration, a
 * sound spawned under "SoundsExplosion", and a camera shake while ShakeCount is below 2.
 */
using UnityEngine;
public class Explosion : MeshMaker
{
	public int _speedTime = 0;
	public int _currentFrameToLoad=0;
	public int _scale = 0;
	public int onlyoneSound = 0;
	
	private float timer;
	
	void Start()
	{
		onlyoneSound = 0;
	}
	
	void Update()
	{
		if (onlyoneSound == 0)
		{
			if (PlayerPrefs.GetInt("OnVibra") == 1) iPhoneUtils.Vibrate();
			
			GameObject soundSource = Object.Instantiate(Prefabs._Explosion[2]) as GameObject;
			onlyoneSound = 1;
			soundSource.transform.parent = GameObject.Find("SoundsExplosion").transform;
       // Volume is SoundLevel/20, so a level of 10 gives 0.5. A "bigExplosion" scales this by 1.5,
       // giving 0.75.
       soundSource.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("SoundLevel")/20f;
			if (gameObject.name == "bigExplosion") soundSource.GetComponent<AudioSource>().volume = soundSource.GetComponent<AudioSource>().volume*1.5f;
			
            if (GameManager.ShakeCount < 2) GameManager.StartShake();
		}
		
	}
}
