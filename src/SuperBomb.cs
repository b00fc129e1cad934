/*
 * Works out how a large bomb blast cuts beams and stores the surviving pieces in shared static
 * arrays. prover solves where the line y = kx + b meets a circle. BigBomb takes a beam's two end
 * points, gets the crossings n1 and n2 from prover2, and stores up to two pieces in Coord and
 * Coord2 at index BeamDamageCount. Which pieces are stored depends on which ends lie inside the
 * radius, and the beam's ID goes into BeamId at the same index.
 */
using UnityEngine;

public partial class SuperBomb : MonoBehaviour
{
    
    public static bool Bum = false;
    
    public static GameObject[] Points = new GameObject[100];
    public static float radius;
    public static int BeamDamageCount;     
    public static Vector3 v2mouse;
    public static GameObject[] Beams;
    public static int[] BeamId = new int[100];
    public static Vector4[] Coord = new Vector4[100];
     public static Vector4[] Coord2 = new Vector4[100];
    static Beam Bm;

    public static bool prover(float x, float y, float k, float b, float r, out float xr1, out float yr1, out float xr2, out float yr2)
    {
        // Putting y = kx + b into (X-x)^2 + (Y-y)^2 = r^2 gives A X^2 + B X + C = 0. For example,
        // centre (0,0), r 5, k 0 and b 3 give A 1, B 0, C -16 and D 64, so x = ±4 and y = 3.
        float A = 1 + k * k;
        float B = -2 * x + 2 * k * b - 2 * k * y;
        float C = x * x + b * b - 2 * b * y + y * y - r * r;
        float D = B * B - 4 * A * C;
        xr1 = 0;
        xr2 = 0;
        yr1 = 0;
        yr2 = 0;
        // A negative discriminant means the line misses the circle; all outputs stay 0.
        if (D < 0) return false;
        xr1 = (-B + Mathf.Sqrt(D)) / (2 * A);
        xr2 = (-B - Mathf.Sqrt(D)) / (2 * A);
        yr1 = k * xr1 + b;
        yr2 = k * xr2 + b;
        return true;
    }



    /// <summary>
    /// Records how the blast circle (centre, radius R) cuts the beam along its long axis,
    /// appending to Coord/Coord2 at BeamDamageCount. -1000,-1000 marks an empty piece. Arrays hold
    /// 100 entries and the count is not bounded here.
    /// </summary>
    public static void BigBomb(GameObject beam, Vector2 centre, float R)
    {
        {
            Bm = beam.GetComponent<Beam>();
            // BeamId is written before the hit test. With no hit, the count stays the same and the
            // next call reuses this slot.
            BeamId[BeamDamageCount] = Bm.ID;
        }
        // The beam's long axis is its local y, so 90 degrees is added to the z rotation. The ends
        // lie half of localScale.y from the centre; with rotation 0 they are straight above and
        // below it.
        float angle = beam.transform.eulerAngles.z/180*Mathf.PI + Mathf.PI/2F;
        float BeamHalfHeight = beam.transform.localScale.y/2F;
        Vector2 v1 = new Vector2(beam.transform.position.x + BeamHalfHeight*Mathf.Cos(angle),beam.transform.position.y + BeamHalfHeight*Mathf.Sin(angle));
        Vector2 v2 = new Vector2(beam.transform.position.x + BeamHalfHeight*Mathf.Cos(angle+Mathf.PI),beam.transform.position.y+BeamHalfHeight*Mathf.Sin(angle+Mathf.PI));

        Vector2 n1 = new Vector2(0F,0F);
        Vector2 n2 = new Vector2(0F, 0F);

        if (prover2(v1, v2, centre, R, out n1, out n2))
        {
            float d1 = Vector2.Distance(v1, centre);
            float d2 = Vector2.Distance(v2, centre);

            // Both ends inside the radius remove the whole beam, so both pieces are stored as
            // empty.
            if (d1 < R & d2 < R)
            {
                Coord[BeamDamageCount]= new Vector4(-1000F, -1000F, 0F, 0F);
                Coord2[BeamDamageCount] = new Vector4(-1000F, -1000F, 0F, 0F);
                
                BeamDamageCount++;
                
            }
            // Both ends outside: the blast counts only if both crossings lie within half a length
            // of the centre. Each crossing is then paired with the end nearer to it, giving two
            // pieces.
            if (d1 > R & d2 > R)
            {
                float Ln1 = Vector2.Distance(n1, new Vector2(beam.transform.position.x, beam.transform.position.y));
                float Ln2 = Vector2.Distance(n2, new Vector2(beam.transform.position.x, beam.transform.position.y));

                if (Ln1 < BeamHalfHeight & Ln2 < BeamHalfHeight)
                {

                    float r1 = Vector2.Distance(v1, n1);
                    float r2 = Vector2.Distance(v1, n2);
                    if (r1 < r2)
                    {
                        
                        Coord[BeamDamageCount] = new Vector4(n1.x, n1.y, v1.x, v1.y);
                        Coord2[BeamDamageCount] = new Vector4(n2.x, n2.y, v2.x, v2.y);
                    }
                    else
                    {
                        
                        Coord[BeamDamageCount] = new Vector4(n1.x, n1.y, v2.x, v2.y);
                        Coord2[BeamDamageCount] = new Vector4(n2.x, n2.y, v1.x, v1.y);
                    }
                    BeamDamageCount ++;
                }
            }

            // Exactly one end inside: the crossing nearer the beam centre is paired with the
            // outside end, and the second piece is empty. An end lying exactly on the radius
            // matches none of the three cases, so nothing is recorded.
            if ((d1-R)*(d2-R)<0)
            {
                float Ln1 = Vector2.Distance(n1, new Vector2(beam.transform.position.x, beam.transform.position.y));
                float Ln2 = Vector2.Distance(n2, new Vector2(beam.transform.position.x, beam.transform.position.y));
                if (Ln1<Ln2)
                {
                if (d2> R) {Coord[BeamDamageCount] = new Vector4(n1.x, n1.y, v2.x, v2.y);} 
                else 
                { Coord[BeamDamageCount] = new Vector4(n1.x, n1.y, v1.x, v1.y); }
                }
                else
                {
                    if (d2> R) {Coord[BeamDamageCount] = new Vector4(n2.x, n2.y, v2.x, v2.y);} 
                    else 
                    { Coord[BeamDamageCount] = new Vector4(n2.x, n2.y, v1.x, v1.y); }
                }
                Coord2[BeamDamageCount] = new Vector4(-1000F, -1000F, 0F, 0F);

                BeamDamageCount++;
            }

        }
    }

    
}
