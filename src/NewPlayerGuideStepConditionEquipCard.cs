/*
 * Guide condition that holds when card ID parameter 0 is in the card team keyed by parameter 1; a
 * matching event uses the base check on parameter 0.
 */
using System;
using UnityEngine;
/// <summary>  
/// 装备了指定卡牌
/// </summary>
public class NewPlayerGuideStepConditionEquipCard : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        // A missing team key returns false before the indexer is used.
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(GetIntParam(1)))
            return false;
        var list = CCardSys.Instance.m_cardTeamList[GetIntParam(1)];
        if (!list.Contains(GetIntParam(0)))
            return false;
        return list.Contains(GetIntParam(0));
    }
}
