/*
 * Slides a rating panel into view or 50 units down out of it, keeping button input off while
 * shown; Escape hides it.
 */
using UnityEngine;

public class Rate : MonoBehaviour
{
	static Rate _this;
	static bool shown;
	void Awake(){
		_this=this;
	}
	public static void Show(){
		shown=true;
		_this.transform.localPosition=new Vector3(0,0,0);
		Buttonclick.SetEnable(false);
	}
	public static void Hide(){
		shown=false;
		_this.transform.localPosition=new Vector3(0,-50,0);
		Buttonclick.SetEnable(true);
	}
	void Update(){
		if(shown && Input.GetKeyDown(KeyCode.Escape))
			Hide();
		if(shown && Buttonclick.GetEnable())
		Buttonclick.SetEnable(false);
	}
}
