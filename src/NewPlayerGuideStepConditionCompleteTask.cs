/*
 * Guide condition for finishing a task. With no event, or an event of another type, it asks the
 * task system whether task ID parameter 0 is finished. With a matching event it compares parameter
 * 0 as text with the event's parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 结束任务
/// </summary>
public class NewPlayerGuideStepConditionCompleteTask : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd);
    }

    protected override bool CheckParam()
    {
        return TaskSys.Instance.CheckIDFinished(GetIntParam(0));
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        return GetStringParam(0).Equals(npgtd.GetStringParam(0));
    }
}
