// Stand-in for the engine's Sprite: a texture area that keeps its texture, rect and pivot; draws nothing.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        // The sprite's area in its texture: the rect it was made with, as nothing packs it.
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            // pivot is given in 0..1 of the rect and kept in pixels, as in the engine.
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }
}
