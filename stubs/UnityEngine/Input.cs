// A plain stand-in of the Unity engine for running the scripts without the engine: Input (one pointer as "Fire1"/mouse 0/touch 0, keys), from the state the host sets per frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// The host's pointer (EngineHost.SetPointer) is the mouse, button "Fire1" and touch 0; its state and
    /// edges are latched at the start of each frame. Keys pressed with EngineHost.PressKey are down for one frame.
    /// </summary>
    public sealed class Input
    {
        // state latched at the start of the frame
        internal static bool s_Down;
        internal static bool s_PrevDown;
        internal static Vector3 s_Pos;
        internal static Vector3 s_PrevPos;
        internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();

        // what the host has set for the next frame
        internal static bool s_HostDown;
        internal static Vector3 s_HostPos;
        internal static HashSet<KeyCode> s_HostKeys = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            s_PrevDown = s_Down;
            s_PrevPos = s_Pos;
            s_Down = s_HostDown;
            s_Pos = s_HostPos;
            s_KeysUp = s_Keys;
            s_Keys = s_HostKeys;
            s_HostKeys = new HashSet<KeyCode>();
        }

        internal static void ResetAll()
        {
            s_Down = s_PrevDown = s_HostDown = false;
            s_Pos = s_PrevPos = s_HostPos = Vector3.zero;
            s_Keys = new HashSet<KeyCode>();
            s_KeysUp = new HashSet<KeyCode>();
            s_HostKeys = new HashSet<KeyCode>();
        }

        static bool IsPointerButton(string buttonName) { return buttonName == "Fire1"; }

        public static bool GetButton(string buttonName) { return IsPointerButton(buttonName) && s_Down; }
        public static bool GetButtonDown(string buttonName) { return IsPointerButton(buttonName) && s_Down && !s_PrevDown; }
        public static bool GetButtonUp(string buttonName) { return IsPointerButton(buttonName) && !s_Down && s_PrevDown; }

        public static bool GetMouseButton(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down && !s_PrevDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Down && s_PrevDown; }

        /// <summary>The pointer in screen pixels, origin bottom-left.</summary>
        public static Vector3 mousePosition { get { return s_Pos; } }

        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_Down); }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_Down && !s_PrevDown); }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key) || (key == KeyCode.Mouse0 && !s_Down && s_PrevDown); }

        public static bool anyKey { get { return s_Keys.Count > 0 || s_Down; } }
        public static bool anyKeyDown { get { return s_Keys.Count > 0 || (s_Down && !s_PrevDown); } }

        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }

        public static bool multiTouchEnabled { get; set; }
        public static Vector3 acceleration { get { return Vector3.zero; } }

        /// <summary>1 while the pointer is down and on the frame it is released (phase Ended), else 0.</summary>
        public static int touchCount { get { return (s_Down || s_PrevDown) ? 1 : 0; } }

        public static Touch[] touches
        {
            get { return touchCount == 0 ? new Touch[0] : new Touch[] { GetTouch(0) }; }
        }

        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
            Touch t = new Touch();
            t.fingerId = 0;
            t.position = s_Pos;
            t.tapCount = 1;
            t.deltaTime = Time.deltaTime;
            if (s_Down && !s_PrevDown)
            {
                t.phase = TouchPhase.Began;
                t.deltaPosition = Vector2.zero;
            }
            else if (!s_Down)
            {
                t.phase = TouchPhase.Ended;
                t.deltaPosition = (Vector2)(s_Pos - s_PrevPos);
            }
            else
            {
                Vector2 d = (Vector2)(s_Pos - s_PrevPos);
                t.deltaPosition = d;
                t.phase = d.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
            }
            return t;
        }
    }
}
