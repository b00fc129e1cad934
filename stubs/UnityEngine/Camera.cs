// A plain stand-in of the Unity engine for running the scripts without the engine: an orthographic Camera.
namespace UnityEngine
{
    /// <summary>
    /// Only the orthographic projection is modelled. A camera looks along +z of its own frame; screen x
    /// is its local +x, screen y its local +y (so a camera turned 180 deg about Y maps screen-right to world -x).
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public int cullingMask = -1;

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

        public float pixelWidth { get { return EngineHost.ScreenWidth; } }
        public float pixelHeight { get { return EngineHost.ScreenHeight; } }

        public float aspect
        {
            get
            {
                float h = pixelHeight;
                return h > 0f ? pixelWidth / h : 1f;
            }
        }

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
    }
}
