using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: settings, the Assets folder, the player prefs file, the scenes, and
/// the typed commands. Program and the tests drive the game through Init and Execute; what the game
/// prints goes through EngineHost.Log as it happens.
/// </summary>
public static class GameHost
{
    /// <summary>The settings of the last Init: the menu's inspector settings and the host's own.</summary>
    public static Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>Frames run after the release of a tap, so that what the tap started takes effect.</summary>
    public static int TapSettleFrames = 20;

    /// <summary>Frames Init runs at most until the main menu shows.</summary>
    public static int StartFrames = 90;

    static bool quitDone;
    static bool quitCommand;
    static Vector2 pointer;
    static bool pointerDown;

    /// <summary>True after the command quit or after the game asked to quit (Application.Quit).</summary>
    public static bool Quit
    {
        get { return quitCommand || EngineHost.QuitRequested; }
    }

    static readonly string[,] Defaults = new string[,]
    {
        { "AdAlways", "false" },
        { "enableIaB", "false" },
        { "_Amazon", "false" },
        { "prefs", "playerprefs.txt" },
        { "net", "on" },
        { "scene", "Menu" },
    };

    /// <summary>
    /// Starts the game as a launch of the app would: parses the NAME=value settings, finds the
    /// Assets folder, loads the player prefs, registers the scenes, loads the start scene and runs
    /// frames until the main menu shows. Each call is a fresh launch: the static state of the game's
    /// scripts and of the service stand-ins is set back to its initial values (the prefs file stays).
    /// </summary>
    public static void Init(string[] settings)
    {
        Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < Defaults.GetLength(0); i++)
            Settings[Defaults[i, 0]] = Defaults[i, 1];
        if (settings != null)
        {
            foreach (string s in settings)
            {
                if (string.IsNullOrWhiteSpace(s))
                    continue;
                int eq = s.IndexOf('=');
                if (eq <= 0)
                {
                    Log("unknown setting " + s);
                    continue;
                }
                Settings[s.Substring(0, eq).Trim()] = s.Substring(eq + 1).Trim();
            }
        }

        quitDone = false;
        quitCommand = false;
        pointer = new Vector2(EngineHost.ScreenWidth / 2f, EngineHost.ScreenHeight / 2f);
        pointerDown = false;

        ResetStatics();

        EngineHost.FrameStep = 1f / 30f;
        string assets = FindAssets();
        if (assets == null)
            Log("Assets/StreamingAssets not found above " + Directory.GetCurrentDirectory());
        EngineHost.DataPath = assets;
        string prefs = GetString("prefs", "playerprefs.txt");
        EngineHost.PrefsPath = string.IsNullOrEmpty(prefs) ? null : Path.GetFullPath(prefs);
        EngineHost.LoadPrefs();
        string net = GetString("net", "on").ToLowerInvariant();
        EngineHost.Reachability = (net == "off" || net == "0" || net == "false" || net == "no")
            ? NetworkReachability.NotReachable
            : NetworkReachability.ReachableViaLocalAreaNetwork;

        EngineHost.RegisterScene("Menu", MenuScene.Build);
        EngineHost.RegisterScene("Level", LevelScene.Build);
        EngineHost.RegisterScene("Test", BuildTestScene);
        EngineHost.RegisterScene("Atlas", BuildAtlasScene);

        EngineHost.Reset();
        EngineHost.LastException = null;
        string scene = GetString("scene", "Menu");
        if (scene.Equals("Test", StringComparison.OrdinalIgnoreCase))
            scene = "Test";
        else if (scene.Equals("Atlas", StringComparison.OrdinalIgnoreCase))
            scene = "Atlas";
        else
            scene = "Menu";
        EngineHost.LoadScene(scene);
        ReportException();

