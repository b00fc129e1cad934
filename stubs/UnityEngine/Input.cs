// A plain stand-in of the Unity engine for running the scripts without the engine: Input, from the state the host sets per frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host's pointer (EngineHost.SetPointer) is the mouse and button "Fire1"; its state and edges are
    /// latched at the start of each frame. Keys pressed with EngineHost.PressKey are down for one frame.
    /// </summary>
    public sealed class Input
    {
        // state latched at the start of the frame
        internal static bool s_Down;
        internal static bool s_PrevDown;
        internal static Vector3 s_Pos;
        internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

        // what the host has set for the next frame
        internal static bool s_HostDown;
        internal static Vector3 s_HostPos;
        internal static HashSet<KeyCode> s_HostKeys = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            s_PrevDown = s_Down;
            s_Down = s_HostDown;
            s_Pos = s_HostPos;
            s_Keys = s_HostKeys;
            s_HostKeys = new HashSet<KeyCode>();
        }

        internal static void ResetAll()
        {
            s_Down = s_PrevDown = s_HostDown = false;
            s_Pos = s_HostPos = Vector3.zero;
            s_Keys = new HashSet<KeyCode>();
            s_HostKeys = new HashSet<KeyCode>();
        }

        static bool IsPointerButton(string buttonName) { return buttonName == "Fire1"; }

        public static bool GetButton(string buttonName) { return IsPointerButton(buttonName) && s_Down; }
        public static bool GetButtonDown(string buttonName) { return IsPointerButton(buttonName) && s_Down && !s_PrevDown; }
        public static bool GetButtonUp(string buttonName) { return IsPointerButton(buttonName) && !s_Down && s_PrevDown; }

        /// <summary>The pointer in screen pixels, origin bottom-left.</summary>
        public static Vector3 mousePosition { get { return s_Pos; } }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_Down && !s_PrevDown); }
    }
}
