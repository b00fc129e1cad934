using UnityEngine;

public partial class SuperBomb
{
	/// <summary>
	/// Where the line through v1 and v2 crosses the circle (centre, R): n1 and n2 are the two
	/// crossing points (equal when the line only touches it). Returns false, with zero points, when
	/// the line misses the circle or v1 and v2 are the same point. A line closer to horizontal is
	/// solved as y = kx + b with prover; a steeper one as x = ky + b, the same solution with x and y
	/// swapped, so a vertical line (v1.x == v2.x) is solved directly without an infinite slope.
	/// </summary>
	static bool prover2(Vector2 v1, Vector2 v2, Vector2 centre, float R, out Vector2 n1, out Vector2 n2)
	{
		n1 = new Vector2(0f, 0f);
		n2 = new Vector2(0f, 0f);
		float dx = v2.x - v1.x;
		float dy = v2.y - v1.y;
		if (dx == 0f && dy == 0f)
			return false;
		float xr1, yr1, xr2, yr2;
		if (Mathf.Abs(dx) >= Mathf.Abs(dy))
		{
			float k = dy / dx;
			float b = v1.y - k * v1.x;
			if (!prover(centre.x, centre.y, k, b, R, out xr1, out yr1, out xr2, out yr2))
				return false;
			n1 = new Vector2(xr1, yr1);
			n2 = new Vector2(xr2, yr2);
		}
		else
		{
			// Swapped axes: prover's x is our y and its y our x.
			float k = dx / dy;
			float b = v1.x - k * v1.y;
			if (!prover(centre.y, centre.x, k, b, R, out yr1, out xr1, out yr2, out xr2))
				return false;
			n1 = new Vector2(xr1, yr1);
			n2 = new Vector2(xr2, yr2);
		}
		return true;
	}
}
