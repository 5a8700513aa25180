using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Binds textures to materials by name and keeps each loaded texture once, so figures that
    /// show the same sprite share it.
    /// </summary>
    public class GCTools
    {
        private static GCTools instance;
        private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public static GCTools Instance()
        {
            if (instance == null)
            {
                instance = new GCTools();
            }
            return instance;
        }

        /// <summary>
        /// Sets the material's texture property to the named texture; a given texture is kept
        /// under that name instead of loading one.
        /// </summary>
        public void Alloc2dMaterialTexture(Material material, string propertyName, string textureName, Texture2D texture)
        {
            Texture2D cached;
            if (texture != null)
            {
                textures[textureName] = texture;
                cached = texture;
            }
            else if (!textures.TryGetValue(textureName, out cached))
            {
                cached = AssetBundleManager.GetInstance().LoadUITextureFromCache(textureName) as Texture2D;
                textures[textureName] = cached;
            }
            material.SetTexture(propertyName, cached);
        }
    }
}
