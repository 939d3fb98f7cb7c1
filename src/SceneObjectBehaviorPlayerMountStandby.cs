/*
 * Behavior for another player's mount standby. Init sets its type, and Execute runs the base
 * behavior then ends at once, so it never stays active past the call.
 */
using UnityEngine;
public class SceneObjectBehaviorPlayerMountStandBy : SceneObjectBehavior {

    public SceneObjectBehaviorPlayerMountStandBy()
    {
    }

    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerMountStandby1;
    }

    public override void Execute()
    {
        base.Execute();

        EndExecute(); // 播放完动画立刻结束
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
