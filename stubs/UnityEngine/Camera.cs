// A plain stand-in of the Unity engine for running the scripts without the engine: an orthographic Camera (screen/world mapping, Camera.main).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    /// <summary>
    /// Only the orthographic projection is modelled. A camera looks along +z of its own frame; screen x
    /// is its local +x, screen y its local +y (so a camera turned 180 deg about Y maps screen-right to world -x).
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        float m_Aspect = -1f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera" (creation order).</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.s_Components)
                {
                    Camera cam = c as Camera;
                    if (cam == null || cam.m_Destroyed || !cam.m_Enabled) continue;
                    GameObject go = cam.m_GameObject;
                    if (go.tag == "MainCamera" && go.IsLiveInScene) return cam;
                }
                return null;
            }
        }

        public static Camera current { get { return null; } }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> res = new List<Camera>();
                foreach (Component c in EngineHost.s_Components)
                {
                    Camera cam = c as Camera;
                    if (cam == null || cam.m_Destroyed || !cam.m_Enabled) continue;
                    if (cam.m_GameObject.IsLiveInScene) res.Add(cam);
                }
                return res.ToArray();
            }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        public float pixelWidth { get { return EngineHost.ScreenWidth * rect.width; } }
        public float pixelHeight { get { return EngineHost.ScreenHeight * rect.height; } }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * EngineHost.ScreenWidth, rect.y * EngineHost.ScreenHeight, pixelWidth, pixelHeight); }
        }

        /// <summary>Width / height (pixelWidth / pixelHeight unless set).</summary>
        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                float h = pixelHeight;
                return h > 0f ? pixelWidth / h : 1f;
            }
            set { m_Aspect = value; }
        }

        public void ResetAspect() { m_Aspect = -1f; }

        /// <summary>Screen pixels (origin bottom-left) and a distance z along the camera's forward to a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = (position.x / pixelWidth * 2f - 1f) * orthographicSize * aspect;
            float vy = (position.y / pixelHeight * 2f - 1f) * orthographicSize;
            Transform t = transform;
            return t.position + t.rotation * new Vector3(vx, vy, position.z);
        }

        /// <summary>The exact inverse of ScreenToWorldPoint; z is the distance along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float sx = (local.x / (orthographicSize * aspect) + 1f) / 2f * pixelWidth;
            float sy = (local.y / orthographicSize + 1f) / 2f * pixelHeight;
            return new Vector3(sx, sy, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        public void Render() { }
    }
}
