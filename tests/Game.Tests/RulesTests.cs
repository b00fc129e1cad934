using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void EditorSaveReadsBack()
    {
        new Harness().Prefs(() => { PlayerPrefs.SetFloat("scale", 0.5f); PlayerPrefs.SetInt("EarthMoonEditor", 0); });
        // Slot 1 stays null; the loop below checks only slots 0 and 2, and CountBox must come back
        // as 2.
        Beam[] beams = new Beam[3];
        GameObject all = null;
        Scene("Editor", () =>
        {
            all = new GameObject("AllBeams");
            all.transform.position = new Vector3(0.5f, -1f, 0f);
            beams[0] = MakeBeam(all, "METAL", 1f, 2f, 30f, 0.3f, 4f);
            beams[2] = MakeBeam(all, "CEMENT", -2f, 0.5f, 0f, 0.6f, 3f);
        });
        InTemp("EarthLevels", () =>
        {
            SaveData.SaveAll(1, 2, 3, 3, all, beams, 0f, 1, 1f, 1f, -2f, 3f, 1f, 4, 5.5f, 12f);
            ReadData.LoadLevelFile("EarthLevels", "system3.3.txt");
        });
        Assert.Equal(2, ReadData.CountBox);
        float s = ReadData._scaleLevel / 21f;
        for (int i = 0; i < 2; i++)
        {
            Transform t = beams[i * 2].transform;
            Assert.Equal(Inv(beams[i * 2]._Material, R(t.eulerAngles.z * Mathf.PI / 180f), R(t.localScale.y), R(t.localScale.x), R(t.position.x), R(t.position.y)),
                Inv(ReadData._material[i], R(ReadData._angle[i]), R(ReadData._height[i] * s), R(ReadData._width[i] * s), R(ReadData.startX[i] * s), R(ReadData.startY[i] * s)));
        }
        Assert.Equal("5.5 4 1 -6 1 4 12", Inv(ReadData.height, ReadData.right, ReadData.checkRight, ReadData.left,
            ReadData.checkLeft, ReadData.dynamitesCount, ReadData._LevelHeigth));
    }

    [Fact]
    public void AtlasToolWritesFrameTable()
    {
        string plist = File.ReadAllText(AssetsDir() + "/StreamingAssets/ImgXML/F8.plist");
        string written = null;
        InTemp("ImgXML", () =>
        {
            File.WriteAllText(Dir + "/ImgXML/F8.plist", plist);
            new Harness().Launch("scene=Atlas");
            written = File.ReadAllText("Assets/Menuatlas.txt");
        });
        // Takes x, y and width from each {{x,y},{w,h}} frame; the height is not written.
        var frames = Regex.Matches(plist, @"<key>frame</key>\s*<string>\{\{(\d+),(\d+)\},\{(\d+),\d+\}\}</string>");
        Assert.NotEmpty(frames);
        string xy = string.Concat(frames.Select(m => "new Vector2 (" + m.Groups[1] + "," + m.Groups[2] + "),"));
        string w = string.Concat(frames.Select(m => m.Groups[3] + ","));
        // Dropping \r keeps the check independent of the line endings used.
        Assert.Equal(xy + "\n-------------\n" + w + "\n", written.Replace("\r", ""));
    }

    [Fact]
    public void SuperBombCutsWhatItsCircleReaches()
    {
        GameObject beam = MakeBeam(new GameObject("All"), "CEMENT", 4f, 0f, 0f, 0.5f, 4f).gameObject; // x = 4, y from -2 to 2
        // Stands for a side of the cut that keeps no piece, as in the second case below.
        const string none = "-1000 -1000 0 0";
        // Half chord is sqrt(1 - 0.5²) ≈ 0.87, so the cut spans y -0.87 to 0.87 and keeps two
        // pieces running to the ends at -2 and 2.
        Assert.Equal(new[] { "4 -0.87 4 -2", "4 0.87 4 2" }, Cut(beam, 4.5f, 0f, 1f));
        // The circle reaches y 1 to 3, past the top end at 2, so only the lower piece from 1 down
        // to -2 is left.
        Assert.Equal(new[] { none, "4 1 4 -2" }, Cut(beam, 4f, 2f, 1f));
        Assert.Empty(Cut(beam, 7f, 0f, 1f));
        Assert.Empty(Cut(beam, 4f, 5f, 1f));
        // A radius of 3 covers the whole beam, so neither side keeps a piece.
        Assert.Equal(new[] { none, none }, Cut(beam, 4f, 0f, 3f));
        beam.transform.eulerAngles = new Vector3(0f, 0f, 90f); // now across
        // Across, the beam runs x 2 to 6; the half chord at 0.5 off-centre is 0.87, giving cuts at
        // 3.13 and 4.87.
        Assert.Equal(new[] { "3.13 0 2 0", "4.87 0 6 0" }, Cut(beam, 4f, 0.5f, 1f));
    }

    [Fact]
    public void BeamDamageReplacesItByItsPieces()
    {
        Harness h = new Harness();
        h.OpenFirstLevel();
        Beam beam = GameManager._beams[1], other = GameManager._beams[3]; // upright, 8 and 12 long
        Vector3 p = beam.transform.position, q = other.transform.position;
        int n = GameManager._beams.Length;
        Bomb bomb = new GameObject("bomb").AddComponent<Bomb>();
        bomb.gameObject.SetActive(false);
        bomb.transform.position = p + new Vector3(0f, 1f, 0f);
        beam.DamageStandart(1, bomb);
        other.DamageSuper(3, new Vector4(q.x, q.y + 2f, q.x, q.y + 5f), new Vector4(-1000f, -1000f, 0f, 0f));
        h.Do("wait 1");
        Assert.True(GameManager._beams[1] == null && GameManager._beams[3] == null);
        // Damaged beams leave null slots and their pieces are appended, so two removals and three
        // pieces give n + 3.
        Assert.Equal(n + 3, GameManager._beams.Length);
        // The 8-long beam spans -4 to 4 around p; the hit at +1 leaves -4..0.9 (4.9 long, centre
        // -1.55) and 1.1..4 (2.9 long, centre 2.55).
        AssertBeam(GameManager._beams[n], p + new Vector3(0f, -1.55f, 0f), 4.9f);
        AssertBeam(GameManager._beams[n + 1], p + new Vector3(0f, 2.55f, 0f), 2.9f);
        // The single piece spans q.y+2 to q.y+5: 3 long, centred at +3.5.
        AssertBeam(GameManager._beams[n + 2], q + new Vector3(0f, 3.5f, 0f), 3f);
    }

    [Fact]
    public void LevelFileReadsCommaDecimalsAndMissingFile()
    {
        string level = "Material0\nMETAL\nangle\n0.5\nheight\n7.25\nwidth\n0.6\nx0\n-1.5\ny0\n2\nconditionDescription\n"
            + "Conditional height=6.5, right=-1.25, checkRight=1, left=0, checkLeft=0\ndynamitesCount\n3\nscale\n10.5\nLevelHeigth\n12\n";
        InTemp("EarthLevels", () =>
        {
            File.WriteAllText(Dir + "/EarthLevels/dot.txt", level);
            // The same level with commas as decimal marks must read back to the same values.
            File.WriteAllText(Dir + "/EarthLevels/comma.txt", level.Replace('.', ','));
            foreach (string file in new[] { "dot.txt", "comma.txt" })
            {
                ReadData.LoadLevelFile("EarthLevels", file);
                Assert.Equal("1 METAL 0.5 7.25 0.6 -1.5 2 6.5 -1.25 1 3 10.5 12", Inv(ReadData.CountBox, ReadData._material[0],
                    ReadData._angle[0], ReadData._height[0], ReadData._width[0], ReadData.startX[0], ReadData.startY[0], ReadData.height,
                    ReadData.right, ReadData.checkRight, ReadData.dynamitesCount, ReadData._scaleLevel, ReadData._LevelHeigth));
            }
            // Reading a missing file must leave CountBox at 0.
            ReadData.LoadLevelFile("EarthLevels", "missing.txt");
        });
        Assert.Equal(0, ReadData.CountBox);
    }

    [Fact]
    public void MeshTextAlignsAndMissingArtGetsAQuad()
    {
        GameObject go = new GameObject("text");
        Func<MeshCreator.EAlignText, float[]> xs = a => { MeshCreator.SetMesh("123", go, MeshCreator.Types.textlarge, null, false, a);
            return go.GetComponent<MeshFilter>().mesh.vertices.Select(v => v.x).ToArray(); };
        float[] left = xs(MeshCreator.EAlignText.left), center = xs(MeshCreator.EAlignText.center), right = xs(MeshCreator.EAlignText.right);
        Assert.True(left.Min() == 0f && left.Max() > 0f);
        Assert.True(right.Max() == 0f && right.Min() < 0f);
        // Centred text is symmetric about 0, so its smallest x is minus its largest.
        Assert.True(center.Max() > 0f && Math.Abs(center.Min() + center.Max()) < 1e-5);
        MeshCreator.SetMesh("no such art", go, MeshCreator.Types.Easy, null);
        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        // Text without art gets a single quad (4 vertices, 6 indices) named after that text.
        Assert.Equal("4 6 no such art", Inv(mesh.vertices.Length, mesh.triangles.Length, mesh.name));
    }

    [Fact]
    public void HeartPulseTurnsBackAtHalfSize()
    {
        Heart heart = null;
        Scene("Heart", () => heart = new GameObject("heart").AddComponent<Heart>());
        Heart.Pause(true);
        float smallest = 1f, last = 1f;
        for (int i = 0; i < 12; i++)
        {
            EngineHost.Frame();
            last = heart.transform.localScale.x;
            smallest = Math.Min(smallest, last);
        }
        Assert.True(smallest > 0.5f && smallest < 0.7f);
        // Within 12 frames the scale must dip toward half size and then grow again.
        Assert.True(last > smallest, "the pulse stops at its smallest size");
    }

    static string[] Cut(GameObject beam, float x, float y, float r)
    {
        SuperBomb.BeamDamageCount = 0;
        SuperBomb.BigBomb(beam, new Vector2(x, y), r);
        // Sorted ordinally so the check doesn't depend on the order SuperBomb stores the pairs.
        return Enumerable.Range(0, SuperBomb.BeamDamageCount).SelectMany(i => new[] { SuperBomb.Coord[i], SuperBomb.Coord2[i] })
            .Select(c => Inv(R(c.x), R(c.y), R(c.z), R(c.w))).OrderBy(t => t, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// Adding 0.0 turns a rounded -0 into +0, so a value such as -0.001 prints as "0", not "-0", in
    /// the compared strings.
    /// </summary>
    static double R(float v) => Math.Round(v, 2) + 0.0;

    static void AssertBeam(Beam b, Vector3 at, float length)
    {
        Vector3 p = b.transform.position;
        Assert.Equal(Inv(R(at.x), R(at.y), R(length)), Inv(R(p.x), R(p.y), R(b.transform.localScale.y)));
    }

    static string Inv(params object[] values) => string.Join(" ", values.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));

    static Beam MakeBeam(GameObject parent, string material, float x, float y, float angle, float width, float length)
    {
        Transform t = new GameObject(material).transform;
        t.parent = parent.transform;
        t.localPosition = new Vector3(x, y, 0f);
        t.eulerAngles = new Vector3(0f, 0f, angle);
        t.localScale = new Vector3(width, length, 1f);
        Beam b = t.gameObject.AddComponent<Beam>();
        b._Material = material;
        return b;
    }

    static void Scene(string name, Action build)
    {
        EngineHost.RegisterScene(name, build);
        EngineHost.LoadScene(name);
    }

    // Runs body in a new current folder holding Assets/StreamingAssets/sub (Assets: the dataPath).
    static void InTemp(string sub, Action body)
    {
        string dir = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, Dir, sub));
        string cwd = Directory.GetCurrentDirectory(), data = EngineHost.DataPath;
        // Restored in finally so a failing body never leaves later tests in the temporary folder.
        try { Directory.SetCurrentDirectory(dir); EngineHost.DataPath = Path.Combine(dir, "Assets"); body(); }
        finally { Directory.SetCurrentDirectory(cwd); EngineHost.DataPath = data; }
    }

    const string Dir = "Assets/StreamingAssets";

    static string AssetsDir()
    {
        string d = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(d, "Assets", "StreamingAssets"))) d = Path.GetDirectoryName(d);
        return Path.Combine(d, "Assets");
    }
}
