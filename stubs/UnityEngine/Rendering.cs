// A plain stand-in of the Unity engine for running the scripts without the engine: renderers, materials, shaders, textures, meshes, TextMesh and audio as plain data holders (nothing is drawn or played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_RendererEnabled = true;
        Material[] m_Materials = new Material[1];
        bool m_Instanced;
        public int sortingOrder;
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        public bool castShadows = true;
        public bool receiveShadows = true;
        public int lightmapIndex = -1;

        public bool enabled
        {
            get { return m_RendererEnabled; }
            set { m_RendererEnabled = value; }
        }

        /// <summary>Enabled, on an active scene object.</summary>
        public bool isVisible
        {
            get { return m_RendererEnabled && !ReferenceEquals(m_GameObject, null) && m_GameObject.IsLiveInScene; }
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

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set
            {
                m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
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

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; }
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

        /// <summary>World-space box around the mesh of the object's MeshFilter (a point at the position without one).</summary>
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                MeshFilter mf = ReferenceEquals(m_GameObject, null) ? null : m_GameObject.GetComponent<MeshFilter>();
                Mesh mesh = mf == null ? null : mf.sharedMesh;
                if (mesh == null || mesh.vertexCount == 0) return new Bounds(t.position, Vector3.zero);
                Vector3[] v = mesh.m_Vertices;
                Bounds b = new Bounds(t.TransformPoint(v[0]), Vector3.zero);
                for (int i = 1; i < v.Length; i++) b.Encapsulate(t.TransformPoint(v[i]));
                return b;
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
            if (!s_Shaders.TryGetValue(name, out s) || Object.IsNull(s))
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }

        public bool isSupported { get { return true; } }
        public int renderQueue { get { return 2000; } }

        public static int PropertyToID(string name) { return name == null ? 0 : name.GetHashCode(); }
    }

    public class Material : Object
    {
        Shader m_Shader;
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public int renderQueue = -1;
        public string[] shaderKeywords = new string[0];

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
                renderQueue = source.renderQueue;
                shaderKeywords = (string[])source.shaderKeywords.Clone();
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

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        public int passCount { get { return 1; } }

        public bool HasProperty(string propertyName) { return propertyName != null && m_Props.ContainsKey(propertyName); }

        public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
        public Color GetColor(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v) && v is Color) return (Color)v;
            return Color.white;
        }

        public void SetVector(string propertyName, Vector4 vector) { m_Props[propertyName] = vector; }
        public Vector4 GetVector(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v))
            {
                if (v is Vector4) return (Vector4)v;
                if (v is Color) return (Color)v;
            }
            return Vector4.zero;
        }

        public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
        public float GetFloat(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v) && v is float) return (float)v;
            return 0f;
        }

        public void SetInt(string propertyName, int value) { SetFloat(propertyName, value); }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }

        public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
        public Texture GetTexture(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName, out v)) return v as Texture;
            return null;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + "@offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName + "@offset", out v) && v is Vector2) return (Vector2)v;
            return Vector2.zero;
        }

        public void SetTextureScale(string propertyName, Vector2 scale) { m_Props[propertyName + "@scale"] = scale; }
        public Vector2 GetTextureScale(string propertyName)
        {
            object v;
            if (propertyName != null && m_Props.TryGetValue(propertyName + "@scale", out v) && v is Vector2) return (Vector2)v;
            return Vector2.one;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (ReferenceEquals(mat, null)) return;
            foreach (KeyValuePair<string, object> kv in mat.m_Props) m_Props[kv.Key] = kv.Value;
        }

        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
        public bool SetPass(int pass) { return true; }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
        public int anisoLevel = 1;
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void Apply() { }
        public void SetPixel(int x, int y, Color color) { }
        public Color GetPixel(int x, int y) { return Color.white; }
        public bool LoadImage(byte[] data) { return data != null; }
    }

    public sealed class Mesh : Object
    {
        internal Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        Vector2[] m_Uv2 = new Vector2[0];
        int[] m_Triangles = new int[0];
        Color[] m_Colors = new Color[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector4[] m_Tangents = new Vector4[0];
        Bounds m_Bounds;

        public Mesh() { }

        internal Mesh Copy()
        {
            Mesh m = new Mesh();
            m.name = name;
            m.m_Vertices = (Vector3[])m_Vertices.Clone();
            m.m_Uv = (Vector2[])m_Uv.Clone();
            m.m_Uv2 = (Vector2[])m_Uv2.Clone();
            m.m_Triangles = (int[])m_Triangles.Clone();
            m.m_Colors = (Color[])m_Colors.Clone();
            m.m_Normals = (Vector3[])m_Normals.Clone();
            m.m_Tangents = (Vector4[])m_Tangents.Clone();
            m.m_Bounds = m_Bounds;
            return m;
        }

        static T[] CopyOf<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        /// <summary>Arrays are copied in and out, as the engine does.</summary>
        public Vector3[] vertices
        {
            get { return CopyOf(m_Vertices); }
            set { m_Vertices = CopyOf(value); RecalculateBounds(); }
        }

        public Vector2[] uv { get { return CopyOf(m_Uv); } set { m_Uv = CopyOf(value); } }
        public Vector2[] uv1 { get { return CopyOf(m_Uv2); } set { m_Uv2 = CopyOf(value); } }
        public Vector2[] uv2 { get { return CopyOf(m_Uv2); } set { m_Uv2 = CopyOf(value); } }
        public int[] triangles { get { return CopyOf(m_Triangles); } set { m_Triangles = CopyOf(value); } }
        public Color[] colors { get { return CopyOf(m_Colors); } set { m_Colors = CopyOf(value); } }
        public Vector3[] normals { get { return CopyOf(m_Normals); } set { m_Normals = CopyOf(value); } }
        public Vector4[] tangents { get { return CopyOf(m_Tangents); } set { m_Tangents = CopyOf(value); } }

        public Color32[] colors32
        {
            get
            {
                Color32[] r = new Color32[m_Colors.Length];
                for (int i = 0; i < r.Length; i++) r[i] = m_Colors[i];
                return r;
            }
            set
            {
                Color32[] v = value ?? new Color32[0];
                m_Colors = new Color[v.Length];
                for (int i = 0; i < v.Length; i++) m_Colors[i] = v[i];
            }
        }

        public int vertexCount { get { return m_Vertices.Length; } }
        public int subMeshCount { get { return 1; } set { } }

        public Bounds bounds
        {
            get { return m_Bounds; }
            set { m_Bounds = value; }
        }

        public int[] GetTriangles(int submesh) { return triangles; }
        public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }

        public void Clear() { Clear(true); }

        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Uv2 = new Vector2[0];
            m_Triangles = new int[0];
            m_Colors = new Color[0];
            m_Normals = new Vector3[0];
            m_Tangents = new Vector4[0];
            m_Bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { m_Bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            for (int i = 1; i < m_Vertices.Length; i++) b.Encapsulate(m_Vertices[i]);
            m_Bounds = b;
        }

        public void RecalculateNormals()
        {
            m_Normals = new Vector3[m_Vertices.Length];
            for (int i = 0; i < m_Normals.Length; i++) m_Normals[i] = Vector3.back;
        }

        public void Optimize() { }
        public void MarkDynamic() { }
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
            set
            {
                m_Mesh = value;
                m_Instanced = true;
            }
        }

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set
            {
                m_Mesh = value;
                m_Instanced = false;
            }
        }

        internal override void OnCloned() { m_Instanced = false; }
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public sealed class Font : Object
    {
        public Material material;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public int fontSize;
        public FontStyle fontStyle = FontStyle.Normal;
        public float characterSize = 1f;
        public float lineSpacing = 1f;
        public float offsetZ;
        public float tabSize = 4f;
        public bool richText = true;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public Color color = Color.white;
    }

    public sealed class AudioClip : Object
    {
        public float length;
        public int samples;
        public int channels = 1;
        public int frequency = 44100;
        public bool isReadyToPlay { get { return true; } }
    }

    /// <summary>Silent: Play only marks the source as playing.</summary>
    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        float m_Pitch = 1f;
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float pan;
        public int priority = 128;
        public float time;
        public bool ignoreListenerVolume;
        bool m_Playing;

        /// <summary>Kept in [0, 1] as the engine does.</summary>
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play() { m_Playing = true; }
        public void Play(ulong delay) { m_Playing = true; }
        public void PlayDelayed(float delay) { m_Playing = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
