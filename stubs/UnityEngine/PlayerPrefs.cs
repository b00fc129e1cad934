// A plain stand-in of the Unity engine for running the scripts without the engine: PlayerPrefs in memory and in the file EngineHost.PrefsPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Typed keys (int, float, string); a Get of another type than the stored one gives the default, as
    /// the engine does. File format, one key a line: "int|float|string TAB key TAB value", with \\ \t \n \r
    /// escaped; the first line is a comment.
    /// </summary>
    public sealed class PlayerPrefs
    {
        enum Kind { Int, Float, String }

        struct Entry
        {
            public Kind kind;
            public int i;
            public float f;
            public string s;
        }

        static readonly Dictionary<string, Entry> s_Values = new Dictionary<string, Entry>();
        static readonly List<string> s_Order = new List<string>();
        internal static bool s_Dirty;

        static void Put(string key, Entry e)
        {
            if (key == null) key = "";
            Entry old;
            if (s_Values.TryGetValue(key, out old))
            {
                if (old.kind == e.kind && old.i == e.i && old.f.Equals(e.f) && old.s == e.s) return;
            }
            else s_Order.Add(key);
            s_Values[key] = e;
            s_Dirty = true;
        }

        public static void SetInt(string key, int value) { Entry e = new Entry(); e.kind = Kind.Int; e.i = value; Put(key, e); }
        public static void SetFloat(string key, float value) { Entry e = new Entry(); e.kind = Kind.Float; e.f = value; Put(key, e); }
        public static void SetString(string key, string value) { Entry e = new Entry(); e.kind = Kind.String; e.s = value ?? ""; Put(key, e); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            Entry e;
            if (key != null && s_Values.TryGetValue(key, out e) && e.kind == Kind.Int) return e.i;
            return defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            Entry e;
            if (key != null && s_Values.TryGetValue(key, out e) && e.kind == Kind.Float) return e.f;
            return defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            Entry e;
            if (key != null && s_Values.TryGetValue(key, out e) && e.kind == Kind.String) return e.s;
            return defaultValue;
        }

        public static bool HasKey(string key) { return key != null && s_Values.ContainsKey(key); }

        /// <summary>Writes the file now (when EngineHost.PrefsPath is set).</summary>
        public static void Save() { Write(); }

        internal static void FlushIfDirty()
        {
            if (s_Dirty) Write();
        }

        internal static void Write()
        {
            s_Dirty = false;
            string path = EngineHost.PrefsPath;
            // With no path set, nothing reaches disk and values last only for the process, unlike
            // Unity, which always keeps them in its platform store.
            if (string.IsNullOrEmpty(path)) return;
            StringBuilder sb = new StringBuilder();
            sb.Append("# PlayerPrefs of the engine stand-in: type<TAB>key<TAB>value\n");
            foreach (string key in s_Order)
            {
                Entry e = s_Values[key];
                string type, val;
                switch (e.kind)
                {
                    case Kind.Int: type = "int"; val = e.i.ToString(CultureInfo.InvariantCulture); break;
                    case Kind.Float: type = "float"; val = e.f.ToString("R", CultureInfo.InvariantCulture); break;
                    default: type = "string"; val = e.s; break;
                }
                sb.Append(type).Append('\t').Append(Escape(key)).Append('\t').Append(Escape(val)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            File.Move(tmp, path, true);
        }

        /// <summary>Clears memory and reads EngineHost.PrefsPath (if set and present).</summary>
        internal static void Load()
        {
            s_Values.Clear();
            s_Order.Clear();
            s_Dirty = false;
            string path = EngineHost.PrefsPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0 || line[0] == '#') continue;
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), val = Unescape(parts[2]);
                Entry e = new Entry();
                switch (parts[0])
                {
                    case "int":
                        e.kind = Kind.Int;
                        if (!int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out e.i)) continue;
                        break;
                    case "float":
                        e.kind = Kind.Float;
                        if (!float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out e.f)) continue;
                        break;
                    case "string":
                        e.kind = Kind.String;
                        e.s = val;
                        break;
                    default:
                        continue;
                }
                if (!s_Values.ContainsKey(key)) s_Order.Add(key);
                s_Values[key] = e;
            }
        }

        static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    switch (n)
                    {
                        case 't': sb.Append('\t'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        default: sb.Append(n); break;
                    }
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
