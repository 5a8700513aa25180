// Stand-in for the engine's Texture2D: a texture that keeps its pixels in memory and draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color[] pixels;

        // A blank placeholder for missing art.
        internal Texture2D() : this(1, 1) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The mipmap argument is ignored, so no mip chain is kept, unlike Unity.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.format = format;
            Resize(width, height);
        }

        public TextureFormat format { get; private set; }

        public bool Resize(int width, int height)
        {
            texWidth = Math.Max(width, 0);
            texHeight = Math.Max(height, 0);
            pixels = new Color[texWidth * texHeight];
            return true;
        }

        /// <summary>
        /// Out-of-range coordinates are always clamped here, since this stub has no wrap mode;
        /// Unity clamps or repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (texWidth == 0 || texHeight == 0) return Color.clear;
            // Out-of-range coordinates clamp to the edge, as with a clamped texture.
            x = Mathf.Clamp(x, 0, texWidth - 1);
            y = Mathf.Clamp(y, 0, texHeight - 1);
            return pixels[y * texWidth + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= texWidth || y >= texHeight) return;
            pixels[y * texWidth + x] = color;
        }

        public Color[] GetPixels() => GetPixels(0, 0, texWidth, texHeight);

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > texWidth || y + blockHeight > texHeight)
                throw new ArgumentException("Texture rectangle is out of bounds");
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * texWidth + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors) => SetPixels(0, 0, texWidth, texHeight, colors);

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            if (x < 0 || y < 0 || x + blockWidth > texWidth || y + blockHeight > texHeight)
                throw new ArgumentException("Texture rectangle is out of bounds");
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(colors, j * blockWidth, pixels, (y + j) * texWidth + x, blockWidth);
        }

        // Nothing to upload: the pixels already live in memory.
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        /// <summary>
        /// Compress does nothing in this stub: format and pixels stay as they were, whereas Unity
        /// converts the texture to a compressed format.
        /// </summary>
        public void Compress(bool highQuality) { }

        // Packs the textures into this one, row by row, and gives each one's place as a rect in 0..1.
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize, bool makeNoLongerReadable)
        {
            // As wide as the widest texture, and about square for the area of all of them.
            int atlasWidth = 0;
            double area = 0;
            foreach (Texture2D t in textures) { atlasWidth = Math.Max(atlasWidth, t.width); area += (double)(t.width + padding) * (t.height + padding); }
            atlasWidth = Math.Min(NextPowerOfTwo(Math.Max(atlasWidth, (int)Math.Ceiling(Math.Sqrt(area)))), maximumAtlasSize);
            var places = new List<int[]>();
            int x = 0, y = 0, rowHeight = 0;
            foreach (Texture2D t in textures)
            {
                if (x > 0 && x + t.width > atlasWidth) { x = 0; y += rowHeight + padding; rowHeight = 0; }
                places.Add(new[] { x, y });
                x += t.width + padding;
                rowHeight = Math.Max(rowHeight, t.height);
            }
            // Unity scales textures down when the atlas would exceed maximumAtlasSize; here the
            // size is only capped, so pixels past the cap are cropped and their rects can reach
            // past 1. makeNoLongerReadable is ignored.
            int atlasHeight = Math.Min(NextPowerOfTwo(y + rowHeight), maximumAtlasSize);
            Resize(atlasWidth, atlasHeight);
            Rect[] rects = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                int px = places[i][0], py = places[i][1];
                for (int j = 0; j < t.height && py + j < atlasHeight; j++)
                    for (int k = 0; k < t.width && px + k < atlasWidth; k++)
                        pixels[(py + j) * atlasWidth + px + k] = t.GetPixel(k, j);
                rects[i] = atlasWidth == 0 || atlasHeight == 0 ? new Rect(0f, 0f, 0f, 0f)
                    : new Rect((float)px / atlasWidth, (float)py / atlasHeight, (float)t.width / atlasWidth, (float)t.height / atlasHeight);
            }
            return rects;
        }

        private static int NextPowerOfTwo(int value)
        {
            int p = 1;
            while (p < value) p <<= 1;
            return p;
        }
    }
}
