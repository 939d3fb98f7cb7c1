using UnityEngine;
/// <summary>  
/// vip等级到指定级
/// </summary>
public class NewPlayerGuideStepConditionVIPLevelUp : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        return GetIntParam(0) == VipSys.Instance.GetVipLv();
    }
}
