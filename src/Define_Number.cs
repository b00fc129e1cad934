/*
 * A numbered level button that registers with its grandparent's Select_level and becomes the
 * active number when pressed. Each release increments flag, and a release made while flag is 3 and
 * this number is active also starts the menu fade.
 */
using UnityEngine;

public class Define_Number : MonoBehaviour
{
	public Select_level Select_level;
	int number;
	MenuManager MenuManage;
	void Start()
	{
		Select_level =	gameObject.transform.parent.parent.GetComponent<Select_level>();
		// Drops the first character and the last four, so a name like "a12bcde" gives 12.
		number = int.Parse(gameObject.name.Substring(1, gameObject.name.Length - 5));
		Select_level.AddElement(number, gameObject);
		MenuManage = gameObject.transform.root.gameObject.GetComponent<MenuManager>();
	}


	void Update()
	{
		if (Buttonclick.GetEnable())
		{

			if (ButtonClass.ButtonDown(gameObject))
			{
				Select_level.SetActiveNumber(number);
			}
			if (ButtonClass.ButtonUp(gameObject))
			{
				if ((Select_level.flag==3) & (Select_level.ActiveNumber == number))
				{
					MenuManage._currentFadeFlash = FadeFlash.IN;
				}
				Select_level.flag++;
			}
		}
	}
}
