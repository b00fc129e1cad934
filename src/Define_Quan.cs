/*
 * In Awake, finds the Volume on the object named like its parent and registers itself there under
 * ID.
 */
using UnityEngine;

public class Define_Quan : MonoBehaviour
{
	public int ID;
	public Volume Vol;
	void Awake()
	{
		Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>();
		Vol.AddElement(ID, gameObject);
	}

}
