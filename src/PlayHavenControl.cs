/*
 * Logs a request for an ad placement, only when BannerControl.IsAd() is true or Place is 4.
 */
using UnityEngine;

public class PlayHavenControl : MonoBehaviour 
{
	static int[] NumberPlace=new int[15];
	static bool[,] EventPlace= new bool[15,10];
	static float Time1=0;
	static float TimeLimit=10;

	public static void CallPlace(int Place)
	{
		if(BannerControl.IsAd() || Place == 4)
			Debug.Log("PH: callplace "+Place+" N: "+MenuManager._PlayHavPlace[Place]);
	}
}
