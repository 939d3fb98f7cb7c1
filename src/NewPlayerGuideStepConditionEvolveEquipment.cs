/*
 * Guide condition whose own state check returns false. It can be met only through the base check
 * of parameters 0 and 1 against a matching event.
 */
using UnityEngine;
/// <summary>  
/// 进化装备
/// </summary>
public class NewPlayerGuideStepConditionEvolveEquipment : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    {
        return false;
    }
}
