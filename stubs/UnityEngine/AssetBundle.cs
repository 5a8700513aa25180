// Stand-in for the engine's AssetBundle: a bundle's art is not here, so it loads blank placeholder
// prefabs; a data file that ships (see Resources) under the asked name, in any folder, loads as a TextAsset.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static Dictionary<string, string> dataFilesByName;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        AssetBundle(string name) { this.name = name; }

        public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle(path) : null; }

        public Object Load(string name)
        {
            if (loaded.TryGetValue(name, out Object cached) && cached) return cached;
            Object asset = DataFiles().TryGetValue(name, out string file) ? new TextAsset(File.ReadAllBytes(file), name) : (Object)Resources.Placeholder(name);
            loaded[name] = asset;
            return asset;
        }

        // The bundle's contents are unknown: every name is taken to be in it.
        public bool Contains(string name) { return true; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object asset in loaded.Values) asset.isDestroyed = true;
            loaded.Clear();
        }

        static Dictionary<string, string> DataFiles()
        {
            if (dataFilesByName != null) return dataFilesByName;
            dataFilesByName = new Dictionary<string, string>();
            if (Directory.Exists(Resources.DataFolder))
                foreach (string file in Directory.GetFiles(Resources.DataFolder, "*", SearchOption.AllDirectories))
                    dataFilesByName[Path.GetFileNameWithoutExtension(file)] = file;
            return dataFilesByName;
        }
    }
}
