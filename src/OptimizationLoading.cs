using UnityEngine;

/// <summary>
/// Loads the game scene beside the menu ahead of time, so that MenuManager.OpenLevelScene finds
/// "GameManagers". The scene stays hidden until a level is opened.
/// </summary>
public static class OptimizationLoading
{
	public static void LoadLevelScene()
	{
		if (GameObject.Find("GameManagers") == null)
		{
			Application.LoadLevelAdditive("Level");
		}
	}
}
