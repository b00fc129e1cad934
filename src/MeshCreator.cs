using UnityEngine;

/// <summary>
/// Builds the flat meshes of sprites and texts: the geometry, uv and vertex colours only. A sprite
/// is a unit quad centred on the object's origin (its transform's scale sizes it); its uv come
/// from the frame table that ReadImages fills. The mesh is named after the frame or the text.
/// </summary>
public static class MeshCreator
{
	public enum Types { Easy, EasyMir, three, threeMir, textlarge, textmedium, plistData }
	public enum EAlignText { left, center, right }

	// Text: character height and fixed advance in local units, for each text size.
	const float largeHeight = 1f, largeAdvance = 0.6f;
	const float mediumHeight = 0.6f, mediumAdvance = 0.36f;
	// Three-part quad: share of the width each cap takes.
	const float capWidth = 0.25f;

	public static void SetMesh(string name, GameObject go, Types type, Material material)
	{
		SetMesh(name, go, type, material, false, EAlignText.center);
	}

	public static void SetMesh(string name, GameObject go, Types type, Material material, bool keepColor)
	{
		SetMesh(name, go, type, material, keepColor, EAlignText.center);
	}

	/// <summary>
	/// Builds go's mesh for name: a frame name for the sprite types, the text itself for textlarge
	/// and textmedium (align places the text's left end, centre or right end at the origin; the
	/// sprite types ignore it). keepColor keeps the colour the mesh had (as ColorButton or a fade left
	/// it) instead of starting white. material, when given, becomes the renderer's material.
	/// </summary>
	public static void SetMesh(string name, GameObject go, Types type, Material material, bool keepColor, EAlignText align)
	{
		if (go == null)
			return;
		if (name == null)
			name = "";
		MeshFilter filter = go.GetComponent<MeshFilter>();
		if (filter == null)
			filter = go.AddComponent<MeshFilter>();
		MeshRenderer meshRenderer = go.GetComponent<MeshRenderer>();
		if (meshRenderer == null)
			meshRenderer = go.AddComponent<MeshRenderer>();
		if (material != null)
			meshRenderer.material = material;

		Mesh mesh = filter.mesh;
		Color color = Color.white;
		if (keepColor && mesh.colors != null && mesh.colors.Length > 0)
			color = mesh.colors[0];

		int quads;
		Vector3[] vertices;
		Vector2[] uv;
		switch (type)
		{
			case Types.textlarge:
			case Types.textmedium:
			{
				float h = type == Types.textlarge ? largeHeight : mediumHeight;
				float adv = type == Types.textlarge ? largeAdvance : mediumAdvance;
				float width = name.Length * adv;
				float x0 = align == EAlignText.left ? 0f : (align == EAlignText.right ? -width : -width / 2f);
				quads = name.Length;
				vertices = new Vector3[quads * 4];
				uv = new Vector2[quads * 4];
				for (int i = 0; i < quads; i++)
				{
					// Each character is a cell of a 16 x 16 grid font ordered by character code.
					int c = name[i] & 255;
					float u = (c % 16) / 16f, v = 1f - (c / 16 + 1) / 16f;
					Quad(vertices, uv, i, x0 + i * adv, x0 + (i + 1) * adv, -h / 2f, h / 2f, u, u + 1f / 16f, v, v + 1f / 16f);
				}
				break;
			}
			case Types.three:
			case Types.threeMir:
			{
				float u0, u1, v0, v1;
				FrameUV(name, type == Types.threeMir, out u0, out u1, out v0, out v1);
				float du = (u1 - u0) / 3f;
				quads = 3;
				vertices = new Vector3[12];
				uv = new Vector2[12];
				Quad(vertices, uv, 0, -0.5f, -0.5f + capWidth, -0.5f, 0.5f, u0, u0 + du, v0, v1);
				Quad(vertices, uv, 1, -0.5f + capWidth, 0.5f - capWidth, -0.5f, 0.5f, u0 + du, u1 - du, v0, v1);
				Quad(vertices, uv, 2, 0.5f - capWidth, 0.5f, -0.5f, 0.5f, u1 - du, u1, v0, v1);
				break;
			}
			default:
			{
				float u0, u1, v0, v1;
				FrameUV(name, type == Types.EasyMir, out u0, out u1, out v0, out v1);
				quads = 1;
				vertices = new Vector3[4];
				uv = new Vector2[4];
				Quad(vertices, uv, 0, -0.5f, 0.5f, -0.5f, 0.5f, u0, u1, v0, v1);
				break;
			}
		}

		int[] triangles = new int[quads * 6];
		Color[] colors = new Color[quads * 4];
		for (int i = 0; i < quads; i++)
		{
			triangles[i * 6] = i * 4;
			triangles[i * 6 + 1] = i * 4 + 2;
			triangles[i * 6 + 2] = i * 4 + 1;
			triangles[i * 6 + 3] = i * 4;
			triangles[i * 6 + 4] = i * 4 + 3;
			triangles[i * 6 + 5] = i * 4 + 2;
		}
		for (int i = 0; i < colors.Length; i++)
			colors[i] = color;

		mesh.Clear();
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.colors = colors;
		mesh.name = name;
	}

