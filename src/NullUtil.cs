/*
 * Null checks as extension methods, chosen by static type.
 */
using UnityEngine;

public static class NullUtil {
    public static bool IsNull(this object o)
    {
        return o == null;        
    }

    /// <summary>
    /// Unity's == also reports destroyed objects as null.
    /// </summary>
    public static bool IsNull(this Object o)
    {        
        return o == null;
    }
}
