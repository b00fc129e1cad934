// A plain stand-in of the Unity engine for running the scripts without the engine: Application (paths, scenes the host registered, OpenURL, Quit, reachability).
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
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

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string loadedLevelName { get { return EngineHost.s_LoadedLevelName; } }
        public static int loadedLevel { get { return EngineHost.SceneIndex(EngineHost.s_LoadedLevelName); } }
        public static int levelCount { get { return EngineHost.SceneCount; } }
        public static bool isLoadingLevel { get { return false; } }

        /// <summary>Destroys the current scene's objects and builds the scene the host registered under name.</summary>
        public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
        public static void LoadLevel(int index) { EngineHost.LoadScene(EngineHost.SceneName(index)); }

        /// <summary>Builds the scene the host registered under name beside the current one.</summary>
        public static void LoadLevelAdditive(string name) { EngineHost.LoadSceneAdditive(name); }
        public static void LoadLevelAdditive(int index) { EngineHost.LoadSceneAdditive(EngineHost.SceneName(index)); }

        /// <summary>Prints "OpenURL: url".</summary>
        public static void OpenURL(string url) { EngineHost.Log("OpenURL: " + url); }

        /// <summary>Sets EngineHost.QuitRequested (the host stops) and writes the prefs.</summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
            PlayerPrefs.FlushIfDirty();
        }

        public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }

        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string unityVersion { get { return "4.x (stand-in)"; } }
    }
}
