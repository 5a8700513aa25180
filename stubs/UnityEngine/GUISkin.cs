// Stand-in for the engine's GUISkin: a set of styles.
namespace UnityEngine
{
    public class GUISkin : Object
    {
    }
}
