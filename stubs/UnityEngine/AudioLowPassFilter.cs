// Stand-in for the engine's AudioLowPassFilter: keeps its settings, filters nothing.
namespace UnityEngine
{
    public class AudioLowPassFilter : Behaviour
    {
    }
}
