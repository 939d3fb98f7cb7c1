/*
 * Guide condition whose own state check returns false, so it is met only when a matching event
 * passes the base check on parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 货币不足
/// </summary>
public class NewPlayerGuideStepConditionMoneyLack : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        return false;
    }
}
