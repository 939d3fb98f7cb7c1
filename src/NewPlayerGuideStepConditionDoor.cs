/*
 * Guide condition for opening a door: it holds once the target manager no longer reports a door
 * for parameters 0 and 1, or for a matching event uses the base check on those two indices.
 */
using UnityEngine;
/// <summary>  
/// 开门
/// </summary>
public class NewPlayerGuideStepConditionDoor : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    { 
        return !GameTargetManager.CreateInstance().HasDoor(GetIntParam(0),GetIntParam(1));
    }
}
