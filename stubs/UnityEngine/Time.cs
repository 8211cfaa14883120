// Stand-in for the Unity engine API: Time, advanced by EngineHost.Tick.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time;
        internal static double s_fixedTime;
        internal static double s_unscaledTime;
        internal static float s_deltaTime;
        internal static float s_unscaledDeltaTime;
        internal static bool s_inFixedStep;

        // Reads the fixed step during FixedUpdate.
        public static float deltaTime => s_inFixedStep ? fixedDeltaTime : s_deltaTime;

        public static float unscaledDeltaTime => s_unscaledDeltaTime;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static float time => (float)(s_inFixedStep ? s_fixedTime : s_time);

        public static float unscaledTime => (float)s_unscaledTime;

        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            s_time = s_fixedTime = s_unscaledTime = 0;
            s_deltaTime = s_unscaledDeltaTime = 0f;
            s_inFixedStep = false;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
