// Stand-in for the engine's SendMessageOptions.
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
