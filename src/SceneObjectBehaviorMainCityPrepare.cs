/*
 * Timed preparation action for a player. Execute picks a duration in seconds from the player's
 * MainCityPrepareType, hides the weapon and plays the animation. Update adds frame time until that
 * duration is reached and then ends the behavior. LastExcute shows the weapon again. For a
 * SceneSelf, it also raises two finish events carrying the type and whether the full time elapsed,
 * and it sends a status request with action 0. A SceneSelf also announces the start through
 * UI_Msg_CountryPrepare and a status request with action 1.
 */
using tortador;
using UnityEngine;

public class SceneObjectBehaviorMainCityPrepare : SceneObjectBehavior
{
    private int m_prepareType;
    private float m_animaTime;
    private float m_playeTime;
    private ScenePlayer m_player;

    public SceneObjectBehaviorMainCityPrepare()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_isEnd = true;
        this.m_isLateUpdate = true;
        this.m_behaviorType = SceneObjectBehaviorType.MainCityPrepare;
        this.m_player = this.m_so as ScenePlayer;
    }

    public override void Execute()
    {
        // A non-player object ends at once without playing anything.
        if (this.m_player == null)
        {
            this.EndExecute();
        }
        else
        {
            this.m_isEnd = false;
            this.m_prepareType = (this.m_so as ScenePlayer).MainCityPrepareType;
            // Type -1 lasts a fixed 5 seconds. Type 3 reads one constant. Types 1 and 2 prefer
            // collectTime from the collection UI data. All other types read the constant at key
            // 501094 plus the type, so type 4 reads key 501098. Stored values are in milliseconds,
            // so a value of 3000 gives 3 seconds.
            if (this.m_prepareType == -1)
            {
                this.m_animaTime = 5f;
            }
            else if (this.m_prepareType == 3)
            {
                this.m_animaTime = ((float) ConstantsData.GetValue(501608)) * 0.001f;
            }
            else
            {
                TaskCollectionWindow.CollectShowData data;
                if ((this.m_prepareType == 1) || (this.m_prepareType == 2))
                {
                    data = UITempDataPool.GetData(EnumUITempData.ETD_CollectionData) as TaskCollectionWindow.CollectShowData;
                    if (data != null)
                    {
                        this.m_animaTime = data.collectTime * 0.001f;
                    }
                    else
                    {
                        this.m_animaTime = ((float) ConstantsData.GetValue(501094 + this.m_prepareType)) * 0.001f;
                    }
                }
                else
                {
                    this.m_animaTime = ((float) ConstantsData.GetValue(501094 + this.m_prepareType)) * 0.001f;
                }
            }
            this.m_playeTime = 0f;
            if (this.m_player is SceneSelf)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_CountryPrepare, this.m_prepareType, null);
                this.SyncSelfViewState(1);
            }
            this.m_player.WeaponChangeCtrl.ShowWeapon(false);
            base.Execute();
        }
    }

    public override void Update()
    {
        this.m_playeTime += Time.deltaTime;
        if (this.m_playeTime >= this.m_animaTime)
        {
            this.EndExecute();
        }
    }

    public override bool CanExecute()
    {
        return base.CanExecute();
    }

    public override void LastExcute()
    {
        if (this.m_so is SceneSelf)
        {
            // The flag is false when the action ended before the timer reached the duration.
            EventSys.Instance.AddEvent(EEventType.Coutnry_Player_Prepare_Finish_Self, this.m_prepareType, this.m_playeTime >= this.m_animaTime);
            EventSys.Instance.AddEvent(EEventType.Coutnry_Player_Prepare_Finish_Task, this.m_prepareType, this.m_playeTime >= this.m_animaTime);
            this.SyncSelfViewState(0);
        }
        this.m_player.WeaponChangeCtrl.ShowWeapon(true);
        base.LastExcute();
    }

    private void SyncSelfViewState(int state)
    {
        CSPackageBody cs = new CSPackageBody();
        cs.roleStatusChangeReq = new CSRoleStatusChangeReq();
        cs.roleStatusChangeReq.type = 2;
        cs.roleStatusChangeReq.action = state;
        CSPackageBody content = cs;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ROLE_STATUS_CHANGE, content, delegate (SCPackage msg) {
        }, null, true, false, null, true, false, null);
    }
}
