// Stand-in of the Google Play expansion-file (OBB) downloader plug-in: the expansion files live in the folder
// "obb" under Application.persistentDataPath; the main file is the first "main.*.obb" there, if any.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
    public static string GetExpansionFilePath()
    {
        return Path.Combine(Application.persistentDataPath, "obb");
    }

    // The full path of the main expansion file in the folder, or null when there is none.
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (string.IsNullOrEmpty(expansionFilePath) || !Directory.Exists(expansionFilePath)) return null;
        string[] files = Directory.GetFiles(expansionFilePath, "main.*.obb");
        return files.Length > 0 ? files[0] : null;
    }
}
