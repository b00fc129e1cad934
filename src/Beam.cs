using UnityEngine;

/// <summary>
/// One beam of the structure, GameManager._beams[ID]. Its length is its local Y scale, its width
/// its local X scale, and it turns about Z. There is no physics: a damaged beam is replaced at once
/// by its pieces, which stay where they are; each piece is a new Beam of the same material added at
/// the end of GameManager._beams (the old slot keeps the destroyed beam, so the IDs of the other
/// beams and of the bombs on them do not change).
/// </summary>
public class Beam : MonoBehaviour
{
	public int ID;
	public string _Material;

	/// <summary>Length of beam a standard bomb takes out where it sits, in world units.</summary>
	public const float Gap = 0.2f;
	/// <summary>Pieces shorter than this, in world units, are not kept.</summary>
	public const float MinLength = 0.2f;

	/// <summary>
	/// Breaks the beam where the bomb sits: the bomb's position is taken along the beam and the beam
	/// is replaced by the two pieces on either side of it, Gap apart.
	/// </summary>
	public void DamageStandart(int beamId, Bomb bomb)
	{
		if (this == null || bomb == null)
			return;
		float half = transform.localScale.y / 2f;
		float ax, ay;
		Axis(out ax, out ay);
		Vector3 p = transform.position;
		Vector3 b = bomb.transform.position;
		float t = (b.x - p.x) * ax + (b.y - p.y) * ay;
		if (t < -half) t = -half;
		if (t > half) t = half;
		AddPiece(-half, t - Gap / 2f);
		AddPiece(t + Gap / 2f, half);
		Destroy(gameObject);
	}

	/// <summary>
	/// Replaces the beam by the pieces SuperBomb.BigBomb worked out, each (x1, y1, x2, y2) from one
	/// end to the other; x1 = -1000 means no piece.
	/// </summary>
	public void DamageSuper(int beamId, Vector4 coord, Vector4 coord2)
	{
		if (this == null)
			return;
		AddPiece(coord);
		AddPiece(coord2);
		Destroy(gameObject);
	}

	/// <summary>
	/// Makes a beam under Prefabs.AllBeams on the world layer and adds it to GameManager._beams;
	/// position and eulerAngles are world values, width and length its local X and Y scale.
	/// </summary>
	public static Beam Create(string material, Vector3 position, Vector3 eulerAngles, float width, float length)
	{
		int id = GameManager._beams == null ? 0 : GameManager._beams.Length;
		GameObject go = new GameObject("Beam" + id);
		go.layer = 0;
		if (Prefabs.AllBeams)
			go.transform.parent = Prefabs.AllBeams.transform;
		go.transform.position = position;
		go.transform.eulerAngles = eulerAngles;
		go.transform.localScale = new Vector3(width, length, 1f);
		Beam beam = go.AddComponent<Beam>();
		beam.ID = id;
		beam._Material = material;
		Material look = null;
		if (Prefabs._GamePlayMaterials != null && Prefabs._GamePlayMaterials.Length > 0)
			look = Prefabs._GamePlayMaterials[0];
		MeshCreator.SetMesh(material, go, MeshCreator.Types.Easy, look, false);
		if (GameManager._beams == null)
			GameManager._beams = new Beam[0];
		System.Array.Resize(ref GameManager._beams, id + 1);
		GameManager._beams[id] = beam;
		return beam;
	}

	/// <summary>The unit vector along the beam (its local Y axis) in world x and y.</summary>
	internal void Axis(out float ax, out float ay)
	{
		float r = transform.eulerAngles.z * Mathf.PI / 180f;
		ax = -Mathf.Sin(r);
		ay = Mathf.Cos(r);
	}

	/// <summary>The two end points of the beam's centre line in world x and y.</summary>
	internal void GetEnds(out Vector2 end1, out Vector2 end2)
	{
		float ax, ay;
		Axis(out ax, out ay);
		float half = transform.localScale.y / 2f;
		Vector3 p = transform.position;
		end1 = new Vector2(p.x + ax * half, p.y + ay * half);
		end2 = new Vector2(p.x - ax * half, p.y - ay * half);
	}

	/// <summary>Whether a world point lies on the beam: inside its own turned rectangle.</summary>
	internal bool Contains(float x, float y)
	{
		float ax, ay;
		Axis(out ax, out ay);
		Vector3 p = transform.position;
		float dx = x - p.x;
		float dy = y - p.y;
		// Along the beam (local Y) and across it (local X = (ay, -ax)).
		float along = dx * ax + dy * ay;
		float across = dx * ay - dy * ax;
		return Mathf.Abs(along) <= transform.localScale.y / 2f && Mathf.Abs(across) <= Mathf.Abs(transform.localScale.x) / 2f;
	}

	// The piece of this beam between the distances from and to along it, from its centre.
	void AddPiece(float from, float to)
	{
		if (to - from < MinLength)
			return;
		float ax, ay;
		Axis(out ax, out ay);
		float mid = (from + to) / 2f;
		Vector3 p = transform.position;
		Create(_Material, new Vector3(p.x + ax * mid, p.y + ay * mid, p.z), transform.eulerAngles, transform.localScale.x, to - from);
	}

	// The piece from (x, y) to (z, w); it lies on this beam's line, so it keeps the beam's turn.
	void AddPiece(Vector4 c)
	{
		if (c.x == -1000f)
			return;
		float dx = c.z - c.x;
		float dy = c.w - c.y;
		float length = Mathf.Sqrt(dx * dx + dy * dy);
		if (length < MinLength)
			return;
		Create(_Material, new Vector3((c.x + c.z) / 2f, (c.y + c.w) / 2f, transform.position.z), transform.eulerAngles, transform.localScale.x, length);
	}
}
