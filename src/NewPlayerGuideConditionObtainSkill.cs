/*
 * Guide step condition that holds once the skill whose ID is parameter 0 has a nonzero level in
 * the weapon skill list; a matching event instead uses the base check on parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 武器学会技能
/// </summary>
public class NewPlayerGuideConditionObtainSkill : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        return PSkillSys.Instance.GetSkillLvById(PSkillSys.Instance.m_weaponList, GetIntParam(0)) != 0;
    }
}
