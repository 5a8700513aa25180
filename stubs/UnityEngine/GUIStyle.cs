// Stand-in for the engine's GUIStyle: keeps its settings.
namespace UnityEngine
{
    public class GUIStyle
    {
    }
}
