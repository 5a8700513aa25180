// Stand-in for the engine's Light: keeps its settings, lights nothing.
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}
