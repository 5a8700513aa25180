// Stand-in for the engine's SpriteRenderer: keeps its sprite and colour, draws nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }
}
