/*
 * Guide condition that ignores event data and holds when the account level is at least parameter
 * 0.
 */
using UnityEngine;
/// <summary>
/// 玩家等级高于等于X
/// </summary>
public class NewPlayerGuideStepConditionPlayerLevelUp : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        return GetIntParam(0) <= CAccMgr.Instance.Level;
    }
}
