// Stand-in for the engine's Renderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
    }
}
