// Stand-in for the engine's Time: follows the frames run through StandIn.Frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float levelLoadTime;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void LevelLoaded() { levelLoadTime = time; }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = unscaledTime = levelLoadTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
