// Stand-in for the engine's Resources. Data files ship under Application.dataPath + "/Resources/", that
// is "<app base directory>/Assets/Resources/<path>.<ext>" (ext .txt, .bytes, .json, .xml or .csv, or the
// path as given; env STANDIN_DATA_PATH moves the Assets folder): Load of such a path gives a TextAsset
// holding the file. Any other path is art, which is not here: Load gives a blank placeholder prefab, an
// empty GameObject named after the path (see GameObject.isPlaceholder); a path that ships a "<path>.mat"
// file (the engine's file kind of a material) is a material, so a blank Material carrying a blank
// atlas-sized texture; another path in a fonts folder is a font, so a blank Font; a path in an icons
// folder or the players' texture folder is a picture, so a blank Texture2D. A prefab whose
// saved contents a job needs ships as "<path>.prefab" (JSON, see StandIn.ApplyPrefabFile): its tag, the
// components it carries with their field values, and its children described the same way. A blank
// prefab's tag is its name unless the file gives another.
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

        public static Object Load(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (loaded.TryGetValue(path, out Object cached) && cached) return cached;
            string file = FindDataFile(Path.Combine(DataFolder, path));
            Object asset = file != null ? new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file))
                : File.Exists(Path.Combine(DataFolder, path + ".mat")) ? new Material { name = path.Substring(path.LastIndexOf('/') + 1), mainTexture = Renderer.BlankArt }
                : path.StartsWith("Font", StringComparison.OrdinalIgnoreCase) ? new Font { name = path.Substring(path.LastIndexOf('/') + 1) }
                : InIconFolder(path) ? new Texture2D { name = path.Substring(path.LastIndexOf('/') + 1) } : (Object)Placeholder(path);
            loaded[path] = asset;
            return asset;
        }

        // A folder of icons (its name ends in "Icon", as "InLevelUI_V3/InLevelWeaponIcon/001") holds pictures,
        // and so does the players' texture folder ("Player/TextureAll/WeaponPart/pistol_1").
        static bool InIconFolder(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash > 0 && (path.Substring(0, slash).EndsWith("Icon", StringComparison.Ordinal) || path.Contains("/TextureAll/"));
        }

        static string FindDataFile(string pathWithoutExtension)
        {
            foreach (string ext in dataExtensions)
                if (File.Exists(pathWithoutExtension + ext)) return pathWithoutExtension + ext;
            return File.Exists(pathWithoutExtension) ? pathWithoutExtension : null;
        }

        // A blank prefab: an empty GameObject, outside the scene, named after the last part of the path.
        internal static GameObject Placeholder(string path)
        {
            GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            prefab.isPlaceholder = true;
            prefab.tag = prefab.name;
            string saved = Path.Combine(DataFolder, path + ".prefab");
            if (File.Exists(saved)) StandIn.ApplyPrefabFile(prefab, System.Text.Json.JsonDocument.Parse(File.ReadAllText(saved)).RootElement.Clone());
            return prefab;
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

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }
}
