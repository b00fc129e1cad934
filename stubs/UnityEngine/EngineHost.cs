// A plain stand-in of the Unity engine for running the scripts without the engine: EngineHost, the host's side (scenes, frame loop, input, messages, destruction).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        // ---- settings ----

        /// <summary>Seconds per frame; Time.deltaTime = FrameStep * Time.timeScale.</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Application.dataPath (the Assets folder).</summary>
        public static string DataPath;

        /// <summary>PlayerPrefs file (null: memory only); read by LoadPrefs, written when changed at the end of each frame and on quit.</summary>
        public static string PrefsPath;

        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested;

        /// <summary>Screen.height and the cameras' pixelWidth/pixelHeight.</summary>
        public static int ScreenWidth = 960, ScreenHeight = 640;

        /// <summary>SystemInfo.deviceUniqueIdentifier.</summary>
        public static string DeviceId = "device";

        /// <summary>Seed of UnityEngine.Random, applied again by Reset().</summary>
        public static int RandomSeed = 12345;

        /// <summary>Where Debug.Log / print / OpenURL / the stand-in's notices write.</summary>
        public static Action<string> Log = Console.WriteLine;

        /// <summary>The last exception a script message threw (caught and logged by the loop).</summary>
        public static Exception LastException;

        // ---- state ----

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Component> s_Components = new List<Component>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static int s_BuildDepth;
        internal static int s_CloneDepth;
        internal static string s_LoadedLevelName = "";
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static bool s_InFrame;
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();

        static bool WakeSuppressed { get { return s_BuildDepth > 0 || s_CloneDepth > 0; } }

        // ---- scenes ----

        /// <summary>build() creates the scene's objects in code; they wake after it returns.</summary>
        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        /// <summary>Application.LoadLevel: destroys the scene objects (except prefabs), sets loadedLevelName, runs the builder, then wakes the new objects.</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (name == null || !s_Scenes.TryGetValue(name, out build))
            {
                Log("Error: Level '" + name + "' is not registered with EngineHost.RegisterScene");
                return;
            }
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || go.m_Transform.m_Parent != null) continue;
                if (go.m_IsPrefab) continue;
                DestroyNow(go);
            }
            s_LoadedLevelName = name;
            Build(build);
        }

        /// <summary>Application.LoadLevelAdditive: builds the scene beside the current one (loadedLevelName unchanged).</summary>
        public static void LoadSceneAdditive(string name)
        {
            Action build;
            if (name == null || !s_Scenes.TryGetValue(name, out build))
            {
                Log("Error: Level '" + name + "' is not registered with EngineHost.RegisterScene");
                return;
            }
            Build(build);
        }

        static void Build(Action build)
        {
            s_BuildDepth++;
            try
            {
                build();
            }
            finally
            {
                s_BuildDepth--;
            }
            if (!WakeSuppressed) WakeAll();
        }

        /// <summary>Awake then OnEnable for each component of every active object, in creation order.</summary>
        static void WakeAll()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.m_Destroyed) continue;
                foreach (Component c in go.m_Components.ToArray()) Refresh(c);
            }
        }

        /// <summary>Marks go and its subtree as a prefab asset: no messages, not found nor listed in AllObjects, survives LoadScene.</summary>
        public static void MarkPrefab(GameObject go)
        {
            if (Object.IsNull(go)) return;
            go.m_IsPrefab = true;
            RefreshSubtree(go);
        }

        // ---- registry ----

        internal static void RegisterObject(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static void RegisterComponent(Component c)
        {
            s_Components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) s_Behaviours.Add(b);
        }

        /// <summary>Every live (not destroyed) scene GameObject, active or not, in creation order (prefab assets left out).</summary>
        public static IEnumerable<GameObject> AllObjects
        {
            get
            {
                List<GameObject> res = new List<GameObject>();
                foreach (GameObject go in s_Objects)
                {
                    if (!go.m_Destroyed && !go.IsAsset) res.Add(go);
                }
                return res;
            }
        }

        // ---- waking ----

        /// <summary>Brings a component's Awake / OnEnable / OnDisable state in line with its object's activity and enabled flag.</summary>
        internal static void Refresh(Component c)
        {
            if (c.m_Destroyed) return;
            GameObject go = c.m_GameObject;
            if (ReferenceEquals(go, null) || go.m_Destroyed) return;
            bool live = go.IsLiveInScene;
            if (live && !c.m_Awoken)
            {
                if (WakeSuppressed) return;
                c.m_Awoken = true;
                Send(c, "Awake");
                if (c.m_Destroyed || go.m_Destroyed) return;
                live = go.IsLiveInScene;
            }
            bool want = live && c.m_Awoken && c.IsEnabledFlag;
            if (want && !c.m_OnEnabled)
            {
                if (WakeSuppressed) return;
                c.m_OnEnabled = true;
                Send(c, "OnEnable");
            }
            else if (!want && c.m_OnEnabled)
            {
                c.m_OnEnabled = false;
                Send(c, "OnDisable");
            }
        }

        /// <summary>Refresh for every component of go and its descendants, parents first.</summary>
        internal static void RefreshSubtree(GameObject root)
        {
            foreach (GameObject go in root.Subtree())
            {
                if (go.m_Destroyed) continue;
                foreach (Component c in go.m_Components.ToArray()) Refresh(c);
            }
        }

        static bool Running(MonoBehaviour b)
        {
            if (b.m_Destroyed || !b.m_OnEnabled || b.m_PendingKill) return false;
            GameObject go = b.m_GameObject;
            if (go.m_Destroyed || go.PendingKillInChain) return false;
            return true;
        }

        // ---- messages ----

        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_MethodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>The script method of that name (any access, inherited ones too; not the engine's own classes).</summary>
        static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_MethodCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                s_MethodCache[type] = byName;
            }
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            m = null;
            Assembly engine = typeof(EngineHost).Assembly;
            for (Type t = type; t != null && t.Assembly != engine && m == null; t = t.BaseType)
            {
                MethodInfo best = null;
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    int n = mi.GetParameters().Length;
                    if (n > 1) continue;
                    if (best == null || n < best.GetParameters().Length) best = mi;
                }
                m = best;
            }
            byName[name] = m;
            return m;
        }

        /// <summary>Sends an engine message; exceptions are caught, logged and kept in LastException.</summary>
        static void Send(Component c, string message, params object[] args)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null) return;
            Invoke(b, m, message, args);
        }

        static void Invoke(MonoBehaviour b, MethodInfo m, string message, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] call;
            if (ps.Length == 0) call = null;
            else
            {
                object a = args != null && args.Length > 0 ? args[0] : null;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                call = new object[] { a };
            }
            try
            {
                m.Invoke(b, call);
            }
            catch (TargetInvocationException e)
            {
                Report(b, message, e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Report(b, message, e);
            }
        }

        static void Report(MonoBehaviour b, string message, Exception e)
        {
            LastException = e;
            Log("Exception in " + b.GetType().Name + "." + message + ": " + e);
        }

        // ---- the frame loop ----

        /// <summary>One frame: input edges, pending Start()s, Update, LateUpdate, OnGUI, due destroys, time, prefs file.</summary>
        public static void Frame()
        {
            if (s_InFrame) throw new InvalidOperationException("EngineHost.Frame called from inside a frame");
            s_InFrame = true;
            try
            {
                Input.BeginFrame();
                GUI.s_ReleaseUsed = false;
                // Delta time is the fixed FrameStep times timeScale, so every frame advances the
                // clock by the same amount, unlike Unity, where deltaTime is the measured length
                // of the previous frame. For example, with FrameStep 1/30 and timeScale 0.5, each
                // frame adds about 0.0167 seconds to Time.time.
                Time.s_FrameDelta = FrameStep * Time.s_TimeScale;
                Time.s_InFrame = true;

                s_Behaviours.RemoveAll(x => x.m_Destroyed);
                MonoBehaviour[] snapshot = s_Behaviours.ToArray();

                foreach (MonoBehaviour b in snapshot)
                {
                    if (!b.m_Started && Running(b))
                    {
                        b.m_Started = true;
                        Send(b, "Start");
                    }
                }
                foreach (MonoBehaviour b in snapshot)
                {
                    if (b.m_Started && Running(b)) Send(b, "Update");
                }
                foreach (MonoBehaviour b in snapshot)
                {
                    if (b.m_Started && Running(b)) Send(b, "LateUpdate");
                }
                foreach (MonoBehaviour b in snapshot)
                {
                    // OnGUI is sent once per frame, unlike Unity, which calls OnGUI several times
                    // per frame (a layout pass, a repaint pass and one call per input event).
                    if (b.m_Started && Running(b)) Send(b, "OnGUI");
                }

                ProcessDestroys();

                Time.s_InFrame = false;
                // Realtime grows by the unscaled FrameStep rather than by wall-clock time as in
                // Unity, so a paused game (timeScale 0) still moves realtime forward by exactly
                // one step per frame.
                Time.s_Realtime += FrameStep;
                Time.s_Time += Time.s_FrameDelta;

                // The prefs file is rewritten at the end of any frame that changed a pref, whereas
                // Unity writes PlayerPrefs to disk when PlayerPrefs.Save is called and when the
                // application quits.
                PlayerPrefs.FlushIfDirty();
            }
            finally
            {
                Time.s_InFrame = false;
                s_InFrame = false;
            }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        // ---- input ----

        /// <summary>The pointer in screen pixels (origin bottom-left) and whether Fire1 is held, from the next frame on.</summary>
        public static void SetPointer(float x, float y, bool down)
        {
            Input.s_HostPos = new Vector3(x, y, 0f);
            Input.s_HostDown = down;
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.s_HostKeys.Add(key);
        }

        // ---- application events ----

        /// <summary>OnApplicationPause(paused) to the active enabled behaviours.</summary>
        public static void SendApplicationPause(bool paused)
        {
            s_Behaviours.RemoveAll(x => x.m_Destroyed);
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (Running(b)) Send(b, "OnApplicationPause", paused);
            }
        }

        /// <summary>OnApplicationQuit() to the active enabled behaviours, then the prefs file is written.</summary>
        public static void SendApplicationQuit()
        {
            s_Behaviours.RemoveAll(x => x.m_Destroyed);
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (Running(b)) Send(b, "OnApplicationQuit");
            }
            PlayerPrefs.Write();
        }

        // ---- prefs ----

        /// <summary>(Re)reads PrefsPath into memory (memory cleared first).</summary>
        public static void LoadPrefs() { PlayerPrefs.Load(); }

        // ---- reset ----

        /// <summary>Destroys every object at once, clears input, time, QuitRequested, loadedLevelName, re-seeds Random; keeps scenes and prefs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
            }
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed) DestroyNow(go);
            }
            s_Objects.Clear();
            s_Components.Clear();
            s_Behaviours.Clear();
            s_PendingDestroy.Clear();
            s_BuildDepth = 0;
            s_CloneDepth = 0;
            Input.ResetAll();
            Time.ResetAll();
            GUI.s_ReleaseUsed = false;
            QuitRequested = false;
            s_LoadedLevelName = "";
            LastException = null;
            // Random restarts from the fixed RandomSeed on each reset, so runs repeat the same
            // sequence, unlike Unity, which seeds Random differently on each launch.
            Random.Reseed(RandomSeed);
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t <= 0f) obj.m_PendingKill = true;
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.s_Time + Math.Max(0f, t)));
        }

        static void ProcessDestroys()
        {
            while (true)
            {
                List<Object> due = new List<Object>();
                for (int i = s_PendingDestroy.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<Object, float> p = s_PendingDestroy[i];
                    if (p.Key.m_Destroyed)
                    {
                        s_PendingDestroy.RemoveAt(i);
                    }
                    else if (p.Value <= Time.s_Time)
                    {
                        due.Insert(0, p.Key);
                        s_PendingDestroy.RemoveAt(i);
                    }
                }
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestroyGameObject(go);
                return;
            }
            Transform tr = obj as Transform;
            if (!ReferenceEquals(tr, null))
            {
                Log("Error: Destroying the Transform component is not allowed (destroy the GameObject instead)");
                obj.m_PendingKill = false;
                return;
            }
            Component c = obj as Component;
            if (!ReferenceEquals(c, null))
            {
                if (c.m_OnEnabled)
                {
                    c.m_OnEnabled = false;
                    Send(c, "OnDisable");
                }
                if (c.m_Awoken) Send(c, "OnDestroy");
                c.m_Destroyed = true;
                if (!ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.m_Components.Remove(c);
                s_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject root)
        {
            List<GameObject> all = root.Subtree();
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c.m_OnEnabled && !c.m_Destroyed)
                    {
                        c.m_OnEnabled = false;
                        Send(c, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c.m_Destroyed) continue;
                    if (c.m_Awoken) Send(c, "OnDestroy");
                    c.m_Destroyed = true;
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components) s_Components.Remove(c);
                go.m_Destroyed = true;
                s_Objects.Remove(go);
            }
            Transform t = root.m_Transform;
            if (!ReferenceEquals(t.m_Parent, null)) t.m_Parent.m_Children.Remove(t);
        }
    }
}
