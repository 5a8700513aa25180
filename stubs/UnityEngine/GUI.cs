// Stand-in for the engine's GUI: immediate GUI that draws nothing.
namespace UnityEngine
{
    public static class GUI
    {
    }
}
