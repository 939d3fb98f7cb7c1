/*
 * Guide condition that passes string parameter 0 to NewPlayerGuideSys.CheckSpecialParam and
 * returns its answer, ignoring event data.
 */
using UnityEngine;
/// <summary>  
/// 特殊判断
/// </summary>
public class NewPlayerGuideStepConditionSpecial : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return NewPlayerGuideSys.Instance.CheckSpecialParam(GetStringParam(0));
    }
}
