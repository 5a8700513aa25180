using System.IO;
using System.Security.Cryptography;
using UnityEngine;

namespace A
{
    /// <summary>
    /// Where downloaded asset bundles and the local version file live, and the file hashes the
    /// bundle report lists.
    /// </summary>
    internal static partial class o
    {
        /// <summary>The folder of the downloaded bundles.</summary>
        public static string agz()
        {
            return Application.persistentDataPath + "/AssetBundles";
        }

        /// <summary>The folder of one resource package's bundles, ending in '/'.</summary>
        public static string agz(string packageName)
        {
            return agz() + "/" + packageName + "/";
        }

        /// <summary>The path of a file in the bundle folder, or of a package's file when a package is named.</summary>
        public static string agy(string fileName, string packageName)
        {
            return packageName == null ? agz() + "/" + fileName : agz(packageName) + fileName;
        }

        /// <summary>The MD5 of the given bytes, or of the file at the path when no bytes are given, in hex.</summary>
        public static string agy(string path, byte[] data)
        {
            byte[] bytes = data ?? File.ReadAllBytes(path);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(bytes);
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                foreach (byte b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }
    }
}
