/*
 * Guide condition that relies wholly on base-class checks: the state check for missing or
 * mismatched events, else the event check.
 */
using UnityEngine;
/// <summary>
/// 赠送魅力
/// </summary>
public class NewPlayerGuideStepConditionSendFlower : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd);
    }
}
