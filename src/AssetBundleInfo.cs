/*
 * Describes one asset bundle file and loads it lazily on demand. An instance records its name, the
 * asset names it holds, an optional parent bundle, package, CRC and sizes, and a recycle strategy
 * that abe sets from text. apbc loads the bundle through apbd, which first loads the parent chain.
 * It then fetches the asset and, for strategy 2, unloads the bundle again straight away. The
 * bundle can load again after abg(bool), because that method resets the field to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace QuavaVan
{
    public class AssetBundleInfo
    {
        /// <summary>
        /// Recycle strategy codes set by abe: aap (0) for "UnloadOnLoad" and any unknown text, aaq
        /// (1) for "ReserveInMemory", aar (2) for "UnloadImmediately". apbc and the manager compare
        /// the raw numbers.
        /// </summary>
        public const int aap = 0;
        public const int aaq = 1;
        public const int aar = 2;
        /// <summary>
        /// Null whenever the bundle is not in memory: before the first apbd, after a missing or
        /// unreadable file, and after abg(bool).
        /// </summary>
        private AssetBundle bundle;
        private List<string> assetNames;
        private string name;
        private int recycleStrategy;
        private AssetBundleInfo parent;
        private string packageName;
        private string crc;
        private int fileSize;
        private int uncompressedFileSize;

        public AssetBundleInfo(string name)
        {
            this.Name = name;
            this.RecycleStrategy = 0;
            this.Parent = null;
            this.bundle = null;
            this.assetNames = new List<string>();
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            private set
            {
                this.name = value;
            }
        }

        public int RecycleStrategy
        {
            get
            {
                return this.recycleStrategy;
            }
            private set
            {
                this.recycleStrategy = value;
            }
        }

        public AssetBundleInfo Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        public string PackageName
        {
            get
            {
                return this.packageName;
            }
            set
            {
                this.packageName = value;
            }
        }

        public string Crc
        {
            get
            {
                return this.crc;
            }
            set
            {
                this.crc = value;
            }
        }

        public int FileSize
        {
            get
            {
                return this.fileSize;
            }
            set
            {
                this.fileSize = value;
            }
        }

        public int UncompressedFileSize
        {
            get
            {
                return this.uncompressedFileSize;
            }
            set
            {
                this.uncompressedFileSize = value;
            }
        }

        public string aoyg
        {
            get
            {
                // Example: Name "ui" and Crc "abc" give the text from A.o.agz(PackageName)
                // followed by "ui_abc".
                return A.o.agz(this.PackageName) + this.Name + "_" + this.Crc;
            }
        }

        public string aoyh
        {
            get
            {
                string result;
                // From 102400 bytes up, the size is shown in megabytes: 204800 gives "0.20M". From
                // 1025 to 102399 it is shown in kilobytes: 2048 gives "2.00K", and 102399 rounds
                // to "100.00K". At 1024 or less it is shown in bytes, so 1024 gives "1024B".
                if (this.FileSize >= 102400)
                {
                    float single = (float)this.FileSize / 1048576f;
                    result = single.ToString("F2") + "M";
                }
                else if (this.FileSize > 1024)
                {
                    float fileSize = (float)this.FileSize / 1024f;
                    result = fileSize.ToString("F2") + "K";
                }
                else
                {
                    result = this.FileSize.ToString() + "B";
                }
                return result;
            }
        }

        // The download key and size text under the names the music frame reads them by.
        public string fileName { get { return this.aoyg; } }
        public string isizestring { get { return this.aoyh; } }

        public void abe(string strategy)
        {
            switch (strategy)
            {
                case "ReserveInMemory":
                    this.RecycleStrategy = aaq;
                    break;
                case "UnloadImmediately":
                    this.RecycleStrategy = aar;
                    break;
                case "UnloadOnLoad":
                    this.RecycleStrategy = aap;
                    break;
                default:
                    this.RecycleStrategy = aap;
                    break;
            }
        }

        public void abf(string assetName)
        {
            // A plain list, so adding a name twice keeps both entries, and abg(string) is a linear
            // search.
            this.assetNames.Add(assetName);
        }

        public bool abg(string assetName)
        {
            return this.assetNames.Contains(assetName);
        }

        public bool abg()
        {
            return !(this.bundle == null);
        }

        public UnityEngine.Object apbc(string assetName)
        {

            // Loads the parent chain and this bundle if needed. The bundle stays null when the
            // file is missing or unreadable, and the caller then gets null.
            this.apbd();
            if (this.bundle == null)
            {
                return null;
            }
            UnityEngine.Object asset;
            asset = this.bundle.Load(assetName);
            if (this.RecycleStrategy == 2)
            {
                // Unloading with false keeps the asset just loaded usable while freeing the
                // bundle. The next apbc reads the file again.
                this.abg(false);
            }
            return asset;
        }

        public void abg(bool unloadAllLoadedObjects)
        {
            if (this.bundle != null)
            {
                SuperDebug.Log(3, "Unload AssetBundle " + this.Name);
                this.bundle.Unload(unloadAllLoadedObjects);
                // Clearing the field lets apbd create the bundle again later.
                this.bundle = null;
            }
        }

        public void apbd()
        {
            if (this.bundle == null)
            {
                // The parent is loaded before this bundle is created, recursively up the chain.
                // The parent is only visited when this bundle is not loaded, so an unloaded parent
                // is not restored for a child that is still in memory.
                if (this.Parent != null)
                {
                    this.Parent.apbd();
                }
                string path = string.Format("{0}/{1}.unity3d", A.o.agz(), this.Name);
                if (!File.Exists(path))
                {
                    return;
                }
                this.bundle = AssetBundle.CreateFromFile(path);
                SuperDebug.Log(3, "Loading bundle " + this.Name);
                if (this.bundle == null)
                {
                    SuperDebug.LogWarning(3, "AssetBundle file exist but can't be loaded, this is probably the App exit half way when downloading the AssetBundleFile, Path: " + path);
                    // The unreadable file is deleted, so the next apbd finds no file and returns
                    // quietly. The bundle stays null for this call.
                    File.Delete(path);
                }
            }
        }
    }
}
