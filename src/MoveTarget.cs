/*
 * Glides this object in the XY plane toward its parent Planet's TargetPos while Moved is set, then
 * snaps onto it and ends the move.
 */
using UnityEngine;

public class MoVeTarget : MonoBehaviour
{
	float framesLeft;
	public Planet Pl;
	Vector2 step;
	Vector3 v3=new Vector3(-15.25f,18.6f,-48.15f);
	Vector2 toTarget;
	Vector2 v2;
	public int i;
	public static bool city;
	public static float maxspeed=50;
	void Awake(){
		Pl=GameObject.Find(gameObject.transform.parent.name).GetComponent<Planet>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Pl.Moved){
			i=0;
			v3=gameObject.transform.position;
			v2.x=v3.x;v2.y=v3.y;
			toTarget= Pl.TargetPos- v2;
			// framesLeft is how many frames the remaining distance takes at maxspeed, so each step
			// covers one frame's worth.
			framesLeft=toTarget.magnitude/(maxspeed * Time.deltaTime);
			// Each step is maxspeed·deltaTime along the direction: at maxspeed 50 and deltaTime
			// 0.02, 1 unit per frame.
			step.x=Mathf.Abs((Pl.TargetPos.x-v2.x)/framesLeft);
			step.y=Mathf.Abs((Pl.TargetPos.y-v2.y)/framesLeft);
					if(Pl.TargetPos.x > v3.x + step.x /2)
						v3.x=v3.x+step.x;
					else i++;
					if(Pl.TargetPos.x < v3.x - step.x /2)
						v3.x=v3.x-step.x;
					else i++;
			
					if(Pl.TargetPos.y > v3.y + step.y /2)
						v3.y=v3.y+step.y;
					else i++;
					if(Pl.TargetPos.y < v3.y - step.y /2)
						v3.y=v3.y-step.y;
					else i++;
					// i counts checks that took no step; 4 means both axes are within half a step.
					// An inactive selected city then opens its block panel, Moon city 3 checking
					// entry 13.
					if(i==4){
						Pl.Moved=false;
						Pl.CityMoved=false;
						v3.x=Pl.TargetPos.x;
						v3.y=Pl.TargetPos.y;
						if(Pl.Activecity > -1)
						if(!MenuManager.citiesActive[Pl.Activecity+(MenuManager.EarthMoon-1)*10])
							Pl.SetBlock(Pl.Activecity);
					}
			gameObject.transform.position=v3;
		}
	}
}
