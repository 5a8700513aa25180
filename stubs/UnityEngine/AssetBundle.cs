// Stand-in for the engine's AssetBundle: a bundle's art is not here, so it loads blank placeholders; a
// data file that ships (see Resources) under the asked name, in any folder, loads as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static Dictionary<string, string> dataFilesByName;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal AssetBundle(string name) { this.name = name; }

        public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle(path) : null; }

        public Object Load(string name) { return Load(name, typeof(Object)); }

        public Object Load(string name, Type type)
        {
            string key = name + "|" + type.FullName;
            if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
            Object asset = null;
            if (type.IsAssignableFrom(typeof(TextAsset)) && DataFiles().TryGetValue(name, out string file))
                asset = new TextAsset(File.ReadAllBytes(file), name);
            asset = asset ?? Resources.Placeholder(name, type);
            loaded[key] = asset;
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
