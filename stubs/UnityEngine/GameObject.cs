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
        internal bool m_IsPrefab;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.RegisterObject(this);
            m_Transform = (Transform)CreateComponent(typeof(Transform));
        }

        public Transform transform { get { return m_Transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public string tag
        {
            get { return m_Tag; }
            // Any string is stored as the tag here, and null becomes "Untagged"; Unity throws when
            // the tag is not defined in the project's tag list.
            set { m_Tag = value ?? "Untagged"; }
        }

        public int layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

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
            // On a destroyed object this stub just returns, while Unity throws a
            // MissingReferenceException.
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
    }
}
