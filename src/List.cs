/*
 * Pages Scroollist sideways across five pages spaced 13.5 apart. While the press stays on this
 * rectangle and off back, the list follows the pointer's x. On release, Driver eases the list to a
 * chosen page, or back inside Min and Max.
 */
using UnityEngine;

public class List : MonoBehaviour
{
	public bool scrool = false;
	public bool beforescroll = false;
	public Vector2 Before, Now, startpoint;
	public Transform Scroollist;
	public float Min = -50.0f;
	public float Max = 14f;
	float Speed;
	public float maxSpeed = 50.0f;
	public int TargPos = 2;
	bool DriveBool = false;
	public GameObject back;
	int Counter;
	int Side = 0;
	public bool Button(GameObject GO)
	{
		Rect ScreenButton = new Rect(gameObject.transform.position.x - gameObject.transform.localScale.x / 2, gameObject.transform.position.y - gameObject.transform.localScale.y / 2, gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		if (Input.GetButton("Fire1"))
		{
			Vector3 temp = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
			if (ScreenButton.Contains(new Vector2(temp.x, temp.y)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}

	}

	public int Target(float Scrx)
	{
		// Page p sits at x = (2 - p) * 13.5, so x 13.5 gives 1, 0 gives 2, -27 gives 4, and -54
		// clamps to 5.
		int page = (int)(2f - Mathf.Round(Scrx / 13.5f));
		if (page>5) page=5;
		if (page<1) page=1;
		return page;
	}

	/// <summary>
	/// Update's release branch refreshes this field before any Driver call; the drag branch uses a
	/// separate local of the same name.
	/// </summary>
	Vector3 ret;
	void Driver(float NewTarget)
	{
		Counter = 0;
		// Moves at full speed beyond 6 units and slows in proportion closer in. When the list is
		// within one step of the target on both sides, Counter reaches 2, and the list snaps and
		// stops.
		if (Mathf.Abs(Scroollist.position.x - NewTarget ) > 6f)
		{
			Speed = maxSpeed * Time.deltaTime;
		}
		else
		{
			Speed = maxSpeed * Time.deltaTime * Mathf.Abs(Scroollist.position.x - NewTarget)/6f;
		}
		if (Scroollist.position.x > NewTarget + Speed)
		{
			ret.x -= Speed;		
		}
		else
		{
			Counter++;
		}

		if (Scroollist.position.x < NewTarget - Speed)
		{
			ret.x += Speed;
		}
		else
		{
			Counter++;
		}
		if (Counter == 2)
		{
			ret.x = NewTarget;
			DriveBool = false;
		}


		Scroollist.position = ret;
	}
	
	void Update()
	{
		if (Buttonclick.GetEnable())
		{
			// Keeping last frame's press lets the first pressed frame reset Now and startpoint, so
			// the list doesn't jump.
			beforescroll = scrool;
			if ((Button(gameObject))&(!ButtonClass.Button(back)))
			{
				scrool = true;
			}
			else
			{
				scrool = false;
			}

			if (scrool)
			{
				if (!beforescroll)
				{
					Now = ButtonClass.Koord();
					startpoint = Now;
				}

				Before = Now;
				Now = ButtonClass.Koord();
				Vector3 ret = Scroollist.transform.position;
				ret.x += Now.x - Before.x;

				Scroollist.position = ret;
				Side = 0;

			}
			else
			{
				ret = new Vector3(Scroollist.transform.position.x, Scroollist.transform.position.y, Scroollist.transform.position.z);
				// A drag over 1.5 snaps to the nearest page, and one of 0.5 to 1.5 turns one page
				// against the drag direction within 1 to 5. Shorter drags leave DriveBool as it
				// was.
				if (beforescroll && (Mathf.Abs((Now - startpoint).x) > 1.5f))
				{
					DriveBool = true;
					TargPos = Target(Scroollist.position.x);
				}
				else
					if (beforescroll && (Mathf.Abs((Now - startpoint).x) > 0.5f))
					{
						DriveBool = true;
						if (((Now - startpoint).x > 0f) && (Target(Scroollist.position.x) > 1)) { Side = -1; }
						if (((Now - startpoint).x < 0f) && (Target(Scroollist.position.x) < 5)) { Side = +1; }

						TargPos = Target(Scroollist.position.x) + Side;
					}

				if (ret.x > Max) Driver(Max);
				if (ret.x < Min) Driver(Min);

				if (DriveBool) Driver((2 - TargPos) * 13.5f);

			}
		}
	}
}
