// A plain stand-in of the Unity engine for running the scripts without the engine: Object (null semantics, Destroy, Instantiate, FindObjectOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;

        internal int m_InstanceId = ++s_NextId;
        internal bool m_Destroyed;      // destroyed: compares equal to null from now on
        internal bool m_PendingKill;    // Destroy(obj) called, takes effect at the end of the frame
        string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal static int NewInstanceId() { return ++s_NextId; }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn && yn) return true;
            if (xn || yn) return false;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(other, null) || !ReferenceEquals(o, null)) return this == o;
            return false;
        }

        public override int GetHashCode() { return m_InstanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys obj at the end of the frame (t &gt; 0: once t seconds of game time have passed).</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, true, position, rotation);
        }

        /// <summary>The first (in creation order) GameObject or component of that type on an active scene object.</summary>
        public static Object FindObjectOfType(Type type)
        {
            if (type == null) return null;
            if (typeof(GameObject).IsAssignableFrom(type))
            {
                foreach (GameObject go in EngineHost.s_Objects)
                {
                    if (!go.m_Destroyed && go.IsLiveInScene) return go;
                }
                return null;
            }
            foreach (Component c in EngineHost.s_Components)
            {
                if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                if (c.m_GameObject.IsLiveInScene) return c;
            }
            return null;
        }
    }

    /// <summary>Instantiate: deep copy of a GameObject hierarchy with its components; references into the copied hierarchy are remapped.</summary>
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

        public static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");

            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (!ReferenceEquals(comp, null)) go = comp.gameObject;

            if (ReferenceEquals(go, null))
            {
                Object copy = CloneAsset(original);
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root;

            EngineHost.s_CloneDepth++;
            try
            {
                root = CloneTree(go, null, map, pairs);
                foreach (KeyValuePair<Component, Component> p in pairs) CopyComponent(p.Key, p.Value, map);

                root.name = go.name + "(Clone)";
                Transform rt = root.transform;
                if (place)
                {
                    rt.m_LocalPosition = position;
                    rt.m_LocalRotation = rotation.Normalized();
                }
                else
                {
                    rt.m_LocalPosition = go.transform.position;
                    rt.m_LocalRotation = go.transform.rotation;
                }
                rt.m_LocalScale = go.transform.localScale;
            }
            finally
            {
                EngineHost.s_CloneDepth--;
            }

            EngineHost.RefreshSubtree(root);

            if (!ReferenceEquals(comp, null))
            {
                Object mapped;
                if (map.TryGetValue(comp, out mapped)) return mapped;
                return null;
            }
            return root;
        }

        static Object CloneAsset(Object original)
        {
            Material mat = original as Material;
            if (!ReferenceEquals(mat, null))
            {
                Material m = new Material(mat);
                m.name = mat.name + "(Clone)";
                return m;
            }
            Mesh mesh = original as Mesh;
            if (!ReferenceEquals(mesh, null))
            {
                Mesh m = mesh.Copy();
                m.name = mesh.name + "(Clone)";
                return m;
            }
            // Other assets (textures, shaders): a member-wise copy.
            MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            Object copy = (Object)mc.Invoke(original, null);
            copy.m_InstanceId = Object.NewInstanceId();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;

            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            if (parent != null)
            {
                dt.m_Parent = parent;
                parent.m_Children.Add(dt);
            }

            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = dst.CreateComponent(c.GetType());
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }

            foreach (Transform child in st.m_Children.ToArray())
            {
                if (child.m_Destroyed || child.gameObject.m_Destroyed) continue;
                CloneTree(child.gameObject, dt, map, pairs);
            }
            return dst;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;

            // Every instance field declared below Component is copied, private and non-serialized
            // ones included, whereas Unity's Instantiate copies only serialized fields and leaves
            // the others at their defaults.
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in Fields(t))
                {
                    object v = f.GetValue(src);
                    f.SetValue(dst, CloneValue(v, map));
                }
            }
            dst.OnCloned();
        }

        static FieldInfo[] Fields(Type t)
        {
            FieldInfo[] fs;
            if (!s_FieldCache.TryGetValue(t, out fs))
            {
                List<FieldInfo> list = new List<FieldInfo>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly and const fields are skipped, so the clone keeps whatever its own
                    // constructor or field initializers set for them.
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    list.Add(f);
                }
                fs = list.ToArray();
                s_FieldCache[t] = fs;
            }
            return fs;
        }

        /// <summary>Object references into the cloned hierarchy are remapped; arrays and List&lt;&gt; get new containers; other references are shared.</summary>
        internal static object CloneValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object m;
                if (map.TryGetValue(o, out m)) return m;
                return o;
            }
            Array a = v as Array;
            if (a != null)
            {
                Array copy = (Array)a.Clone();
                Type et = a.GetType().GetElementType();
                if (!et.IsValueType && et != typeof(string))
                {
                    if (a.Rank == 1)
                    {
                        int lb = a.GetLowerBound(0);
                        for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i + lb), map), i + lb);
                    }
                    else
                    {
                        int[] idx = new int[a.Rank];
                        CopyMulti(a, copy, idx, 0, map);
                    }
                }
                return copy;
            }
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList dst = (IList)Activator.CreateInstance(vt, src.Count);
                foreach (object e in src) dst.Add(CloneValue(e, map));
                return dst;
            }
            // An instance of any other class is shared with the original, whereas Unity gives the
            // clone its own copy when the class is serializable and the field is serialized.
            return v;
        }

        static void CopyMulti(Array src, Array dst, int[] idx, int dim, Dictionary<Object, Object> map)
        {
            for (int i = src.GetLowerBound(dim); i <= src.GetUpperBound(dim); i++)
            {
                idx[dim] = i;
                if (dim == src.Rank - 1) dst.SetValue(CloneValue(src.GetValue(idx), map), idx);
                else CopyMulti(src, dst, idx, dim + 1, map);
            }
        }
    }
}
