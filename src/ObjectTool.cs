/*
 * Shallow copies: new containers holding the same element references in their own storage.
 */
using System.Collections.Generic;

public class ObjectTool
{
    public static List<T> EasyCopyList<T>(List<T> src)
    {
        List<T> dst = new List<T>();
        for (int i = 0, imax = src.Count; i < imax; i++)
        {
            dst.Add(src[i]);
        }
        return dst;
    }

    public static Dictionary<T1, T2> EasyCopyDic<T1, T2>(Dictionary<T1, T2> src)
    {
        // The new dictionary uses the default comparer, so a custom comparer on src is not carried
        // over.
        Dictionary<T1, T2> dst = new Dictionary<T1, T2>();

        foreach (KeyValuePair<T1, T2> kv in src)
        {
            dst.Add(kv.Key, kv.Value);
        }
        return dst;
    }
}
