using System.Text;

/// <summary>
/// String helpers of the game. LinkString joins its parts with one shared builder instead of
/// chained string concatenation; a null part adds nothing. It also extends string: "a".LinkString(b, c)
/// is LinkString("a", b, c).
/// </summary>
public static class TortaDorString
{
    private static StringBuilder ms_builder = new StringBuilder(256);

    public static string LinkString(this string first, params object[] strs)
    {
        object[] all = new object[(strs != null ? strs.Length : 0) + 1];
        all[0] = first;
        if (strs != null)
        {
            System.Array.Copy(strs, 0, all, 1, strs.Length);
        }
        return LinkString(all);
    }

    public static string LinkString(params object[] strs)
    {
        if (strs == null)
        {
            return string.Empty;
        }
        lock (ms_builder)
        {
            ms_builder.Length = 0;
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i] != null)
                {
                    ms_builder.Append(strs[i]);
                }
            }
            return ms_builder.ToString();
        }
    }
}
