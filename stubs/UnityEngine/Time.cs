// Stand-in for the Unity engine: Time, the frame clock. EngineHost advances it each frame by
// 1/targetFrameRate times the host's speed; timeScale slows or speeds the game's own time.
namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset()
        {
            frameCount = 0;
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            timeScale = 1f;
        }

        internal static void Advance(float unscaled)
        {
            frameCount++;
            unscaledDeltaTime = unscaled;
            unscaledTime += unscaled;
            realtimeSinceStartup += unscaled;
            deltaTime = unscaled * timeScale;
            time += deltaTime;
        }
    }
}
