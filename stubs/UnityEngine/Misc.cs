// A plain stand-in of the Unity engine for running the scripts without the engine: GUI, WWW, Android bridge, iPhoneUtils, Screen, SystemInfo, Debug, KeyCode, RaycastHit, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // ---- GUI ----

    /// <summary>
    /// Immediate-mode GUI without drawing. GUI.Button is true on the frame Fire1 is released with the
    /// pointer inside its rect (GUI y runs down from the top: y = Screen.height - pointer y); the first
    /// such button of a frame takes the release.
    /// </summary>
    public sealed class GUI
    {
        internal static bool s_ReleaseUsed;

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static bool changed { get; set; }

        internal static Vector2 PointerGui
        {
            get { return new Vector2(Input.s_Pos.x, EngineHost.ScreenHeight - Input.s_Pos.y); }
        }

        static bool Clicked(Rect position)
        {
            if (!enabled || s_ReleaseUsed) return false;
            if (!Input.GetButtonUp("Fire1")) return false;
            if (!position.Contains(PointerGui)) return false;
            s_ReleaseUsed = true;
            return true;
        }

        public static bool Button(Rect position, string text) { return Clicked(position); }
        public static bool Button(Rect position, Texture image) { return Clicked(position); }
        public static bool Button(Rect position, GUIContent content) { return Clicked(position); }
        public static bool RepeatButton(Rect position, string text) { return enabled && Input.GetButton("Fire1") && position.Contains(PointerGui); }

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, Texture image) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Toggle(Rect position, bool value, string text) { return Clicked(position) ? !value : value; }
        public static string TextField(Rect position, string text) { return text; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
    }

    public class GUIContent
    {
        public string text;
        public Texture image;
        public string tooltip;

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    // ---- WWW ----

    /// <summary>
    /// Reads local addresses at once (isDone is true when the constructor returns): "file://PATH" and
    /// "jar:file://DATAPATH!/assets/REL" (the Android streaming assets, read from DATAPATH/StreamingAssets/REL).
    /// Other addresses fail with an error (no network).
    /// </summary>
    public sealed class WWW : IDisposable
    {
        readonly string m_Url;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url)
        {
            m_Url = url;
            string path = LocalPath(url);
            if (path == null)
            {
                m_Error = "No network in the engine stand-in: " + url;
                return;
            }
            try
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                m_Error = "Couldn't open file " + path + ": " + e.Message;
            }
        }

        public WWW(string url, WWWForm form) : this(url) { }
        public WWW(string url, byte[] postData) : this(url) { }

        internal static string LocalPath(string url)
        {
            if (url == null) return null;
            const string jar = "jar:file://";
            const string file = "file://";
            if (url.StartsWith(jar, StringComparison.OrdinalIgnoreCase))
            {
                string rest = url.Substring(jar.Length);
                int i = rest.IndexOf("!/assets/", StringComparison.Ordinal);
                if (i < 0) return null;
                string dataPath = rest.Substring(0, i);
                string rel = rest.Substring(i + "!/assets/".Length);
                return Path.Combine(dataPath, "StreamingAssets", rel);
            }
            if (url.StartsWith(file, StringComparison.OrdinalIgnoreCase))
            {
                string p = url.Substring(file.Length);
                // file:///C:/x on Windows
                if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
                return p;
            }
            return null;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public float uploadProgress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }
        public int size { get { return m_Bytes.Length; } }

        /// <summary>The content as UTF-8 text (a leading byte order mark dropped).</summary>
        public string text
        {
            get
            {
                int start = 0;
                if (m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF) start = 3;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }

        public Texture2D texture { get { return new Texture2D(2, 2); } }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }

        public void Dispose() { }
    }

    public sealed class WWWForm
    {
        public void AddField(string fieldName, string value) { }
        public void AddField(string fieldName, int i) { }
    }

    // ---- Android bridge ----

    public delegate void AndroidJavaRunnable();

    /// <summary>No Java here: calls print what was called; Call("runOnUiThread", runnable) runs the runnable at once.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            if (!(this is AndroidJavaClass)) EngineHost.Log("AndroidJavaObject: new " + className + "(" + Args(args) + ")");
        }

        internal AndroidJavaObject(string className, bool quiet)
        {
            m_ClassName = className;
        }

        internal static string Args(object[] args)
        {
            if (args == null) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0) sb.Append(", ");
                object a = args[i];
                if (a == null) sb.Append("null");
                else if (a is string) sb.Append('"').Append((string)a).Append('"');
                else if (a is AndroidJavaObject) sb.Append(((AndroidJavaObject)a).m_ClassName);
                else if (a is Delegate) sb.Append("runnable");
                else sb.Append(a);
            }
            return sb.ToString();
        }

        void Notice(string what, string member, object[] args)
        {
            EngineHost.Log("AndroidJavaObject: " + m_ClassName + "." + what + " " + member + (args == null ? "" : "(" + Args(args) + ")"));
        }

        public void Call(string methodName, params object[] args)
        {
            Notice("Call", methodName, args);
            if (methodName == "runOnUiThread" && args != null && args.Length > 0)
            {
                AndroidJavaRunnable r = args[0] as AndroidJavaRunnable;
                if (r != null) r();
            }
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Notice("Call", methodName, args);
            return Make<ReturnType>(m_ClassName + "." + methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Notice("CallStatic", methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Notice("CallStatic", methodName, args);
            return Make<ReturnType>(m_ClassName + "." + methodName);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            Notice("Get", fieldName, null);
            return Make<FieldType>(m_ClassName + "." + fieldName);
        }

        /// <summary>A new AndroidJavaObject when FieldType is AndroidJavaObject, else default.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Notice("GetStatic", fieldName, null);
            return Make<FieldType>(m_ClassName + "." + fieldName);
        }

        public void Set<FieldType>(string fieldName, FieldType val) { Notice("Set", fieldName, new object[] { val }); }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { Notice("SetStatic", fieldName, new object[] { val }); }

        static T Make<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name, true);
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(name);
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }

    // ---- device ----

    public sealed class iPhoneUtils
    {
        /// <summary>Prints "Vibrate".</summary>
        public static void Vibrate() { EngineHost.Log("Vibrate"); }
        public static bool isApplicationGenuine { get { return true; } }
        public static bool isApplicationGenuineAvailable { get { return false; } }
    }

    public sealed class Handheld
    {
        /// <summary>Prints "Vibrate".</summary>
        public static void Vibrate() { EngineHost.Log("Vibrate"); }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        public static int width { get { return EngineHost.ScreenWidth; } }
        public static int height { get { return EngineHost.ScreenHeight; } }
        public static float dpi { get { return 160f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool showCursor { get; set; } = true;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return EngineHost.DeviceId; } }
        public static string deviceName { get { return "stand-in"; } }
        public static string deviceModel { get { return "stand-in"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return 1024; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    // ---- logging ----

    public sealed class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        /// <summary>Writes the message with EngineHost.Log.</summary>
        public static void Log(object message) { EngineHost.Log(Text(message)); }
        public static void Log(object message, Object context) { EngineHost.Log(Text(message)); }
        public static void LogWarning(object message) { EngineHost.Log("Warning: " + Text(message)); }
        public static void LogWarning(object message, Object context) { EngineHost.Log("Warning: " + Text(message)); }
        public static void LogError(object message) { EngineHost.Log("Error: " + Text(message)); }
        public static void LogError(object message, Object context) { EngineHost.Log("Error: " + Text(message)); }
        public static void LogException(Exception exception) { EngineHost.Log("Exception: " + exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
        public static bool isDebugBuild { get { return true; } }
    }

    // ---- enums and plain structs ----

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289,
        F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return null; } }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    // ---- attributes ----

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name) { }
    }
}
