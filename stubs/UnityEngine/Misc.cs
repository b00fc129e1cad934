// A plain stand-in of the Unity engine for running the scripts without the engine: GUI, WWW, Android bridge, iPhoneUtils, Screen, SystemInfo, Debug, KeyCode, RaycastHit.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // ---- GUI ----

    /// <summary>
    /// GUI.Button is true on the frame Fire1 is released with the pointer inside its rect (GUI y runs down
    /// from the top: y = Screen.height - pointer y); the first such button of a frame takes the release.
    /// </summary>
    public sealed class GUI
    {
        internal static bool s_ReleaseUsed;

        internal static Vector2 PointerGui
        {
            get { return new Vector2(Input.s_Pos.x, EngineHost.ScreenHeight - Input.s_Pos.y); }
        }

        static bool Clicked(Rect position)
        {
            if (s_ReleaseUsed) return false;
            if (!Input.GetButtonUp("Fire1")) return false;
            if (!position.Contains(PointerGui)) return false;
            s_ReleaseUsed = true;
            return true;
        }

        /// <summary>
        /// The label text is ignored and nothing is drawn, unlike Unity, which draws the button
        /// with its text; only the release test in Clicked runs.
        /// </summary>
        public static bool Button(Rect position, string text) { return Clicked(position); }
    }

    // ---- WWW ----

    /// <summary>
    /// Reads local addresses at once: "file://PATH" and "jar:file://DATAPATH!/assets/REL" (read from
    /// DATAPATH/StreamingAssets/REL). Other addresses give no content (no network).
    /// </summary>
    public sealed class WWW
    {
        byte[] m_Bytes = new byte[0];

        public WWW(string url)
        {
            string path = LocalPath(url);
            // Any address other than the two local forms leaves the content empty, where Unity
            // would download it; a failed file read below is likewise swallowed and no error text
            // is kept.
            if (path == null) return;
            try
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
            }
        }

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

        /// <summary>
        /// Always true, because the read happens in the constructor; in Unity isDone stays false
        /// until the download finishes.
        /// </summary>
        public bool isDone { get { return true; } }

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
    }

    // ---- Android bridge ----

    public delegate void AndroidJavaRunnable();

    /// <summary>No Java here: calls print what was called; Call("runOnUiThread", runnable) runs the runnable at once.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_ClassName;

        /// <summary>
        /// Internal and without constructor arguments, unlike Unity's public
        /// AndroidJavaObject(className, params args), which creates a Java object.
        /// </summary>
        internal AndroidJavaObject(string className)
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

        public void CallStatic(string methodName, params object[] args)
        {
            Notice("CallStatic", methodName, args);
        }

        /// <summary>A new AndroidJavaObject when FieldType is AndroidJavaObject, else default.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Notice("GetStatic", fieldName, null);
            return Make<FieldType>(m_ClassName + "." + fieldName);
        }

        static T Make<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(name);
            // A string field reads as an empty string, and any type other than the two wrappers
            // reads as its default, where Unity returns the Java field's actual value.
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        /// <summary>
        /// Does nothing; Unity's Dispose releases the underlying Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // ---- device ----

    public sealed class iPhoneUtils
    {
        /// <summary>
        /// Only logs, where Unity makes the device vibrate.
        /// </summary>
        public static void Vibrate() { EngineHost.Log("Vibrate"); }
    }

    public sealed class Screen
    {
        public static int height { get { return EngineHost.ScreenHeight; } }
    }

    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return EngineHost.DeviceId; } }
    }

    // ---- logging ----

    public sealed class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { EngineHost.Log(Text(message)); }
        public static void LogError(object message) { EngineHost.Log("Error: " + Text(message)); }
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

    /// <summary>
    /// Has no members, unlike Unity's RaycastHit, which carries point, normal, distance and
    /// collider.
    /// </summary>
    public struct RaycastHit
    {
    }
}
