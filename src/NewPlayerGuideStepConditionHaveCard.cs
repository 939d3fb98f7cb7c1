/*
 * Guide condition that ignores event data and holds when the card system returns an enabled card
 * for ID parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 拥有了指定卡牌
/// </summary>
public class NewPlayerGuideStepConditionHaveCard : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        var cardID = GetIntParam(0);
        return CCardSys.Instance.GetEnableCardByID(cardID) != null;
    }
}
