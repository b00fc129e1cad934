using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Reads the sprite atlases (plist files in StreamingAssets/ImgXML) into one frame table that
/// MeshCreator looks names up in.
/// </summary>
public class ReadImages
{
	/// <summary>
	/// One sprite of an atlas: its rectangle in pixels as the plist gives it (x, y from the top-left
	/// corner of the texture) and that atlas's texture size.
	/// </summary>
	public class Frame
	{
		public string name;
		public Rect rect;
		public Vector2 textureSize;
	}

	/// <summary>Frame name -> frame, over every atlas read so far (a later atlas wins a shared name).</summary>
	public static Dictionary<string, Frame> Frames = new Dictionary<string, Frame>();

	// Values, keys and dictionaries in document order: <key>, <string>, <float>, <integer>, <real>,
	// <true/>, <false/>, <dict>, </dict>.
	static Regex tokens = new Regex(@"<(key|string|float|integer|real)>(.*?)</\1>|<(dict|/dict|dict/|true/|false/)>", RegexOptions.Singleline);
	static Regex numbers = new Regex(@"-?\d+(\.\d+)?");

	/// <summary>
	/// Reads ImgXML/plistFile (".plist" is added when missing), atlas number index of
	/// Prefabs.PlistFile, and adds its frames to the table. An empty name or a missing file adds nothing.
	/// </summary>
	public static void PrepareXML(string plistFile, int index)
	{
		if (string.IsNullOrEmpty(plistFile))
			return;
		if (!plistFile.EndsWith(".plist"))
			plistFile = plistFile + ".plist";
		string text = MenuManager.LoadAndroid("ImgXML/" + plistFile);
		if (string.IsNullOrEmpty(text))
			return;

		List<string> path = new List<string>();   // keys of the dictionaries we are in
		string key = null;                        // last key not yet given a value
		Vector2 size = Vector2.zero;
		List<Frame> read = new List<Frame>();
		Frame frame = null;

		foreach (Match m in tokens.Matches(text))
		{
			string tag = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[3].Value;
			string value = m.Groups[2].Value.Trim();
			if (tag == "key")
			{
				key = value;
				continue;
			}
			if (tag == "dict")
			{
				path.Add(key);
				key = null;
				// A dictionary directly inside "frames" is one sprite, named by its key.
				if (path.Count == 3 && path[1] == "frames")
				{
					frame = new Frame();
					frame.name = path[2];
				}
				continue;
			}
			if (tag == "/dict")
			{
				if (path.Count == 3 && frame != null)
				{
					read.Add(frame);
					frame = null;
				}
				if (path.Count > 0)
					path.RemoveAt(path.Count - 1);
				key = null;
				continue;
			}
			// A value (or <dict/>, <true/>, <false/>) for the pending key.
			if (key == "frame" && tag == "string" && frame != null && path.Count == 3)
			{
				float[] n = Numbers(value);
				if (n.Length >= 4)
					frame.rect = new Rect(n[0], n[1], n[2], n[3]);
			}
			else if (key == "size" && tag == "string" && path.Count == 2 && path[1] == "metadata")
			{
				float[] n = Numbers(value);
				if (n.Length >= 2)
					size = new Vector2(n[0], n[1]);
			}
			key = null;
		}

		// Without a texture size in the metadata, the frames' extent stands for it.
		if (size.x <= 0 || size.y <= 0)
		{
			foreach (Frame f in read)
			{
				size.x = Mathf.Max(size.x, f.rect.x + f.rect.width);
				size.y = Mathf.Max(size.y, f.rect.y + f.rect.height);
			}
		}
		foreach (Frame f in read)
		{
			f.textureSize = size;
			Frames[f.name] = f;
		}
	}

	/// <summary>
	/// The frame called name, also tried with ".png" added or removed; null when no atlas holds it.
	/// </summary>
	public static Frame GetFrame(string name)
	{
		if (name == null)
			return null;
		Frame f;
		if (Frames.TryGetValue(name, out f))
			return f;
		if (Frames.TryGetValue(name + ".png", out f))
			return f;
		if (name.EndsWith(".png") && Frames.TryGetValue(name.Substring(0, name.Length - 4), out f))
			return f;
		return null;
	}

	static float[] Numbers(string s)
	{
		MatchCollection mc = numbers.Matches(s);
		float[] n = new float[mc.Count];
		for (int i = 0; i < mc.Count; i++)
			n[i] = float.Parse(mc[i].Value, CultureInfo.InvariantCulture);
		return n;
	}
}
