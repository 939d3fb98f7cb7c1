/*
 * Guide condition that holds when parameter 0 equals the integer value of GameRoot's current state
 * type; a matching event uses the base check on parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 进入指定场景
/// </summary>
public class NewPlayerGuideStepConditionEnterScene : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        return GetIntParam(0) == (int)GameRoot.Instance.GetCurStateType();
    }
}
