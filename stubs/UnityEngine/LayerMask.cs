// Stand-in for the engine's LayerMask: the layer names of the project's settings, looked up by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        // The engine's built-in layers; a name the project adds gets the next free user layer when first asked for.
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            if (!layers.TryGetValue(layerName, out int layer))
            {
                if (layers.Count >= 32 - 3) return -1;
                layer = 8 + layers.Count - 5;
                layers[layerName] = layer;
            }
            return layer;
        }
    }
}
