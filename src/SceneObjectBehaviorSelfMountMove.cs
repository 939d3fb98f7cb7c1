/*
 * Move behavior for the local self. It plays the mounted move animation while riding and runs the
 * base behavior otherwise, then stays active after Execute. Its Update is empty, so this behavior
 * moves nothing by itself.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfMountMove : SceneObjectBehavior
{
    private SceneSelf m_self;
    private CharacterController m_characterController;

    public SceneObjectBehaviorSelfMountMove()
    {
    }

    public override void Init()
    {
        base.Init();
        // Marks the behavior for the late update pass, once in Init.
        m_isLateUpdate = true;
        m_behaviorType = SceneObjectBehaviorType.SelfMountMove1;

        m_self = m_so as SceneSelf;
        m_characterController = m_self.m_characterController;
    }

    public override void Execute()
    {
        if (m_so is SceneSelf)
        {
            SceneSelf sSelf = m_so as SceneSelf;
            if (sSelf.MountNow)
            {
                if (m_so.m_animMgr != null)
                {
                    sSelf.m_animMgr.PlayMoveInMount(MountSys.GetAnimalNamePre(sSelf.MountSo.m_data.m_mountInfo.m_resID), 1f);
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
        
        // Cleared after the base call so the behavior keeps running. Nothing in this class ends
        // it.
        m_isEnd = false;
    }

    public override void Update()
    {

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
