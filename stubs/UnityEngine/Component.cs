// A plain stand-in of the Unity engine for running the scripts without the engine: Component, Behaviour, MonoBehaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;      // Awake has run
        internal bool m_OnEnabled;   // OnEnable has run and OnDisable not since
        internal bool m_Started;     // Start has run

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.m_Transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public override string name
        {
            get { return ReferenceEquals(m_GameObject, null) ? base.name : m_GameObject.name; }
            set { if (ReferenceEquals(m_GameObject, null)) base.name = value; else m_GameObject.name = value; }
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        /// <summary>Whether the component counts as enabled (Behaviour.enabled; always for other components).</summary>
        internal virtual bool IsEnabledFlag { get { return true; } }

        /// <summary>Called on a fresh clone after Instantiate copied the fields (resets per-instance state).</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        /// <summary>Enabling a behaviour of an active object wakes it (Awake once, OnEnable); disabling sends OnDisable.</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!m_Destroyed) EngineHost.Refresh(this);
            }
        }

        internal override bool IsEnabledFlag { get { return m_Enabled; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
    }
}
