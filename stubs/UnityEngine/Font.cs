// Stand-in for the engine's Font: a blank font.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
