/*
 * Starts a guide step with no UI: Execute asks NewPlayerGuideSys to trigger the special condition
 * from integer parameter 0.
 */
using UnityEngine;

public class NewPlayerGuideStepTriggerSp : NewPlayerGuideStepExecution
{
    public override void Execute()
    {
        base.Execute();
        NewPlayerGuideSys.Instance.NeedTriggerSp((NewPlayerGuideConditionSpType)(GetIntParam(0)));
    }

    public override void End()
    {
        base.End();//没有UI表现，不需要处理End
    }
}