        if (scene == "Menu")
        {
            // The first page shows for intro's 0.1 s, then the main menu fades in.
            for (int i = 0; i < StartFrames && !Quit; i++)
            {
                EngineHost.Frame();
                ReportException();
                if (MenuManager.NextID == 1 && MenuManager.Mytimer == 777.0f)
                    break;
            }
        }
        else
        {
            EngineHost.Frames(2);
            ReportException();
        }
    }

    /// <summary>The ad test screen: a camera and the object "AdTest" with the Test component.</summary>
    public static void BuildTestScene()
    {
        SceneKit.Cam("TestCamera", null, 0, 0, -10, 6.4f, -1, true);
        GameObject test = SceneKit.Obj("AdTest", null, 0, 0, 0);
        test.AddComponent<Test>();
    }

    /// <summary>The atlas tool: Parser turns ImgXML/F8.plist into Assets/Menuatlas.txt as it starts.</summary>
    public static void BuildAtlasScene()
    {
        SceneKit.Obj("Parser", null).AddComponent<Parser>();
    }

    /// <summary>
    /// Runs one command; what it prints goes through EngineHost.Log as it happens and is also
    /// returned (lines joined with '\n').
    /// </summary>
    public static string Execute(string line)
    {
        StringBuilder output = new StringBuilder();
        Action<string> previous = EngineHost.Log;
        EngineHost.Log = delegate(string s)
        {
            if (output.Length > 0)
                output.Append('\n');
            output.Append(s);
            if (previous != null)
                previous(s);
        };
        try
        {
            EngineHost.LastException = null;
            Run(line ?? "");
            ReportException();
        }
        catch (Exception e)
        {
            Log("error: " + Describe(e));
            EngineHost.LastException = null;
        }
        finally
        {
            EngineHost.Log = previous;
        }
        return output.ToString();
    }

    static void Run(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (Quit && words[0].ToLowerInvariant() != "quit")
        {
            Log("quit already");
            return;
        }
        string rest = line.Trim().Substring(words[0].Length).Trim();
        float x, y;
        switch (words[0].ToLowerInvariant())
        {
            case "tap":
                if (words.Length == 3 && TryFloat(words[1], out x) && TryFloat(words[2], out y))
                {
                    Tap(new Vector2(x, y));
                    return;
                }
                if (rest.Length == 0) { Log("usage: tap NAME"); return; }
                {
                    Vector2 p;
                    if (ScreenPointOf(rest, out p))
                        Tap(p);
                }
                return;
            case "press":
                if (words.Length == 3 && TryFloat(words[1], out x) && TryFloat(words[2], out y))
                {
                    Pointer(new Vector2(x, y), true);
                    Step(1);
                    return;
                }
                if (rest.Length == 0) { Log("usage: press NAME | press X Y"); return; }
                {
                    Vector2 p;
                    if (ScreenPointOf(rest, out p))
                    {
                        Pointer(p, true);
                        Step(1);
                    }
                }
                return;
            case "move":
                if (words.Length == 3 && TryFloat(words[1], out x) && TryFloat(words[2], out y))
                {
                    Pointer(new Vector2(x, y), true);
                    Step(1);
                }
                else
                    Log("usage: move X Y");
                return;
            case "release":
                Pointer(pointer, false);
                Step(1);
                return;
            case "key":
                {
                    KeyCode key;
                    if (words.Length == 2 && TryKey(words[1], out key))
                    {
                        EngineHost.PressKey(key);
                        Step(1);
                    }
                    else
                        Log("usage: key escape");
                }
                return;
            case "wait":
                {
                    int n;
                    if (words.Length == 2 && int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out n) && n >= 0)
                        Step(n);
                    else
                        Log("usage: wait N");
                }
                return;
            case "pause":
                EngineHost.SendApplicationPause(true);
                Step(1);
                return;
            case "resume":
                EngineHost.SendApplicationPause(false);
                Step(1);
                return;
            case "look":
                Look();
                return;
            case "quit":
                quitCommand = true;
                Shutdown();
                return;
            default:
                Log("unknown command");
                return;
        }
    }

    /// <summary>
    /// Sends OnApplicationQuit once (which also flushes the prefs), as the engine does when the app
    /// ends: after the command quit, after Application.Quit, or at the end of the input.
    /// </summary>
    public static void Shutdown()
    {
        if (quitDone)
            return;
        quitDone = true;
        EngineHost.LastException = null;
        try
        {
            EngineHost.SendApplicationQuit();
        }
        catch (Exception e)
        {
            Log("error: " + Describe(e));
        }
        ReportException();
    }

    static void Tap(Vector2 p)
    {
        Pointer(p, true);
        Step(1);
        Pointer(p, false);
        Step(1);
        Step(TapSettleFrames);
    }

    static void Pointer(Vector2 p, bool down)
    {
        pointer = p;
        pointerDown = down;
        EngineHost.SetPointer(p.x, p.y, down);
    }

    static void Step(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            if (EngineHost.QuitRequested)
                break;
            EngineHost.Frame();
        }
        if (EngineHost.QuitRequested)
        {
            ReportException();
            Shutdown();
        }
    }

    /// <summary>
    /// The screen point of an active object found like GameObject.Find, through the camera that
    /// renders its layer: Camera.main first, then any other active enabled camera.
    /// </summary>
    public static bool ScreenPointOf(string name, out Vector2 point)
    {
        point = Vector2.zero;
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Log("no object " + name);
            return false;
        }
        Camera cam = CameraFor(go.layer);
        if (cam == null)
        {
            Log("no camera renders " + name);
            return false;
        }
        Vector3 s = cam.WorldToScreenPoint(go.transform.position);
        point = new Vector2(s.x, s.y);
        if (s.x < 0 || s.y < 0 || s.x > cam.pixelWidth || s.y > cam.pixelHeight)
        {
            // Parked out of view (the exit and rate panels when hidden, a list's far page).
            Log("off screen " + name);
            return false;
        }
        return true;
    }

    /// <summary>The active enabled camera whose culling mask holds layer, Camera.main first.</summary>
    public static Camera CameraFor(int layer)
    {
        int bit = 1 << layer;
        Camera main = Camera.main;
        if (main != null && main.enabled && main.gameObject.active && (main.cullingMask & bit) != 0)
            return main;
        foreach (GameObject go in EngineHost.AllObjects)
        {
            if (!go.active)
                continue;
            Camera cam = go.GetComponent<Camera>();
            if (cam != null && cam.enabled && (cam.cullingMask & bit) != 0)
                return cam;
        }
        return null;
    }

    /// <summary>Every active object whose renderer is enabled: name, mesh or text, world position.</summary>
    static void Look()
    {
        List<GameObject> all = new List<GameObject>(EngineHost.AllObjects);
        foreach (GameObject go in all)
        {
            if (go == null || !go.active)
                continue;
            Renderer r = go.renderer;
            if (r == null || !r.enabled)
                continue;
            string label = null;
            TextMesh tm = go.GetComponent<TextMesh>();
            if (tm != null)
                label = tm.text;
            else
            {
                MeshFilter mf = go.GetComponent<MeshFilter>();
                Mesh mesh = mf != null ? mf.sharedMesh : null;
                if (mesh != null)
                {
                    label = mesh.name;
                    // A clone's own copy of its mesh is named "... Instance".
                    while (label.EndsWith(" Instance"))
                        label = label.Substring(0, label.Length - " Instance".Length);
                }
            }
            Vector3 p = go.transform.position;
            StringBuilder sb = new StringBuilder(go.name);
            if (!string.IsNullOrEmpty(label))
                sb.Append(" \"").Append(label).Append('"');
            sb.Append(" (").Append(F(p.x)).Append(", ").Append(F(p.y)).Append(", ").Append(F(p.z)).Append(')');
            Log(sb.ToString());
        }
    }

    static string F(float v)
    {
        double d = Math.Round(v, 1);
        if (d == 0) d = 0; // no "-0"
        return d.ToString("0.#", CultureInfo.InvariantCulture);
    }

    static bool TryFloat(string s, out float v)
    {
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
    }

    static bool TryKey(string s, out KeyCode key)
    {
        if (s.Equals("escape", StringComparison.OrdinalIgnoreCase) || s.Equals("back", StringComparison.OrdinalIgnoreCase))
        {
            key = KeyCode.Escape;
            return true;
        }
        return Enum.TryParse<KeyCode>(s, true, out key);
    }

    static void ReportException()
    {
        Exception e = EngineHost.LastException;
        if (e != null)
        {
            EngineHost.LastException = null;
            Log("error: " + Describe(e));
        }
    }

    static string Describe(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null)
            e = e.InnerException;
        string where = "";
        if (e.StackTrace != null)
        {
            string[] lines = e.StackTrace.Split('\n');
            if (lines.Length > 0)
                where = " " + lines[0].Trim();
        }
        return e.GetType().Name + ": " + e.Message + where;
    }

    static void Log(string s)
    {
        if (EngineHost.Log != null)
            EngineHost.Log(s);
    }

    // ---- settings ----

    public static string GetString(string name, string fallback)
    {
        string v;
        if (Settings != null && Settings.TryGetValue(name, out v) && v != null)
            return v;
        return fallback;
    }

    public static bool GetBool(string name, bool fallback)
    {
        string v = GetString(name, null);
        if (v == null)
            return fallback;
        switch (v.Trim().ToLowerInvariant())
        {
            case "1": case "true": case "yes": case "on": return true;
            case "0": case "false": case "no": case "off": return false;
        }
        return fallback;
    }

    // ---- the Assets folder ----

    static string FindAssets()
    {
        foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            if (string.IsNullOrEmpty(start))
                continue;
            DirectoryInfo dir = new DirectoryInfo(start);
            while (dir != null)
            {
                string assets = Path.Combine(dir.FullName, "Assets");
                if (Directory.Exists(Path.Combine(assets, "StreamingAssets")))
                    return assets;
                dir = dir.Parent;
            }
        }
        return null;
    }

    // ---- a fresh launch ----

    /// <summary>
    /// Sets the static fields of the game's scripts and of the service stand-ins back to their
    /// initial values (their static initialisers run again), as a new launch of the app would have
    /// them. The engine's own state is reset by EngineHost.Reset.
    /// </summary>
    public static void ResetStatics()
    {
        List<Type> types = new List<Type>();
        foreach (Type t in SafeTypes(typeof(Billing).Assembly))
            if (t.Namespace != "UnityEngine")
                types.Add(t);
        types.AddRange(SafeTypes(typeof(MenuManager).Assembly));

        // Every type is initialised once first, so that no initialiser runs later a second time.
        foreach (Type t in types)
        {
            try { RuntimeHelpers.RunClassConstructor(t.TypeHandle); }
            catch (Exception) { }
        }
        foreach (Type t in types)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsLiteral || f.IsInitOnly || f.Name.IndexOf('<') >= 0)
                    continue;
                try
                {
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
                catch (Exception) { }
            }
        }
        foreach (Type t in types)
        {
            ConstructorInfo cctor = t.TypeInitializer;
            if (cctor == null)
                continue;
            try { RunAgain(cctor); }
            catch (Exception e) { Log("reset " + t.Name + ": " + Describe(e)); }
        }
    }

    /// <summary>
    /// Runs a static constructor's body once more. Reflection will not (the runtime runs a type
    /// initialiser once), so the body is called through its entry point.
    /// </summary>
    static void RunAgain(ConstructorInfo cctor)
    {
        IntPtr entry = cctor.MethodHandle.GetFunctionPointer();
        DynamicMethod call = new DynamicMethod("rerun_" + cctor.DeclaringType.Name, typeof(void), Type.EmptyTypes, typeof(GameHost).Module, true);
        ILGenerator il = call.GetILGenerator();
        il.Emit(OpCodes.Ldc_I8, entry.ToInt64());
        il.Emit(OpCodes.Conv_I);
        il.EmitCalli(OpCodes.Calli, CallingConventions.Standard, typeof(void), Type.EmptyTypes, null);
        il.Emit(OpCodes.Ret);
        ((Action)call.CreateDelegate(typeof(Action)))();
    }

    static IEnumerable<Type> SafeTypes(Assembly a)
    {
        Type[] all;
        try { all = a.GetTypes(); }
        catch (ReflectionTypeLoadException e) { all = e.Types; }
        foreach (Type t in all)
        {
            if (t == null || t.IsInterface || t.IsEnum || t.ContainsGenericParameters)
                continue;
            if (t.Name.IndexOf('<') >= 0 || t.IsDefined(typeof(CompilerGeneratedAttribute), false))
                continue;
            if (t.DeclaringType != null && t.DeclaringType.IsDefined(typeof(CompilerGeneratedAttribute), false))
                continue;
            yield return t;
        }
    }
}
