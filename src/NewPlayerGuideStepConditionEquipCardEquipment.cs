/*
 * Guide condition whose mode is parameter 0. Mode 1 asks whether any card can be advanced, and
 * mode 2 whether the equipment with ID parameter 1 is equipped; other modes fail.
 */
using UnityEngine;
using System;
/// <summary>
/// 装备了指定装备的指定卡牌
/// </summary>
public class NewPlayerGuideStepConditionEquipCardEquipment : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        // For matching events, an event parameter 0 of "1" uses the base check on index 0, an
        // event parameter 1 of "2" uses indices 0 and 1, and anything else fails.
        if(npgtd.GetStringParam(0).Equals("1"))
            return CheckParam(npgtd, 0);
        else if(npgtd.GetStringParam(1).Equals("2"))
            return CheckParam(npgtd, 0,1);
        return false;
    }

    protected override bool CheckParam()
    {
        var type = GetIntParam(0);
        if (type == 1)//强一键
        {
            return CCardSys.Instance.CheckHasCardCanAdvUp();
        }
        else if (type == 2) //装备UI一键
        {
            return CCardSys.Instance.CheckEquipHasEquipedByID(GetIntParam(1));
        }
        return false;
    }
}
