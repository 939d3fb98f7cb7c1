/*
 * Guide condition that ignores event data; parameter 2 picks which item test runs.
 */
using UnityEngine;
/// <summary>
/// 获得指定道具
/// </summary>
public class NewPlayerGuideStepConditionObtainItem : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Styles 0 and 1 both need the pack to hold at least parameter 1 of item ID parameter 0.
        // Style 2 asks whether that item suffices for a star-up, and other styles fail.
        var style = GetIntParam(2);
        if(style == 1)
        {
            return GetIntParam(1) <= PackSys.CreateInstance().GetItemByID(GetIntParam(0)).num;
        }
        else if(style == 2)
        {
            return CCardSys.Instance.CheckItemEnoughToStarUp(GetIntParam(0));
        }
        else if(style == 0)
        {
            return GetIntParam(1) <= PackSys.CreateInstance().GetItemByID(GetIntParam(0)).num;
        }
        return false;
    }
}
