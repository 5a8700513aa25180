// Stand-in for the engine's AudioClip: a silent clip placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
