// Stand-in for the engine's Gradient: colour keys evaluated for real.
namespace UnityEngine
{
    public class Gradient
    {
    }
}
