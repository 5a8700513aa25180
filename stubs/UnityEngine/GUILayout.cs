// Stand-in for the engine's GUILayout: immediate GUI layout that draws nothing.
namespace UnityEngine
{
    public static class GUILayout
    {
    }
}
