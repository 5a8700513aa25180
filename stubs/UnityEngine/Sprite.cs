// Stand-in for the engine's Sprite: a blank sprite.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
