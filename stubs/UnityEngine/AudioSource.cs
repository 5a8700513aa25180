// Stand-in for the engine's AudioSource: keeps its state, plays nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
    }
}
