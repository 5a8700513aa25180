/*
 * Keeps one shared registry of bundle descriptions, keyed by asset name and by bundle name, and
 * resolves asset requests against it. apbi is the central loader. Assets with no registered bundle
 * come from Resources, and registered ones come from their AssetBundleInfo, with Resources as the
 * fallback when the bundle yields nothing. The alias members at the end all forward to apbh, apbg,
 * abl, abn or the singleton getter. UnLoadUnusedResources and abm free bundle data but keep loaded
 * objects, while abn also destroys them and empties both maps.
 */
using System.IO;
using System.Collections.Generic;

namespace QuavaVan
{
    public class AssetBundleManager
    {
        private static AssetBundleManager sharedInstance;
        /// <summary>
        /// Maps an asset name to its AssetBundleInfo and is read by abl(string). infosByBundle is
        /// keyed by bundle name and is the map the unload loops walk.
        /// </summary>
        private Dictionary<string, AssetBundleInfo> infosByAsset;
        private Dictionary<string, AssetBundleInfo> infosByBundle;
        private bool initialized;

        private AssetBundleManager()
        {
            this.infosByAsset = new Dictionary<string, AssetBundleInfo>();
            this.infosByBundle = new Dictionary<string, AssetBundleInfo>();
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards. Every
        /// static alias getter at the end goes through here.
        /// </summary>
        public static AssetBundleManager abl()
        {
            if (sharedInstance == null)
            {
                sharedInstance = new AssetBundleManager();
            }
            return sharedInstance;
        }

        public void UnLoadUnusedResources()
        {
            // Unloads every bundle with false whatever its RecycleStrategy, so ReserveInMemory
            // bundles are dropped too. Assets already loaded stay valid, and each bundle reloads
            // on its next apbc.
            foreach (AssetBundleInfo assetBundleInfo in this.infosByBundle.Values)
            {
                assetBundleInfo.abg(false);
            }
        }

        public AssetBundleInfo abl(string assetName)
        {
            // Returns null for unknown names; apbi treats that as the asset not being in a bundle
            // and goes to Resources.
            if (this.infosByAsset.ContainsKey(assetName))
            {
                return this.infosByAsset[assetName];
            }
            return null;
        }

        public AssetBundleInfo abm(string bundleName)
        {
            if (this.infosByBundle.ContainsKey(bundleName))
            {
                return this.infosByBundle[bundleName];
            }
            return null;
        }

        public void abm()
        {
            SuperDebug.Log(3, "Start Unload AssetBundle On Load");
            foreach (AssetBundleInfo assetBundleInfo in this.infosByBundle.Values)
            {
                // Only loaded bundles with strategy 0 (UnloadOnLoad or unknown text) are unloaded.
                // Strategy 1 stays in memory, and a strategy 2 bundle is already unloaded after
                // each of its apbc calls.
                if (assetBundleInfo.abg())
                {
                    if (assetBundleInfo.RecycleStrategy == 0)
                    {
                        assetBundleInfo.abg(false);
                    }
                }
            }
        }

        public bool apbg(string assetName)
        {
            // Checks existence by actually loading the asset. It has every side effect of apbi:
            // loading bundles, logging, and unloading strategy 2 bundles.
            return apbi(assetName) != (UnityEngine.Object)null;
        }

        public UnityEngine.Object apbh(string assetName)
        {
            UnityEngine.Object result = apbi(assetName);
            return result;
        }

        public UnityEngine.Object apbi(string assetName)
        {
            AssetBundleInfo assetBundleInfo = this.abl(assetName);
            if (assetBundleInfo == null)
            {
                // No bundle is registered for this name, so Resources.Load decides, and its
                // result, possibly null, is returned unchanged.
                UnityEngine.Object result = UnityEngine.Resources.Load(assetName);
                return result;
            }
            SuperDebug.Log(3, "Loading asset " + assetName + " from " + assetBundleInfo.Name);
            UnityEngine.Object asset = assetBundleInfo.apbc(assetName);
            // The bundle file may be missing or unreadable, or may not hold this name. Resources
            // is the second source, and the log records whether that succeeded.
            if (asset == (UnityEngine.Object)null)
            {
                asset = UnityEngine.Resources.Load(assetName);
                string outcome = asset == (UnityEngine.Object)null ? "failed" : "success";
                SuperDebug.Log(3, "Try loading from AssetBundle: " + assetBundleInfo.Name + " failed, fall back to Resource.Load" + outcome + ", asset name: " + assetName);
            }
            return asset;
        }

        private void abn()
        {
            foreach (AssetBundleInfo assetBundleInfo in this.infosByBundle.Values)
            {
                // Unload(true) destroys objects already loaded from these bundles. With both maps
                // cleared, every later apbi goes straight to Resources.
                assetBundleInfo.abg(true);
            }
            this.infosByBundle.Clear();
            this.infosByAsset.Clear();
        }

        public string apbf()
        {
            string text = "\n----------LocalVersionFileContent:\n";
            // The report has two parts. The first is the text of the file at the path A.o.agy
            // gives for "ResourcePackage", when that file exists. The second is one entry per
            // downloaded bundle file.
            string path = A.o.agy("ResourcePackage", (string)null);
            if (File.Exists(path))
            {
                var streamReader = new StreamReader(path);
                text += streamReader.ReadToEnd();
                streamReader.Close();
            }
            text += "\n----------AssetBundlesDownloaded:\n";
            // Searches subfolders too, and Directory.GetFiles throws if the directory does not
            // exist. Each file adds "name,length," plus the value from A.o.agy and a semicolon; a
            // 2048-byte ui.unity3d starts "ui.unity3d,2048,". The text ends with "END.\n".
            string[] files = Directory.GetFiles(A.o.agz(), "*.unity3d", SearchOption.AllDirectories);
            foreach (string text2 in files)
            {
                string text3 = A.o.agy(text2, (byte[])null);
                var fileInfo = new System.IO.FileInfo(text2);
                text += string.Format("{0},{1},{2};", fileInfo.Name, fileInfo.Length, text3);
            }
            return text + "END.\n";
        }

        // The names callers use for the members above.
        public static AssetBundleManager Instance { get { return abl(); } }
        public static AssetBundleManager instance { get { return abl(); } }
        public static AssetBundleManager AssetBundleManagerinstance { get { return abl(); } }
        public static AssetBundleManager s_Ins { get { return abl(); } }
        public static AssetBundleManager GetInstance() { return abl(); }
        public static AssetBundleManager getInstance() { return abl(); }
        public static AssetBundleManager GetSharedInstance() { return abl(); }
        public static AssetBundleManager GetAssetBundleManager() { return abl(); }
        public static AssetBundleManager GetPureInstance() { return abl(); }
        public static AssetBundleManager GetLoadedAssetBundle() { return abl(); }
        public UnityEngine.Object LoadAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadResource(string assetName) { return apbh(assetName); }
        public UnityEngine.Object Load(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetSharedAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadResAtPath(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadResource(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object load(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getLocalAssetObjByName(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadUIPrefabByAssetPath(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetAssetAtPath(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getObject(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadAssetWith(string assetName) { return apbh(assetName); }
        public UnityEngine.Object Get(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadResoure(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadModel(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadRes(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadAssetV2(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetGameObject(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getAssetBundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadSync(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadFX(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetFakeAssetBundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getPrefab(string assetName) { return apbh(assetName); }
        public UnityEngine.Object AssetBundleLoad(string assetName) { return apbh(assetName); }
        public UnityEngine.Object var_3ef(string assetName) { return apbh(assetName); }
        public UnityEngine.Object setupPrefab(string assetName) { return apbh(assetName); }
        public UnityEngine.Object TryGetAssetFromLocal(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadMenuRes(string assetName) { return apbh(assetName); }
        public UnityEngine.Object CreateExternalAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadAssetByName(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadUITextureFromCache(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadBaseAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetResource(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object loadAssetFromBundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadResourceSync(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadResourceFromBundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadMenuAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadAssetInBundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object InstantiateObject(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetLocalAsset(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetAssetPrefab(string assetName) { return apbh(assetName); }
        public UnityEngine.Object getStaticObjects(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadFromEmbeddedAssetbundle(string assetName) { return apbh(assetName); }
        public UnityEngine.Object LoadAssetOnceSync(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetPetAssetPrefab(string assetName) { return apbh(assetName); }
        public UnityEngine.Object GetAssetCache(string assetName) { return apbh(assetName); }
        /// <summary>
        /// The as cast gives null when the loaded object is of another type, the same result as
        /// when nothing was found.
        /// </summary>
        public T LoadAsset<T>(string assetName) where T : UnityEngine.Object { return apbh(assetName) as T; }
        public T LoadEveryTimeAsset<T>(string assetName) where T : UnityEngine.Object { return apbh(assetName) as T; }
        /// <summary>
        /// These existence checks load the asset through apbg, so each one costs as much as a load.
        /// </summary>
        public bool IsFileExisted(string assetName) { return apbg(assetName); }
        public bool IsAssetExistInBundle(string assetName) { return apbg(assetName); }
        public bool ContainsKey(string assetName) { return apbg(assetName); }
        /// <summary>
        /// Looks up by asset name, not by bundle name; abm(string) is the bundle-name lookup.
        /// </summary>
        public AssetBundleInfo GetAssetBundleInfo(string assetName) { return abl(assetName); }
        /// <summary>
        /// The public way to reach abn, which destroys all objects loaded from bundles.
        /// </summary>
        public void Cleanup() { abn(); }
    }
}
