/// <summary>
/// Copying between ordered dictionaries, as PlayerController does when it writes the cooldowns
/// that are still running back into its table.
/// </summary>
public static class TortaDorDictionaryExtensions
{
    /// <summary>
    /// Makes target hold exactly the entries of source, in source's order (target is made when
    /// it is null).
    /// </summary>
    public static void CopyTo<TKey, TValue>(this TortaDorDictionary<TKey, TValue> source, ref TortaDorDictionary<TKey, TValue> target)
    {
        if (target == null)
        {
            target = new TortaDorDictionary<TKey, TValue>();
        }
        target.Clear();
        for (int i = 0; i < source.Count; ++i)
        {
            target.Add(source.GetKey(i), source.GetValue(i));
        }
    }
}
