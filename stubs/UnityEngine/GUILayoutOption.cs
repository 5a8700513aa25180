// Stand-in for the engine's GUILayoutOption: a layout option (none is made here).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }
}
