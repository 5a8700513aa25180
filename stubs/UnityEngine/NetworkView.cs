// Stand-in for the engine's NetworkView: a component that is held and handed on; it sends nothing.
namespace UnityEngine
{
    public class NetworkView : Behaviour
    {
    }
}
