/*
 * At start, passes white with zero alpha to MeshCreator.ColorButton and stores the object in the
 * parent Planet's Cities at ID.
 */
using UnityEngine;

public class Define_City : MonoBehaviour
{
	public int ID;
	Planet Pl;
	void Start()
	{
		Color MyC = new Color(1f, 1f, 1f, 0f);
		MeshCreator.ColorButton(gameObject, MyC);
		Pl = gameObject.transform.parent.GetComponent<Planet>();

		Pl.Cities[ID] = gameObject;
	}
}
