// Stand-in of the Unity engine: Time, advanced by a fixed step on each EngineLoop frame.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;
        static double s_Time;
        static double s_UnscaledTime;

        // The length of one frame of EngineLoop, in unscaled seconds.
        public static float frameStep = 1f / 30f;

        public static float time { get { return (float)s_Time; } }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = frameStep;
            deltaTime = frameStep * s_TimeScale;
            s_UnscaledTime += frameStep;
            s_Time += (double)frameStep * s_TimeScale;
        }
    }
}
