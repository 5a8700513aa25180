// Stand-in for the engine's NetworkView: keeps its settings, sends nothing.
namespace UnityEngine
{
    public class NetworkView : Behaviour
    {
    }
}
