// Stand-in for the Unity engine (not on this machine): Time — simulated; every frame advances a fixed
// 1/60 s of real time, scaled by timeScale for game time, so runs are repeatable.
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 60f;

        static float s_DeltaTime;
        static float s_Time;
        static float s_Unscaled;
        static float s_TimeScale = 1f;
        static int s_FrameCount;
        internal static float s_FixedTime;

        /// <summary>Seconds of game time in this frame (1/60 * timeScale); fixedDeltaTime inside FixedUpdate.</summary>
        public static float deltaTime { get { return Host.s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float unscaledDeltaTime { get { return s_FrameCount > 0 ? FrameSeconds : 0f; } }
        /// <summary>Game (scaled) time at the start of this frame; the fixed step's time inside FixedUpdate.</summary>
        public static float time { get { return Host.s_InFixedStep ? s_FixedTime : s_Time; } }
        public static float fixedTime { get { return s_FixedTime; } }
        public static float unscaledTime { get { return s_Unscaled; } }
        public static float realtimeSinceStartup { get { return s_Unscaled; } }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame()
        {
            s_FrameCount++;
            s_Unscaled += FrameSeconds;
            s_DeltaTime = FrameSeconds * s_TimeScale;
            s_Time += s_DeltaTime;
        }
    }
}
