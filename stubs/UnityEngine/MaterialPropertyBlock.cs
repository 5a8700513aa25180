// Stand-in for the engine's MaterialPropertyBlock: keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            textures.Clear();
            if (other != null) foreach (KeyValuePair<string, Texture> p in other.textures) textures[p.Key] = p.Value;
        }
    }
}
