// Stand-in for the engine's GradientColorKey: a colour at a time in 0..1.
namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }
}
