// Stand-in for the engine's TextMesh: keeps its text, draws nothing.
namespace UnityEngine
{
    public class TextMesh : Component
    {
    }
}
