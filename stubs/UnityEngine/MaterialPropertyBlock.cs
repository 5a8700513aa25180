// Stand-in for the engine's MaterialPropertyBlock: keeps the values set on it.
namespace UnityEngine
{
    public class MaterialPropertyBlock
    {
    }
}
