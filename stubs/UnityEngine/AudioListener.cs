// Stand-in for the engine's AudioListener: keeps its settings, hears nothing.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
    }
}