	/// <summary>Sets every vertex colour of go's mesh; an object without a mesh is left alone.</summary>
	public static void ColorButton(GameObject go, Color color)
	{
		Mesh mesh = GetMesh(go);
		if (mesh == null)
			return;
		Color[] colors = new Color[mesh.vertices.Length];
		for (int i = 0; i < colors.Length; i++)
			colors[i] = color;
		mesh.colors = colors;
	}

	/// <summary>
	/// Sets the alpha of go's vertex colours to color.a; keepRGB keeps each vertex's colour,
	/// otherwise the colour becomes color's.
	/// </summary>
	public static void ColorButtonAlpha(GameObject go, Color color, bool keepRGB)
	{
		Mesh mesh = GetMesh(go);
		if (mesh == null)
			return;
		Color[] old = mesh.colors;
		Color[] colors = new Color[mesh.vertices.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			Color c = color;
			if (keepRGB)
			{
				c = (old != null && i < old.Length) ? old[i] : Color.white;
				c.a = color.a;
			}
			colors[i] = c;
		}
		mesh.colors = colors;
	}

	static Mesh GetMesh(GameObject go)
	{
		if (go == null)
			return null;
		MeshFilter filter = go.GetComponent<MeshFilter>();
		if (filter == null)
			return null;
		return filter.mesh;
	}

	// The frame's uv rectangle (v up, the plist's y down); the whole texture for a name no atlas
	// holds. mirror swaps left and right.
	static void FrameUV(string name, bool mirror, out float u0, out float u1, out float v0, out float v1)
	{
		u0 = 0f; u1 = 1f; v0 = 0f; v1 = 1f;
		ReadImages.Frame f = ReadImages.GetFrame(name);
		if (f != null && f.textureSize.x > 0 && f.textureSize.y > 0)
		{
			u0 = f.rect.x / f.textureSize.x;
			u1 = (f.rect.x + f.rect.width) / f.textureSize.x;
			v1 = 1f - f.rect.y / f.textureSize.y;
			v0 = 1f - (f.rect.y + f.rect.height) / f.textureSize.y;
		}
		if (mirror)
		{
			float t = u0;
			u0 = u1;
			u1 = t;
		}
	}

	// Quad number i: corners bottom-left, bottom-right, top-right, top-left.
	static void Quad(Vector3[] vertices, Vector2[] uv, int i, float x0, float x1, float y0, float y1, float u0, float u1, float v0, float v1)
	{
		vertices[i * 4] = new Vector3(x0, y0, 0f);
		vertices[i * 4 + 1] = new Vector3(x1, y0, 0f);
		vertices[i * 4 + 2] = new Vector3(x1, y1, 0f);
		vertices[i * 4 + 3] = new Vector3(x0, y1, 0f);
		uv[i * 4] = new Vector2(u0, v0);
		uv[i * 4 + 1] = new Vector2(u1, v0);
		uv[i * 4 + 2] = new Vector2(u1, v1);
		uv[i * 4 + 3] = new Vector2(u0, v1);
	}
}
