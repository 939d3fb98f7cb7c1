/*
 * Guide condition that counts distances carried in the event: m_dictpars maps a quality to a list
 * of distances. The step holds when enough distances of the chosen qualities lie within the range
 * from parameter 3.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>  
/// 监测怪物距离
/// </summary>
public class NewPlayerGuideStepConditionMonsterDistance : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam(npgtd);
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        // Without event data or its distance map the condition fails; there is no state-only
        // fallback.
        if (NullUtil.IsNull(npgtd) || NullUtil.IsNull(npgtd.m_dictpars))
            return false;

        int style = GetIntParam(0);
        int quality = GetIntParam(1);
        // The range is read as an int and widened to float; parameter 2 is the required count.
        float dis = GetIntParam(3);
        int findCount = 0;
        // Style 1 takes qualities at or above parameter 1, style 2 below it, and style 3 equal to
        // it; other styles count nothing. Example: style 1, quality 3, range 5, count 2 with
        // {3:[4,6], 4:[2]} finds 2 and passes.
        foreach (var item in npgtd.m_dictpars)
        {
            if (style == 1)//品质大于等于
            {
                if (item.Key >= quality)
                    CheckDistance(item.Value, dis, ref findCount);
            }
            else if (style == 2) //品质小于
            {
                if (item.Key < quality)
                    CheckDistance(item.Value, dis, ref findCount);
            }
            else if (style == 3) //品质等于
            {
                if (item.Key == quality)
                    CheckDistance(item.Value, dis, ref findCount);
            }
        }
        return findCount >= GetIntParam(2);
    }


    /// <summary>
    /// Adds one to count for each distance not greater than dis, so a distance equal to the range
    /// counts.
    /// </summary>
    void CheckDistance(List<float> diss, float dis, ref int count)
    {
        for (int i = 0; i < diss.Count; ++i)
        {
            if (diss[i] <= dis)
                count++;
        }
    }
}
