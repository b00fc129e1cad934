/*
 * Registers the object with a MenuManager under ID at start, then walks its own hierarchy to fill
 * MshF with the MeshFilter of each rendered leaf whose name contains "Mesh".
 */
using UnityEngine;

public class DefineID : MonoBehaviour
{
	public int ID;
	public GameObject ForInGO;
	public MenuManager MenuManager;
	public MeshFilter[] MshF = new MeshFilter[100];
	int meshCount=0;
	void Start()
	{
		if (gameObject.transform.parent)
		{
			MenuManager = gameObject.transform.parent.GetComponent<MenuManager>();
		}
		else
		{
			// With no parent, the object deactivates itself and takes the manager from the object
			// named "Menu".
			Debug.Log("err"); gameObject.SetActive(false);
			MenuManager = GameObject.Find("Menu").GetComponent<MenuManager>();
		}
		MenuManager.AddElement(ID, gameObject);
		meshCount=0;
		CollectMeshFilters(gameObject, 0f);
	}

/// <summary>
/// Ignores inc: walks the hierarchy and collects the MeshFilter of each
/// rendered leaf whose name contains "Mesh".
/// </summary>
public void CollectMeshFilters(GameObject GO, float inc)
{
    if (GO.transform.childCount > 0)
    {
        foreach (Transform element in GO.transform)
        {
            CollectMeshFilters(element.gameObject, inc);
        }
    }
    else if (GO.renderer && GO.name.IndexOf("Mesh") > -1)   
    {
        meshCount++;
        // The count goes up before the store, so filters fill slots 1 upward and slot 0 stays
        // empty.
        MshF[meshCount] = GO.GetComponent<MeshFilter>();
    }
}
}
