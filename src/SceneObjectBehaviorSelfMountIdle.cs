/*
 * Idle behavior for the local self. While mounted, it plays the mounted idle animation named from
 * the mount's resource id instead of running the base behavior. Either way it ends within Execute.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfMountIdle : SceneObjectBehavior
{
    public SceneObjectBehaviorSelfMountIdle()
    {
    }

    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.SelfMountIdle1;
    }

    public override void Execute()
    {
        if (m_so is SceneSelf)
        {
            SceneSelf sSelf = m_so as SceneSelf;
            // Requires MountSo and its mount info to be set whenever MountNow is true. Without an
            // animation manager nothing plays, but the behavior still ends.
            if (sSelf.MountNow)
            {
                if (m_so.m_animMgr != null)
                {
                    m_so.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(sSelf.MountSo.m_data.m_mountInfo.m_resID), 1f);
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

        // 播放完动画立刻结束
        EndExecute();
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
