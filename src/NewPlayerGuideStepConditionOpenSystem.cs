/*
 * Guide condition with no state check of its own here; both branches call base-class CheckParam
 * overloads.
 */
using UnityEngine;
/// <summary>
/// 开放功能
/// </summary>
public class NewPlayerGuideStepConditionOpenSystem: NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }
}
