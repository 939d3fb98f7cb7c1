/*
 * Guide condition that holds when weapon ID parameter 0 is unlocked, or, for a matching event,
 * when the base check on parameter 0 passes.
 */
using UnityEngine;
/// <summary>  
/// 获得指定武器
/// </summary>
public class NewPlayerGuideStepConditionObtainWeapon : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        var weaponID = GetIntParam(0);
        return EquipSys.Instance.CheckHasUnlockWeapon(weaponID);
    }
}
