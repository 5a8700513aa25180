// Stand-in for the engine's GUILayoutOption: a layout option.
namespace UnityEngine
{
    public class GUILayoutOption
    {
    }
}
