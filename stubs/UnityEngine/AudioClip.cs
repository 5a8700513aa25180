// Stand-in for the engine's AudioClip: a silent clip placeholder with a length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // The sound lives with the missing art: a placeholder lasts this long.
        internal const float PlaceholderLength = 1f;

        public float length { get; internal set; } = PlaceholderLength;
    }
}
