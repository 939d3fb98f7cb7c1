/*
 * Guide condition on the star count of the selected dungeon chapter, combined with whether any
 * chapter reward is waiting; event data is ignored.
 */
using UnityEngine;
/// <summary>  
/// 获得X星
/// </summary>
public class NewPlayerGuideStepConditionObtainStar : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // A difficulty below 4 is passed as 1, otherwise 2. Style 1 in parameter 1 needs at least
        // parameter 0 stars and a claimable reward; style 2 needs the stars and no claimable
        // reward.
        var currentStarCount = CFuBenSys.Instance.getCurStarNum(CFuBenSys.Instance.m_selectChaperIndex,(CFuBenSys.Instance.m_selectDiffcult < 4 ? 1 : 2));
        var isHaveRewardToGet = CFuBenSys.Instance.getAllChapterIsHaveReward();
        var style = GetIntParam(1);
        if (style == 1)
            return currentStarCount >= GetIntParam(0) && isHaveRewardToGet;
        else if (style == 2)
            return currentStarCount >= GetIntParam(0) && !isHaveRewardToGet;
        return false;
    }
}
