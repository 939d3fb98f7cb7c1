using System.Collections.Generic;

/// <summary>
/// What the tool tips show about the runes (fu wen) of an equipment item: the runes set in it, the
/// attribute text, the set (tao zhuang) text and the score they add.
/// </summary>
public class CFuWenInfoItem
{
    public List<CFuWenSys.CFuWenData> m_fuwenList;

    public string m_showStr;

    public string m_taozhuangStr;

    public int m_score;

    public CFuWenInfoItem(List<CFuWenSys.CFuWenData> fuwenList, string showStr, int score)
        : this(fuwenList, showStr, "", score)
    {
    }

    public CFuWenInfoItem(List<CFuWenSys.CFuWenData> fuwenList, string showStr, string taozhuangStr, int score)
    {
        m_fuwenList = fuwenList ?? new List<CFuWenSys.CFuWenData>();
        m_showStr = showStr ?? "";
        m_taozhuangStr = taozhuangStr ?? "";
        m_score = score;
    }
}
