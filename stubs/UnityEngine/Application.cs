// A plain stand-in of the Unity engine for running the scripts without the engine: Application.
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public sealed class Application
    {
        /// <summary>The Assets folder (EngineHost.DataPath; the current folder's "Assets" when unset).</summary>
        public static string dataPath
        {
            get
            {
                string p = EngineHost.DataPath;
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
                return p.Replace('\\', '/');
            }
        }

        public static string loadedLevelName { get { return EngineHost.s_LoadedLevelName; } }

        public static void LoadLevelAdditive(string name) { EngineHost.LoadSceneAdditive(name); }

        public static void OpenURL(string url) { EngineHost.Log("OpenURL: " + url); }

        /// <summary>Sets EngineHost.QuitRequested (the host stops) and writes the prefs.</summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
            PlayerPrefs.FlushIfDirty();
        }

        public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }
    }
}
