using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Reads a level file from StreamingAssets, in the format SaveData writes: per beam "Material<i>"
/// and the lines material, angle (radians), height, width, x0, y0 (level units), each name on its
/// own line followed by its value; then "conditionDescription", the line "Conditional height=...,
/// right=..., checkRight=..., left=..., checkLeft=...", dynamitesCount, scale and LevelHeigth.
/// Numbers may use "." or "," as decimal separator (SaveData writes with the current culture).
/// </summary>
public static class ReadData
{
	public static int CountBox;
	public static string[] _material = new string[200];
	public static float[] _angle = new float[200];
	public static float[] _height = new float[200];
	public static float[] _width = new float[200];
	public static float[] startX = new float[200];
	public static float[] startY = new float[200];
	public static float _scaleLevel;
	public static float _LevelHeigth;
	public static int dynamitesCount;
	/// <summary>The bar's height from the Conditional line.</summary>
	public static float height;
	public static float checkLeft;
	public static float checkRight;
	public static float left;
	public static float right;

	public static void LoadLevelFile(string folder, string fileName)
	{
		CountBox = 0;
		_scaleLevel = 0;
		_LevelHeigth = 0;
		dynamitesCount = 0;
		height = 0;
		checkLeft = 0;
		checkRight = 0;
		left = 0;
		right = 0;

		string text = MenuManager.LoadAndroid(folder + "/" + fileName);
		if (string.IsNullOrEmpty(text))
		{
			Debug.Log("Level file not found: " + folder + "/" + fileName);
			return;
		}
		string[] lines = text.Replace("\r", "").Split('\n');
		int beam = -1;
		for (int i = 0; i < lines.Length; i++)
		{
			string name = lines[i].Trim();
			string value = i + 1 < lines.Length ? lines[i + 1].Trim() : "";
			if (name.StartsWith("Conditional"))
			{
				ReadCondition(name.Substring("Conditional".Length));
				continue;
			}
			if (IsBeamName(name))
			{
				beam = CountBox;
				CountBox++;
				_material[beam] = value;
				_angle[beam] = 0;
				_height[beam] = 0;
				_width[beam] = 0;
				startX[beam] = 0;
				startY[beam] = 0;
				i++;
				continue;
			}
			switch (name)
			{
				case "angle": if (beam >= 0) _angle[beam] = Number(value); break;
				case "height": if (beam >= 0) _height[beam] = Number(value); break;
				case "width": if (beam >= 0) _width[beam] = Number(value); break;
				case "x0": if (beam >= 0) startX[beam] = Number(value); break;
				case "y0": if (beam >= 0) startY[beam] = Number(value); break;
				case "dynamitesCount": dynamitesCount = Mathf.RoundToInt(Number(value)); break;
				case "scale": _scaleLevel = Number(value); break;
				case "LevelHeigth": _LevelHeigth = Number(value); break;
				default: continue;
			}
			i++;
		}
	}

	// " height=6, right=0, checkRight=0, left=0, checkLeft=0": the fields are parted by ", ", so a
	// decimal comma inside a number stays with its number.
	static void ReadCondition(string line)
	{
		string[] fields = line.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string field in fields)
		{
			int eq = field.IndexOf('=');
			if (eq < 0)
				continue;
			float v = Number(field.Substring(eq + 1));
			switch (field.Substring(0, eq).Trim())
			{
				case "height": height = v; break;
				case "right": right = v; break;
				case "checkRight": checkRight = v; break;
				case "left": left = v; break;
				case "checkLeft": checkLeft = v; break;
			}
		}
	}

	// "Material" followed by the beam's number.
	static bool IsBeamName(string name)
	{
		if (!name.StartsWith("Material") || name.Length == "Material".Length)
			return false;
		for (int i = "Material".Length; i < name.Length; i++)
			if (!char.IsDigit(name[i]))
				return false;
		return true;
	}

	static float Number(string s)
	{
		float v;
		// Some cultures write the minus as U+2212.
		s = s.Trim().Replace(',', '.').Replace('\u2212', '-');
		if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
			v = 0;
		return v;
	}
}
