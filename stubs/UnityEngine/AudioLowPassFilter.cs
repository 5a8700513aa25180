// Stand-in for the engine's AudioLowPassFilter: can be switched on and off, filters nothing.
namespace UnityEngine
{
    public class AudioLowPassFilter : Behaviour
    {
    }
}
