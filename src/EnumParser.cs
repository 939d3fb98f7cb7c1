/*
 * Maps enum member names to their values for type T, filling a static dictionary once per enum
 * type so later lookups skip reflection.
 */
using UnityEngine;
using System.Collections.Generic;

public static class EnumParser<T>
{
    private static readonly Dictionary<string, T> _dictionary = new Dictionary<string, T>();

    /// <summary>
    /// A non-enum T throws here; the runtime surfaces it as TypeInitializationException on first
    /// use of EnumParser&lt;T&gt;. Names and values are paired by index, and keying by name keeps
    /// aliased values.
    /// </summary>
    static EnumParser()
    {
        if (!typeof(T).IsEnum) throw new System.NotSupportedException("Type " + typeof(T).FullName + " is not an enum.");

        var names = System.Enum.GetNames(typeof(T));
        var values = (T[])System.Enum.GetValues(typeof(T));
        for (int i = 0, n = names.Length; i < n; ++i)
        {
            _dictionary.Add(names[i], values[i]);
        }
    }

    public static bool TryParse(string name, out T value)
    {
        // Lookup is exact and case-sensitive, and unknown names return false.
        return _dictionary.TryGetValue(name, out value);
    }

    public static T Parse(string name)
    {
        // An unknown name throws KeyNotFoundException.
        return _dictionary[name];
    }
}
