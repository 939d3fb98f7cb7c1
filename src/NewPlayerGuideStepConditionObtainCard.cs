/*
 * Guide condition with two styles from parameter 0: style 1 checks that card ID parameter 1 is
 * owned, and style 2 checks that the enabled card list has at least parameter 1 entries.
 */
using UnityEngine;
using System;
/// <summary>
/// 获得指定卡牌
/// 监测指定ID是否获得｜监测拥有卡片数量
/// </summary>
public class NewPlayerGuideStepConditionObtainCard : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Event data with no parameters falls back to the state check, like a missing or
        // mismatched event.
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type || npgtd.GetParamsCount() <= 0)
            return CheckParam();
        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    {
        var style = GetIntParam(0);
        if (style == 1)
        {
            return CCardSys.Instance.CheckCardHasOwnedByID(GetIntParam(1));
        }
        else if (style == 2)
        {
            return GetIntParam(1) <= (CCardSys.Instance.GetEnableCardList(0, false).Count);
        }
        return false;
    }
}
