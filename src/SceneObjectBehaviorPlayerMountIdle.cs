/// <summary>
/// Idle behavior for a player who may be riding. A ScenePlayer with MountNow calls PlayIdleInMount
/// with the name prefix that MountSys derives from the mount's resource ID, skipping the mapped
/// animation. Any other object plays the mapped idle. Execute never sets m_isEnd, so the behavior
/// stays active until EndExecute or ForceEndExecute.
/// </summary>
public class SceneObjectBehaviorPlayerMountIdle : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerMountIdle()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerMountIdle1;
    }

    public override void Execute()
    {
        if (this.m_so is ScenePlayer)
        {
            ScenePlayer player = this.m_so as ScenePlayer;
            if (player.MountNow)
            {
                if (this.m_so.m_animMgr != null)
                {
                    this.m_so.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(player.MountSo.m_data.m_mountInfo.m_resID), 1f);
                }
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
