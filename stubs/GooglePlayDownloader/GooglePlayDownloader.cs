// Stand-in for the Google Play expansion-file (OBB) downloader plugin: not rebuilt; it looks for the expansion files in the app's data folder and fetches nothing, as no Play store is here.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
    /// <summary>The folder of the expansion files, or null when it does not exist.</summary>
    public static string GetExpansionFilePath()
    {
        string path = Application.persistentDataPath + "/obb";
        return Directory.Exists(path) ? path : null;
    }

    /// <summary>The main expansion file ("main.*.obb") in the folder, or null.</summary>
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null || !Directory.Exists(expansionFilePath)) return null;
        string[] files = Directory.GetFiles(expansionFilePath, "main.*.obb");
        return files.Length > 0 ? files[0] : null;
    }

    /// <summary>The lock file of an unfinished download ("main.lock") in the folder, or null.</summary>
    public static string GetLockPath(string expansionFilePath)
    {
        if (expansionFilePath == null) return null;
        string path = expansionFilePath + "/main.lock";
        return File.Exists(path) ? path : null;
    }

    /// <summary>Would start the store's download; there is no store here, so nothing is fetched.</summary>
    public static void FetchOBB()
    {
    }
}
