// Stand-in for the engine's Texture: a blank texture that keeps its size.
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int texWidth = 1;
        internal int texHeight = 1;

        public int width => texWidth;
        public int height => texHeight;
    }
}
