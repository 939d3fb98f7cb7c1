/*
 * Behavior for the local self idling. Init sets its type, and Execute runs the base behavior then
 * ends in the same call, so it never stays active across frames.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfIdle : SceneObjectBehavior
{
    public SceneObjectBehaviorSelfIdle()
    {
    }

    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.SelfIdle1;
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
