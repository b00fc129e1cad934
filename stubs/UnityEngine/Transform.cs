// A plain stand-in of the Unity engine for running the scripts without the engine: Transform (local position/rotation/scale, hierarchy, world math).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        // ---- local ----

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value.Normalized(); }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        // ---- world ----

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : (m_Parent.rotation * m_LocalRotation).Normalized(); }
            set
            {
                Quaternion v = value.Normalized();
                m_LocalRotation = m_Parent == null ? v : (Quaternion.Inverse(m_Parent.rotation) * v).Normalized();
            }
        }

        /// <summary>World rotation in degrees; the getter gives each angle in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>Product of the scales up the hierarchy (rotation skew ignored).</summary>
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        /// <summary>Local point to world: scale, rotate, translate, then the same for each parent.</summary>
        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 v = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
            v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
            return new Vector3(SafeDiv(v.x, m_LocalScale.x), SafeDiv(v.y, m_LocalScale.y), SafeDiv(v.z, m_LocalScale.z));
        }

        static float SafeDiv(float a, float b) { return b == 0f ? 0f : a / b; }

        /// <summary>Turns by angle degrees about axis, in local space (the engine's default Space.Self).</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            m_LocalRotation = (m_LocalRotation * q).Normalized();
        }

        // ---- hierarchy ----

        /// <summary>Setting the parent keeps the world position and rotation (and about the world scale).</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        /// <summary>
        /// Only the two-argument form exists here, whereas Unity also has a one-argument
        /// SetParent(parent), which keeps the world position.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, null) || parent.m_Destroyed) parent = null;
            if (parent == m_Parent) return;
            for (Transform t = parent; t != null; t = t.m_Parent)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot make " + name + " a child of itself or of its own descendant");
                    return;
                }
            }

            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;

            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = parent;
            if (parent != null) parent.m_Children.Add(this);

            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                if (parent == null) m_LocalScale = ws;
                else
                {
                    Vector3 ps = parent.lossyScale;
                    m_LocalScale = new Vector3(SafeDiv(ws.x, ps.x), SafeDiv(ws.y, ps.y), SafeDiv(ws.z, ps.z));
                }
            }

            if (!ReferenceEquals(m_GameObject, null)) EngineHost.RefreshSubtree(m_GameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
    }
}
