using UnityEngine;

/// <summary>
/// Small helpers for the scene builders: the start makes in code the objects that the engine would
/// load from the scene files. Missing art is a blank quad.
/// </summary>
public static class SceneKit
{
    public const int WorldLayer = 0;
    public const int GameUiLayer = 8;
    public const int MenuLayer = 10;

    /// <summary>An empty object at a local position under parent (or at the root).</summary>
    public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An object that renders a blank quad of the given size, named after the object.</summary>
    public static GameObject Quad(string name, GameObject parent, float x, float y, float z, float sx, float sy, Material material = null)
    {
        GameObject go = Obj(name, parent, x, y, z);
        go.transform.localScale = new Vector3(sx, sy, 1);
        Mesh mesh = go.AddComponent<MeshFilter>().mesh;
        mesh.name = name;
        mesh.vertices = new Vector3[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0) };
        mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
        mesh.triangles = new int[] { 0, 2, 1, 0, 3, 2 };
        mesh.colors = new Color[] { Color.white, Color.white, Color.white, Color.white };
        go.AddComponent<MeshRenderer>().sharedMaterial = material ?? Mat(name);
        return go;
    }

    /// <summary>An object with a TextMesh showing text.</summary>
    public static TextMesh Text(string name, GameObject parent, float x, float y, float z, string text)
    {
        GameObject go = Obj(name, parent, x, y, z);
        go.AddComponent<MeshRenderer>().sharedMaterial = Mat(name);
        TextMesh tm = go.AddComponent<TextMesh>();
        tm.text = text;
        return tm;
    }

    public static Material Mat(string name)
    {
        Material m = new Material(Shader.Find("Unlit/UnlitAlphaWithFade"));
        m.name = name;
        return m;
    }

    /// <summary>An orthographic camera; layers is the culling mask (-1: everything).</summary>
    public static Camera Cam(string name, GameObject parent, float x, float y, float z, float size, int layers, bool main)
    {
        GameObject go = Obj(name, parent, x, y, z);
        Camera cam = go.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = size;
        cam.cullingMask = layers;
        if (main) go.tag = "MainCamera";
        go.AddComponent<AudioSource>();
        return cam;
    }

    /// <summary>Puts go and everything under it on a layer.</summary>
    public static void Layer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform child in go.transform) Layer(child.gameObject, layer);
    }

    /// <summary>Names go's mesh after label (what a look prints for it); the mesh keeps its shape.</summary>
    public static GameObject Label(GameObject go, string label)
    {
        MeshFilter mf = go.GetComponent<MeshFilter>();
        if (mf != null && !string.IsNullOrEmpty(label)) mf.mesh.name = label;
        return go;
    }
}
