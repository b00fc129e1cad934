// A plain stand-in of the Unity engine for running the scripts without the engine: GameObject (components, Unity 4 activity, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal bool m_IsPrefab;
        internal int m_Seq;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.RegisterObject(this);
            m_Transform = (Transform)CreateComponent(typeof(Transform));
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // ---- properties ----

        public Transform transform { get { return m_Transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public int layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        public bool isStatic { get; set; }

        // ---- activity (Unity 4) ----

        public bool activeSelf { get { return m_ActiveSelf; } }

        /// <summary>True when this object and all its parents are active.</summary>
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                }
                return true;
            }
        }

        /// <summary>Unity 4: get = activeInHierarchy, set = SetActive(value).</summary>
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed) return;
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            EngineHost.RefreshSubtree(this);
        }

        /// <summary>Sets activeSelf of this object and all its descendants.</summary>
        public void SetActiveRecursively(bool state)
        {
            if (m_Destroyed) return;
            foreach (GameObject go in Subtree()) go.m_ActiveSelf = state;
            EngineHost.RefreshSubtree(this);
        }

        internal bool IsAsset
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (t.m_GameObject.m_IsPrefab) return true;
                }
                return false;
            }
        }

        /// <summary>Active in hierarchy, not destroyed, not a prefab asset: the object receives messages.</summary>
        internal bool IsLiveInScene
        {
            get { return !m_Destroyed && activeInHierarchy && !IsAsset; }
        }

        internal bool PendingKillInChain
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (t.m_GameObject.m_PendingKill) return true;
                }
                return false;
            }
        }

        /// <summary>This object and all its descendants, depth first, parents before children.</summary>
        internal List<GameObject> Subtree()
        {
            List<GameObject> list = new List<GameObject>();
            CollectSubtree(this, list);
            return list;
        }

        static void CollectSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.m_Transform.m_Children.ToArray())
            {
                if (c.m_GameObject != null && !c.m_GameObject.m_Destroyed) CollectSubtree(c.m_GameObject, list);
            }
        }

        // ---- components ----

        internal Component CreateComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            EngineHost.RegisterComponent(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type");
                return null;
            }
            if (componentType == typeof(Transform)) return m_Transform;
            Component c = CreateComponent(componentType);
            EngineHost.Refresh(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            if (type == null) return null;
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> res = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T) res.Add((T)(object)c);
            }
            return res.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> res = new List<Component>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) res.Add(c);
            }
            return res.ToArray();
        }

        /// <summary>The first component of type T on this object or a descendant that is active in hierarchy.</summary>
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Subtree())
            {
                if (!go.activeInHierarchy) continue;
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            foreach (GameObject go in Subtree())
            {
                if (!go.activeInHierarchy) continue;
                Component c = go.GetComponent(type);
                if (!ReferenceEquals(c, null)) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> res = new List<T>();
            foreach (GameObject go in Subtree())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                res.AddRange(go.GetComponents<T>());
            }
            return res.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                T c = t.m_GameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_Destroyed) continue;
                if (EngineHost.SendUserMessage(b, methodName, value)) any = true;
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject go in Subtree())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.m_Destroyed) continue;
                    if (EngineHost.SendUserMessage(b, methodName, parameter)) any = true;
                }
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----

        /// <summary>An active (in hierarchy) scene object with that name, first in creation order; a name with '/' is a path.</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = null;
            string last = name;
            if (name.IndexOf('/') >= 0)
            {
                bool rooted = name.StartsWith("/");
                parts = name.Trim('/').Split('/');
                last = parts[parts.Length - 1];
                foreach (GameObject go in EngineHost.s_Objects)
                {
                    if (go.m_Destroyed || go.name != last || !go.IsLiveInScene) continue;
                    if (MatchesPath(go, parts, rooted)) return go;
                }
                return null;
            }
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (!go.m_Destroyed && go.name == name && go.IsLiveInScene) return go;
            }
            return null;
        }

        static bool MatchesPath(GameObject go, string[] parts, bool rooted)
        {
            Transform t = go.m_Transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.m_GameObject.name != parts[i]) return false;
                t = t.m_Parent;
            }
            return !rooted || t == null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (!go.m_Destroyed && go.m_Tag == tag && go.IsLiveInScene) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> res = new List<GameObject>();
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (!go.m_Destroyed && go.m_Tag == tag && go.IsLiveInScene) res.Add(go);
            }
            return res.ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
