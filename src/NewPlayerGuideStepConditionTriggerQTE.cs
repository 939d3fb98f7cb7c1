using UnityEngine;
/// <summary>  
/// 触发QTE
/// </summary>
public class NewPlayerGuideStepConditionTriggerQTE : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Fires only on a matching event, never from polled state.
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return false;

        //条件达成条件
        //此条件为触发完成，我们需要将完成原因写死，因为如果写在表格里，可能会被后台改掉，导致错误播放指引
        return true;
    }
}
