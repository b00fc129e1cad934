// A plain stand-in of the Unity engine for running the scripts without the engine: Time, advanced by EngineHost.Frame.
namespace UnityEngine
{
    // deltaTime = EngineHost.FrameStep * timeScale, fixed at the start of a frame (outside a frame it follows timeScale at once).
    public sealed class Time
    {
        internal static float s_Time;
        internal static float s_Realtime;
        internal static float s_TimeScale = 1f;
        internal static bool s_InFrame;
        internal static float s_FrameDelta;

        internal static void ResetAll()
        {
            s_Time = 0f;
            s_Realtime = 0f;
            s_TimeScale = 1f;
            s_InFrame = false;
            s_FrameDelta = 0f;
        }

        public static float deltaTime { get { return s_InFrame ? s_FrameDelta : EngineHost.FrameStep * s_TimeScale; } }
        public static float realtimeSinceStartup { get { return s_Realtime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set
            {
                if (value < 0f) value = 0f;
                s_TimeScale = value;
            }
        }
    }
}
