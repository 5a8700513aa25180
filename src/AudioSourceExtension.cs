using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Setup of the sounds an enemy keeps for its events, such as its death and its bleeding.
    /// </summary>
    public static class AudioSourceExtension
    {
        /// <summary>Readies a sound that plays once each time its event comes: it does not loop.</summary>
        public static void InitAudio(this AudioSource source)
        {
            source.loop = false;
        }
    }
}
