/*
 * Looks up localized strings by id from the ResText table and fills in positional arguments. Both
 * id-based lookups turn literal backslash-n sequences into newlines. When no row exists they fall
 * back to "[NO LABEL]" followed by the id. The params overloads then replace #STR0#, #STR1# and so
 * on with the arguments in order, through the string overload.
 */
using zenrelin;
using System;

public class TextData
{
    /// <summary>
    /// 获取文本，ResText不存在时输出[NO LABEL]加id
    /// </summary>
    /// <param name="enumText"></param>
    public static string GetText(EnumText enumText)
    {
        return GetText((int)enumText);
    }

    public static string GetText(int id)
    {
        string retStr = "";
        ResText resText = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(id) as ResText;
        if (resText != null)
        {
            retStr = resText.text.Replace("\\n", "\n");
        }
        else
        {
            retStr = "[NO LABEL]" + id;
        }
        return retStr;
    }

    public static string GetText(EnumText enumText, params string[] stringArray)
    {
        return GetText((int)enumText, stringArray);
    }

    public static string GetText(int id, params string[] stringArray)
    {
        string retStr = "";
        ResText resText = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(id) as ResText;
        if (resText != null)
        {
            retStr = resText.text.Replace("\\n", "\n");
        }
        else
        {
            retStr = "[NO LABEL]" + id;
        }
        return GetText(retStr, stringArray);
    }

    public static string GetText(string text, params string[] stringArray)
    {
        int i = 0;
        for (i = 0; i < stringArray.Length; i++)
        {
            string str = string.Format("#STR{0}#", i.ToString());
            // Placeholders with no matching argument stay in the text. For example, "#STR0# gold"
            // with {"5"} becomes "5 gold", while a #STR1# in the same text would remain untouched.
            text = text.Replace(str, stringArray[i]);
        }
        return text;
    }
}
