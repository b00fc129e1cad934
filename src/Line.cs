/*
 * Acts as a slider: while Fire1 is held over its rectangle, the pointer's x maps from 0 at the
 * left edge to 20 at the right, and the value goes to the parent's Volume.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
	public Volume Vol;

	public int ButtonUp(GameObject GO)
	{
		Rect ScreenButton = new Rect(gameObject.transform.position.x - gameObject.transform.localScale.x / 2, gameObject.transform.position.y - gameObject.transform.localScale.y / 2, gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		if (Input.GetButton("Fire1"))
		{
			Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
			if (ScreenButton.Contains(new Vector2(temp.x, temp.y)))
			{
				// Width 4 centred at x 0 with the pointer at 1: (1 - 0 - 2) / 4 = -0.25, then (1 -
				// 0.25) * 20 = 15.
				return (int)((1f - Mathf.Abs((temp.x - gameObject.transform.position.x - gameObject.transform.localScale.x / 2) / gameObject.transform.localScale.x)) * 20);
			}
			else
			{
				return -100;
			}
		}
		else
		{
			return -100;
		}
	}

	void Update()
	{
		// -100 marks no press or a press outside, and comparing with -90 tells it apart from 0 to
		// 20.
		if (ButtonUp(gameObject)>-90)
		{
			Vol = gameObject.transform.parent.gameObject.GetComponent<Volume>();
			Vol.Set(ButtonUp(gameObject));
		}
	}
}
