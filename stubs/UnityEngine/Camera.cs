// Stand-in for the engine's Camera: keeps its settings and projects points, draws nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
