/*
 * Behavior for the local self entering. Init sets its type, and Execute runs the base behavior
 * then ends in the same call, so it never stays active across frames.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfEnter : SceneObjectBehavior
{
    public SceneObjectBehaviorSelfEnter()
    {
    }

    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.SelfEnter1;
    }

    public override void Execute()
    {
        base.Execute();

        EndExecute();// 播放完动画立刻结束
    }

    public override bool CanExecute()
    {
        return base.CanExecute();
    }

    protected override void EndExecute()
    {
        base.EndExecute();
    }
}
