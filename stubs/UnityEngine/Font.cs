// Stand-in for the engine's Font: a blank font that keeps its material.
namespace UnityEngine
{
    public class Font : Object
    {
        private Material fontMaterial;

        // A font of missing art gets a blank material when it is first asked for.
        public Material material
        {
            get { return fontMaterial ?? (fontMaterial = new Material((Shader)null)); }
            set { fontMaterial = value; }
        }
    }
}
