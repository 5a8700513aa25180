/*
 * Loads assets by path either through Resources or from one shared bundle, and GlobalVars.aud
 * picks which. The bundle dictionary comes in through aaj(Dictionary). With aud set, it must hold
 * the key "Data/all" before aaj(string) or apba run, or they throw
 * AssetBundleDataNotReadyException. aaj() unloads every bundle and drops the dictionary. QuitGame
 * uses apbb to decide whether that step is needed before quitting. The coroutine aaj(bool) can
 * fetch the URL in aah through Unity's cache and then reloads logic manager data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace QuavaVan
{
    public class AssetBundleData
    {
        public static int aag;
        public static string aah;
        /// <summary>
        /// Shared by all static members. It is null until aaj(Dictionary) runs and null again after
        /// aaj(). The caller's dictionary itself is stored, not a copy, so the Clear in aaj()
        /// empties it for the caller too.
        /// </summary>
        private static Dictionary<string, AssetBundle> bundles;

        public AssetBundleData()
        {
        }

        public static void aaj(Dictionary<string, AssetBundle> loadedBundles)
        {
            AssetBundleData.bundles = loadedBundles;
        }

        public static UnityEngine.Object aaj(string assetPath)
        {
            UnityEngine.Object result;
            if (!GlobalVars.aud)
            {
                result = Resources.Load(assetPath);
            }
            else
            {
                if (!AssetBundleData.bundles.ContainsKey("Data/all"))
                {
                    throw new MoleExceptions.AssetBundleDataNotReadyException();
                }
                // The greedy match keeps only what follows the last slash, so the bundle is
                // queried by bare name: "UI/Icons/star" gives "star".
                Regex regex = new Regex(".*/(.*)");
                string value = regex.Match(assetPath).Groups[1].Value;
                SuperDebug.Log(3, "assetName=" + value);
                result = AssetBundleData.bundles["Data/all"].Load(value);
            }
            return result;
        }

        public static bool apba(string assetPath)
        {
            bool result;
            string path;
            if (!GlobalVars.aud)
            {
                // Checked as a real file on disk, so here assetPath must include its file
                // extension.
                path = Application.dataPath + "/Resources/" + assetPath;
                result = File.Exists(path);
            }
            else
            {
                if (!AssetBundleData.bundles.ContainsKey("Data/all"))
                {
                    throw new MoleExceptions.AssetBundleDataNotReadyException();
                }
                // Also drops the extension, because the group ends before the last dot:
                // "Data/Icons/star.png" gives "star", and "a/b.c.png" gives "b.c".
                Regex regex = new Regex(".*/(.*)\\.");
                string value = regex.Match(assetPath).Groups[1].Value;
                result = AssetBundleData.bundles["Data/all"].Contains(value);
            }
            return result;
        }

        public static void aaj()
        {
            SuperDebug.Log(3, "Unloading asset bundles");
            foreach (AssetBundle assetBundle in AssetBundleData.bundles.Values)
            {
                if (assetBundle != null)
                {
                    // Unload(true) also destroys objects already loaded from the bundle, so
                    // references held elsewhere stop working.
                    assetBundle.Unload(true);
                }
            }
            AssetBundleData.bundles.Clear();
            // After this, apbb returns false, which is what QuitGame checks.
            AssetBundleData.bundles = null;
        }

        public static bool apbb()
        {
            return AssetBundleData.bundles != null && AssetBundleData.bundles.Count > 0;
        }

        public static IEnumerator aaj(bool download)
        {

            if (download)
            {
                if (MiscData.IsCleanCacheOn())
                {
                    // Runs only when download is true and MiscData.IsCleanCacheOn() returns true.
                    // A failure is only logged, and the reload below still runs.
                    WWW www = WWW.LoadFromCacheOrDownload(AssetBundleData.aah, AssetBundleData.aag, 1u);
                    yield return www;
                    if (!string.IsNullOrEmpty(www.error))
                    {
                        SuperDebug.Log(3, www.error);
                    }
                }
            }
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            yield break;
        }

        /// <summary>
        /// Quits after an exception. When it came from loading the bundles, the loaded bundles are
        /// unloaded first.
        /// </summary>
        public static IEnumerator QuitGame(bool fromBundleLoading)
        {
            if (fromBundleLoading && AssetBundleData.apbb())
            {
                AssetBundleData.aaj();
            }
            // Waits one frame between unloading and quitting.
            yield return null;
            GeneralLogicManagerV2.QuitGame();
        }

        // The names callers use for the members above.
        public static UnityEngine.Object loadAssetAtPath4(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object Load(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object LoadAsset(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object LoadAssetDirectly(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object LoadExtFileAsset(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object GetData(string assetPath) { return aaj(assetPath); }
        public static UnityEngine.Object GetLoadedDataByPath(string assetPath) { return aaj(assetPath); }
    }
}
