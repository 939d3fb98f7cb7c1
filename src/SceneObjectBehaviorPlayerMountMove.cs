/*
 * Move behavior of type PlayerMove1 for a player who may be mounted. Execute calls PlayMoveInMount
 * with the mount's animation prefix when MountNow is set, and plays the mapped move animation
 * otherwise. It then marks the behavior running and late-updated and clears the player's waypoint
 * list. Update does nothing, so the behavior ends only through EndExecute or ForceEndExecute.
 */
using tortador;
using UnityEngine;

public class SceneObjectBehaviorPlayerMountMove : SceneObjectBehavior
{
    private ScenePlayer m_player;
    private CharacterController m_characterController;

    public SceneObjectBehaviorPlayerMountMove()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerMove1;
        // Init requires a ScenePlayer, because the cast result is used on the next line.
        this.m_player = this.m_so as ScenePlayer;
        this.m_characterController = this.m_player.GetComponentInChildren<CharacterController>();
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
                    player.m_animMgr.PlayMoveInMount(MountSys.GetAnimalNamePre(player.MountSo.m_data.m_mountInfo.m_resID), 1f);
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
        this.m_isEnd = false;
        this.m_isLateUpdate = true;
        this.m_player.m_positions.Clear();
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
