// Stand-in for the engine's Touch: one finger on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
