using UnityEngine;

/// <summary>
/// Loads assets from the Resources folders. An asset of a RessType lies under
/// "Prefab/&lt;folder&gt;/&lt;name&gt;", where the folder is the type's name without "RT_"
/// (monster prefabs are under "Enemy"); the reduced package copies lie under
/// "Prefab/AssetPackage/&lt;folder&gt;/&lt;name&gt;".
/// </summary>
public static class ResourceUtil
{
    public const string PrefabRoot = "Prefab/";
    public const string PackageRoot = "Prefab/AssetPackage/";

    /// <summary>The asset at a Resources path, or null.</summary>
    public static Object Load(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        return Resources.Load(path);
    }

    /// <summary>
    /// Loads an asset of a type. isLoadFromPref is true when the asset is a prefab from the
    /// Resources folders (always, here). fromPackage looks in the reduced package folder instead.
    /// </summary>
    public static Object LoadRes(RessType ressType, string ressName, out bool isLoadFromPref, bool fromPackage = false)
    {
        isLoadFromPref = true;
        if (string.IsNullOrEmpty(ressName))
        {
            return null;
        }
        string path = (fromPackage ? PackageRoot : PrefabRoot) + GetFolder(ressType) + "/" + ressName;
        return Resources.Load(path);
    }

    /// <summary>Folder of a resource type under the prefab roots.</summary>
    public static string GetFolder(RessType ressType)
    {
        if (ressType == RessType.RT_MonsterPrefab)
        {
            return "Enemy";
        }
        string name = ressType.ToString();
        return name.StartsWith("RT_") ? name.Substring(3) : name;
    }
}
