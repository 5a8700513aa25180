// Stand-in for the engine's Resources. Data files ship under Application.dataPath + "/Resources/", that
// is "<app base directory>/Assets/Resources/<path>.<ext>" (ext .txt, .bytes, .json, .xml or .csv, or the
// path as given; env STANDIN_DATA_PATH moves the Assets folder): Load of such a path gives a TextAsset
// holding the file. Any other path is art, which is not here: Load gives a blank placeholder of the asked
// type (untyped, or asked as a GameObject: an empty prefab named after the path, see GameObject.isPlaceholder).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] dataExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string DataFolder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
            Object asset = LoadData(path, systemTypeInstance) ?? Placeholder(path, systemTypeInstance);
            loaded[key] = asset;
            return asset;
        }

        // A TextAsset of the data file at the path, if the file ships and the asked type takes it.
        internal static TextAsset LoadData(string path, Type type)
        {
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            string file = FindDataFile(Path.Combine(DataFolder, path));
            return file == null ? null : new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(path));
        }

        internal static string FindDataFile(string pathWithoutExtension)
        {
            foreach (string ext in dataExtensions)
                if (File.Exists(pathWithoutExtension + ext)) return pathWithoutExtension + ext;
            return File.Exists(pathWithoutExtension) ? pathWithoutExtension : null;
        }

        // A blank asset of the asked type; a prefab (or an untyped asset) is an empty GameObject.
        internal static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject prefab = new GameObject(name, true);
                prefab.isPlaceholder = true;
                return prefab;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = new GameObject(name, true);
                prefab.isPlaceholder = true;
                return prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (Object asset in loaded.Values) if (asset && type.IsInstanceOfType(asset)) found.Add(asset);
            foreach (GameObject go in StandIn.LiveObjects())
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation done = new AsyncOperation();
            done.isDone = true;
            return done;
        }
    }
}
