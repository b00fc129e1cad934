// A plain stand-in of the Unity engine for running the scripts without the engine: Time, advanced by EngineHost.Frame (deterministic steps).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each frame lasts EngineHost.FrameStep seconds of real time; deltaTime is that step times timeScale,
    /// fixed for the frame at its start (outside a frame it follows timeScale at once).
    /// </summary>
    public sealed class Time
    {
        internal static float s_Time;
        internal static float s_Realtime;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;
        internal static float s_LevelLoadTime;
        internal static bool s_InFrame;
        internal static float s_FrameDelta;

        internal static void ResetAll()
        {
            s_Time = 0f;
            s_Realtime = 0f;
            s_TimeScale = 1f;
            s_FrameCount = 0;
            s_LevelLoadTime = 0f;
            s_InFrame = false;
            s_FrameDelta = 0f;
        }

        public static float deltaTime { get { return s_InFrame ? s_FrameDelta : EngineHost.FrameStep * s_TimeScale; } }
        public static float unscaledDeltaTime { get { return EngineHost.FrameStep; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get { return s_Time; } }
        public static float unscaledTime { get { return s_Realtime; } }
        public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
        public static float realtimeSinceStartup { get { return s_Realtime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.333333343f;
        public static float fixedTime { get { return s_Time; } }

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
