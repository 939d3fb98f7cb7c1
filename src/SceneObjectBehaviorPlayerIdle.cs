/*
 * Player idle behavior that always ends within Execute. A ScenePlayer flagged m_isSpecialPlayer
 * skips the mapped animation and instead gets PlayUIStand through a 0.3-second timer. Every other
 * object plays the mapped idle animation.
 */
using System.Runtime.CompilerServices;

public class SceneObjectBehaviorPlayerIdle : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerIdle()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerIdle1;
    }

    public override void Execute()
    {
        if (this.m_so is ScenePlayer)
        {
            if ((this.m_so as ScenePlayer).m_data.m_isSpecialPlayer)
            {
                // The behavior is already marked ended by the time this callback runs.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    this.m_so.m_animMgr.PlayUIStand(1f);
                }, 0.3f);
            }
            else
            {
                base.Execute();
            }
        }
        else
        {
            base.Execute();
        }
        this.EndExecute();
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
