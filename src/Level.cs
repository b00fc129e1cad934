/// <summary>
/// The scale of the level being played. scale is world units per level unit (the level file's
/// scale / 21, the inverse of what SaveData.SaveAll writes); CenterBeamsX is the mean world x of
/// the beams, set by GameManager when it builds the level.
/// </summary>
public class Level
{
	public static float scale = 1f;
	public static float CenterBeamsX;
}
