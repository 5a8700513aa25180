// Stand-in for the engine's GUITexture: keeps its texture, draws nothing.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
    }
}
