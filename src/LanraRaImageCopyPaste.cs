/*
 * Copies the whole of one texture into another at a given offset and returns the destination,
 * optionally uploading the change.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace QuavaVan
{
    public class LanraRaImageCopyPaste
    {
        public LanraRaImageCopyPaste()
        {
        }

        public static Texture2D PasteImage(Texture2D firstImage, Texture2D secondeImage, int positionX, int positionY, bool haveApply)
        {
            // Negative offsets clamp to 0, so (-5, 10) writes at (0, 10), and the copied block
            // keeps its full size.
            int max = Mathf.Max(0, positionX);
            int val = Mathf.Max(0, positionY);
            firstImage.SetPixels(max, val, secondeImage.width, secondeImage.height, secondeImage.GetPixels(0, 0, secondeImage.width, secondeImage.height));
            if (haveApply)
            {
                firstImage.Apply(false);
            }
            return firstImage;
        }
    }
}
