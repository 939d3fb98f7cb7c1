/*
 * Guide condition that finds the skill keyed by string parameter 1 on weapon ID parameter 0 and
 * holds when its level reaches parameter 2; a missing skill fails.
 */
using UnityEngine;
/// <summary>  
/// 指定技能等级到X级
/// </summary>
public class NewPlayerGuideStepConditionSkillLevelUp : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        var weaponID = GetIntParam(0);
        var skillKey = GetStringParam(1);
        var skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponID, skillKey);
        if (NullUtil.IsNull(skill))
            return false;

        return skill.m_level >= GetIntParam(2);
    }
}
