/*
 * Guide condition that ignores event data and holds when the equipment system returns a secondary
 * weapon for the Normal swap type.
 */
using UnityEngine;
/// <summary>  
/// 装备副武器
/// </summary>
public class NewPlayerGuideStepConditionEquipSecondaryWeapon : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        var weapon = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        return !NullUtil.IsNull(weapon);
    }
}
