// Stand-in for the engine's Time: follows the frames run through StandIn.Frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// This equals time because this stub has no timeScale.
        /// </summary>
        public static float unscaledTime { get { return time; } }
        internal static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            time = deltaTime = 0f;
            frameCount = 0;
        }
    }
}
