// Stand-in for the Unity engine (UnityEngine.Time): a plain headless replacement, not the engine.
// The clock is driven by UnityEngine.Headless.Player.Step, one host frame at a time.
namespace UnityEngine
{
    public sealed class Time
    {
        internal static float frameTime;
        internal static float frameDeltaTime;
        internal static float frameUnscaledTime;
        internal static float frameUnscaledDeltaTime;
        internal static float fixedTimeValue;
        internal static bool inFixedStep;
        private static float scale = 1f;

        public static float time
        {
            get { return inFixedStep ? fixedTimeValue : frameTime; }
        }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        public static float unscaledTime
        {
            get { return frameUnscaledTime; }
        }

        public static float realtimeSinceStartup
        {
            // This stays at the frame's unscaled time here, whereas Unity reads the real clock, so
            // two reads in one frame can differ there but never here.
            get { return frameUnscaledTime; }
        }

        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            frameTime = frameDeltaTime = frameUnscaledTime = frameUnscaledDeltaTime = fixedTimeValue = 0f;
            inFixedStep = false;
            scale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
