// Stand-in for the engine's Screen: a phone screen of a fixed size (a test or the host may set it).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
    }
}
