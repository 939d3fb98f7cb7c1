/*
 * Guide condition that holds when the local player's rage is full, or for a matching event uses
 * the base single-argument check.
 */
using UnityEngine;
/// <summary>  
/// 怒气满
/// </summary>
public class NewPlayerGuideStepConditionRageFull : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd);
    }

    protected override bool CheckParam()
    {
        return CPlayer.GetSelf().m_rage.IsRageFull();
    }
}
