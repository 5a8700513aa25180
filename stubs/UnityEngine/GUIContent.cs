// Stand-in for the engine's GUIContent: text, image and tooltip.
namespace UnityEngine
{
    public class GUIContent
    {
    }
}
