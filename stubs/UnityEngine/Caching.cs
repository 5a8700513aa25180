// Stand-in for the engine's Caching: the asset-bundle cache; a bundle counts as cached once
// WWW.LoadFromCacheOrDownload has fetched that URL and version without an error.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Caching
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static bool IsVersionCached(string url, int version)
        {
            lock (cached) return cached.Contains(version + "|" + url);
        }

        internal static void MarkCached(string url, int version)
        {
            lock (cached) cached.Add(version + "|" + url);
        }
    }
}
