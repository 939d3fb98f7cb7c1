/*
 * Guide condition that holds when equipment ID parameter 0 is equipped. This is tested only when
 * parameter 1 names the 提示点击窗口.附魔 window, and any other window ID returns false.
 */
using UnityEngine;
/// <summary>
/// 装备了指定装备
/// </summary>
public class NewPlayerGuideStepConditionEquipEquipment : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        var id = GetIntParam(0);
        var uiID = GetIntParam(1);
        if (uiID == (int)提示点击窗口.附魔)
            return EquipSys.Instance.CheckHasEquipedEquipByEquipID(id);

        return false;
    }
}
