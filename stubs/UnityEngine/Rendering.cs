// A plain stand-in of the Unity engine for running the scripts without the engine: renderers, materials, meshes, TextMesh, audio as plain data (nothing is drawn or played).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_RendererEnabled = true;
        Material[] m_Materials = new Material[1];
        bool m_Instanced;

        public bool enabled
        {
            get { return m_RendererEnabled; }
            set { m_RendererEnabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
                m_Instanced = false;
            }
        }

        /// <summary>This renderer's own material: on the first get, a copy of sharedMaterial ("name (Instance)") replaces it.</summary>
        public Material material
        {
            get
            {
                Instance();
                return m_Materials.Length > 0 ? m_Materials[0] : null;
            }
            set { sharedMaterial = value; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            if (m_Materials.Length == 0) m_Materials = new Material[1];
            for (int i = 0; i < m_Materials.Length; i++)
            {
                Material src = m_Materials[i];
                Material inst;
                if (Object.IsNull(src))
                {
                    inst = new Material(Shader.Find("Diffuse"));
                    inst.name = "Default-Material (Instance)";
                }
                else
                {
                    inst = new Material(src);
                    inst.name = src.name + " (Instance)";
                }
                m_Materials[i] = inst;
            }
        }

        internal override void OnCloned() { m_Instanced = false; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>A shader with that name (the same object for the same name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            // Any name yields a shader here, created on its first request and reused after that,
            // whereas Unity's Shader.Find returns null for a name with no matching shader.
            if (!s_Shaders.TryGetValue(name, out s) || Object.IsNull(s))
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }
    }

    public class Material : Object
    {
        Shader m_Shader;
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            m_Shader = shader;
        }

        /// <summary>A copy of source: shader, name and properties.</summary>
        public Material(Material source)
        {
            if (!ReferenceEquals(source, null))
            {
                m_Shader = source.m_Shader;
                name = source.name;
                foreach (KeyValuePair<string, object> kv in source.m_Props) m_Props[kv.Key] = kv.Value;
            }
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
        public Color GetColor(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v) && v is Color) return (Color)v;
            return Color.white;
        }

        public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
        public Texture GetTexture(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v)) return v as Texture;
            return null;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Mesh : Object
    {
        internal Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        int[] m_Triangles = new int[0];
        Color[] m_Colors = new Color[0];

        internal Mesh Copy()
        {
            Mesh m = new Mesh();
            m.name = name;
            m.m_Vertices = (Vector3[])m_Vertices.Clone();
            m.m_Uv = (Vector2[])m_Uv.Clone();
            m.m_Triangles = (int[])m_Triangles.Clone();
            m.m_Colors = (Color[])m_Colors.Clone();
            return m;
        }

        static T[] CopyOf<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        /// <summary>Arrays are copied in and out, as the engine does.</summary>
        public Vector3[] vertices
        {
            get { return CopyOf(m_Vertices); }
            set { m_Vertices = CopyOf(value); }
        }

        public Vector2[] uv { get { return CopyOf(m_Uv); } set { m_Uv = CopyOf(value); } }
        /// <summary>
        /// The triangles setter has no index check here, whereas Unity rejects, with an error,
        /// triangles that point at vertices beyond the vertex count or whose length is not a
        /// multiple of three.
        /// </summary>
        public int[] triangles { get { return CopyOf(m_Triangles); } set { m_Triangles = CopyOf(value); } }
        public Color[] colors { get { return CopyOf(m_Colors); } set { m_Colors = CopyOf(value); } }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Triangles = new int[0];
            m_Colors = new Color[0];
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        bool m_Instanced;

        /// <summary>This filter's own mesh: created on the first get (a copy of sharedMesh when one is set).</summary>
        public Mesh mesh
        {
            get
            {
                if (!m_Instanced || Object.IsNull(m_Mesh))
                {
                    m_Instanced = true;
                    if (Object.IsNull(m_Mesh)) m_Mesh = new Mesh();
                    else
                    {
                        Mesh copy = m_Mesh.Copy();
                        copy.name = m_Mesh.name + " Instance";
                        m_Mesh = copy;
                    }
                }
                return m_Mesh;
            }
        }

        /// <summary>
        /// This property is read-only here, whereas Unity's MeshFilter.sharedMesh can also be set.
        /// </summary>
        public Mesh sharedMesh
        {
            get { return m_Mesh; }
        }

        internal override void OnCloned() { m_Instanced = false; }
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;

        /// <summary>Kept in [0, 1] as the engine does.</summary>
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }
    }
}
