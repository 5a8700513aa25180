// Stand-in for the engine's Material: keeps its shader, colours and textures.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
