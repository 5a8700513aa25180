/*
 * Pairs a bundle name with a version. apbj builds the path under
 * MonoAssetBundleLoader.BundlePath(), ending in ".enc.unity3d" when GlobalVars.ats is set and
 * ".unity3d" otherwise, and abq asks Unity's Caching whether that path is cached at this version.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BundleInfo
    {
        private string name;
        private int version;
        public BundleInfo(string name, int version)
        {
            this.name = name;
            this.version = version;
        }

        public bool abq()
        {
            return Caching.IsVersionCached(this.apbj(), this.version);
        }

        public string apbj()
        {
            return MonoAssetBundleLoader.BundlePath() + "/" + this.name + (GlobalVars.ats ? ".enc.unity3d" : ".unity3d");
        }

        public string abr()
        {
            return this.name;
        }

        public int apbk()
        {
            return this.version;
        }
    }
}
