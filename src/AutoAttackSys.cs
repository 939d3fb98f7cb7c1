/*
 * Runs automatic combat for one player as a small state machine: a mode (off, half-auto,
 * full-auto) plus four state objects, one of which is current and gets UpdateCheck on each
 * SysUpdate. Init subscribes to EventSys events that switch the mode, start door searching, hand
 * control to the player, resume after a transfer and release charged skills, then gives each state
 * this system. ReInit must bind the player before auto mode is switched on, because switching adds
 * and configures a NavMeshAgent on that player. While any blocking condition holds, SysUpdate
 * skips the states and keeps the agent disabled, clearing the static agent-move flag.
 */
using tortador;
using UnityEngine;

/// <summary>
/// 自动战斗系统
/// </summary>
public class AutoAttackSys : ISystem
{
    /// <summary>
    /// AAT_Num marks the count of modes; the switches in ChangeAAT and SetlookForValue handle only
    /// the three real modes.
    /// </summary>
    public enum AutoAttackType
    {
        AAT_None            = 0,    // 无自动寻路
        AAT_HalfAuto        = 1,    // 半自动寻路（按策划要求，行走到对应站位)
        AAT_Auto            = 2,    // 全自动寻路（旧版逻辑）
        AAT_Num             = 3,    // count
    }
    /// <summary>
    /// Reset returns this to AAT_None; ChangeAAT moves it between modes, and InitFindWayByRecord
    /// drops it to AAT_None in world-boss games.
    /// </summary>
    public AutoAttackType m_currentAAT = AutoAttackType.AAT_None;
    public bool m_lookingDoor;                      // 是否正在查找门
    public bool m_lookingStropTrigger;              // 是否正在查找停下来清怪的区域
    /// <summary>
    /// While true, SysUpdate returns before running any state; it is set from the
    /// InterruptAutoAttack event and cleared by ReInit and by ChangeAAT.
    /// </summary>
    public bool m_isPlayerCtrl;                     // 是否玩家控制
    /// <summary>
    /// Every step that enables or disables the agent checks this flag first; Reset sets it back to
    /// true.
    /// </summary>
    public bool m_isUseNavAgent = true;             // 是否使用 NavMeshAgent
    public static AutoAttackSys instance;
    public AutoAttackStateStand m_stateStand = new AutoAttackStateStand();
    public AutoAttackStateSearch m_stateSearch = new AutoAttackStateSearch();
    public AutoAttackStateMove m_stateMove = new AutoAttackStateMove();
    public AutoAttackStateAttack m_stateAttack = new AutoAttackStateAttack();

    /// <summary>
    /// Set to m_stateStand in Init, so SysUpdate can call UpdateCheck on it without a null check.
    /// </summary>
    private AutoAttackState m_currentState;
    private CPlayer m_player;
    private CharacterController m_charactorCtrl;
    /// <summary>
    /// Null until ChangeAAT or InitFindWayByRecord puts the component on the player; later uses
    /// test for null first.
    /// </summary>
    private NavMeshAgent m_navMeshAgent;
    /// <summary>
    /// True between a charge-skill start in full-auto mode and the release that follows;
    /// HandleInterruptAutoAttack reads it to release at once when the player takes over.
    /// </summary>
    private bool m_hasChargetStart;
    private bool m_isFriendHelping;             // 是否在好友助战中
    private bool m_isInCameraAnim;              // 是否在摄像机动画中

    public override void Init()
    {
        base.Init();

        EventSys es = GameRoot.GetGameSystem<EventSys>();
        // Each handler casts p1 to the type it expects, so an event raised with any other payload
        // makes the cast throw inside the handler.
        es.AddHander(EEventType.InterruptAutoAttack, (eventId, p1, p2) => 
        { 
            HandleInterruptAutoAttack((bool)p1); 
        });
        es.AddHander(EEventType.ChangeAutoAttackType, (eventId, p1, p2) => { ChangeAAT((bool)p1); });
        es.AddHander(EEventType.AutoAttackSearchDoor, (eventId, p1, p2) => { SetlookForValue((bool)p1); });
        es.AddHander(EEventType.InitFindWayByRecord, (eventId, p1, p2) => { InitFindWayByRecord(); });       // 直接根据记录运动，用于传送结束后
        es.AddHander(EEventType.FriendHelpFightBegin, (eventid, p1, p2) => { m_isFriendHelping = true; });
        es.AddHander(EEventType.FriendHelpFightEnd, (eventid, p1, p2) => { m_isFriendHelping = false; });
        
        es.AddHander(EEventType.SceneTriggerInCutSceneAnim, (eventId, p1, p2) =>
        {
            m_isInCameraAnim = (bool)p1;
        });
        es.AddHander(EEventType.ChargeSkillStart, (eventId, p1, p2) =>
        {
            // Charged skills are released automatically only in full-auto mode; a charge time of
            // zero or less is ignored.
            if (m_currentAAT != AutoAttackType.AAT_Auto)
                return;

            float chargeTime = (float)p1;
            if (chargeTime <= 0)
                return;

            m_hasChargetStart = true;
            AutoAttackStateAttack.m_isInSkillAction = true;

            // Inside a cutscene the delay is a fixed 5; otherwise it scales with the charge, e.g.
            // a charge time of 2 and a coefficient of 1.5 give 3.
            float useTime = 5;
            if (CutSceneSys.Instance.CheckIsInCutScene())
            {
                useTime = 5;
            }
            else
            {
                useTime = chargeTime * ConstantsData.GetValue(EnumConstants.EC_ChargeTimeCoef);
            }
                
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                // The flags are read again when the timer fires: if ReInit cleared the charge flag
                // or the player has taken control, no release is sent.
                if (m_hasChargetStart && !m_isPlayerCtrl)
                {
                    // 施放技能
                    es.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
                    AutoAttackStateAttack.m_isInSkillAction = false;
                    m_hasChargetStart = false;
                }
            }, useTime);
        });

        es.AddHander(EEventType.AutoAttackSearchStropTrigger, (eventId, p1, p2) => { m_lookingStropTrigger = (bool)p1; });

        // instance is set before the InitState calls so each state receives this system.
        instance = this;
        m_stateStand.InitState(instance);
        m_stateSearch.InitState(instance);
        m_stateMove.InitState(instance);
        m_stateAttack.InitState(instance);

        m_currentState = m_stateStand;
    }

    public override void Reset()
    {
        base.Reset();

        // Reset leaves the player, agent and current state alone; ReInit is what rebinds those.
        m_currentAAT = AutoAttackType.AAT_None;

        m_lookingStropTrigger = false;

        m_isUseNavAgent = true;     // 看需求，使用 NavMeshAgent 是否要已经初始化
    }

    /// <summary>
    /// Binds a new player, clears per-player flags and parks the machine in stand; the mode is
    /// kept, so InitFindWayByRecord can resume the previous auto mode afterwards.
    /// </summary>
    public void ReInit(CPlayer player)
    {
        m_hasChargetStart = false;
        m_player = player;
        m_charactorCtrl = m_player.transform.GetComponent<CharacterController>();
        m_lookingDoor = false;                      // 是否正在查找门
        m_isPlayerCtrl = false;                     // 是否玩家控制 
        m_isFriendHelping = false;                  // 是否在好友助战中
        AutoAttackStateAttack.m_isInSkillAction = false;

        SetState(m_stateStand);
    }

    public void ClearAutoAttackTarget()
    {
        if(m_currentState != null &&
            m_currentAAT != AutoAttackType.AAT_None)
        {
            m_currentState.ClearTarget();
        }
    }

    // 按照之前的记录，重新跑一遍 [备注：如果之前是自动战斗就是继续自动战斗，如果之前不自动战斗，点击屏幕的位置还是重新执行操作)
    public void InitFindWayByRecord()
    {
        if (m_currentAAT == AutoAttackType.AAT_None)
        {
            AutoAttackStateMove.m_isInAgentMove = false;
            return;
        }

        if (m_currentAAT == AutoAttackType.AAT_HalfAuto || m_currentAAT == AutoAttackType.AAT_Auto)
        {
            // World-boss games switch auto mode off instead of resuming it.
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
            {
                AutoAttackStateMove.m_isInAgentMove = false;
                m_currentAAT = AutoAttackType.AAT_None;
                return;
            }

            // m_player uses UnityEngine.Object's bool conversion, which is false for a destroyed
            // player as well as for null.
            if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && m_player)
            {
                // GetOrAddComponent makes sure the agent exists before it is fetched and given an
                // angular speed of 360 degrees per second.
                TortaDorTools.GetOrAddComponent<NavMeshAgent>(m_player.transform.gameObject);

                m_navMeshAgent = m_player.transform.GetComponent<NavMeshAgent>();
                m_navMeshAgent.angularSpeed = 360;
                AutoAttackStateMove.m_isInAgentMove = false;

                // The search state decides the next action; door searching below also enables the
                // agent.
                SetState(m_stateSearch);

                // 如果是红魔和蓝魔场景，查寻传送门
                if (GameTargetManager.CreateInstance().IsNeedPortalSearch())
                {
                    SetlookForValue(true);
                }
            }

            
        }
    }

    public override void SysUpdate()
    {
        // Auto combat runs only while the root is in the game state.
        if (GameRoot.Instance != null && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState)
            return;

        // Any of these stops the states for this frame; Level_Complete is not among them and is
        // handled below.
        if (m_isPlayerCtrl ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_None ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving ||
            !m_player ||
            m_player.CreatureState == Creature.CreatureGameState.CGS_Transfering ||                 // 传送中
            m_isFriendHelping ||
            m_isInCameraAnim)                                                                       // 好友助战中也不工作
        {
            // The disable is repeated on every blocked frame, not just once.
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;     // 设置一遍，因为自动 Agent关不掉
                AutoAttackStateMove.m_isInAgentMove = false;
            }
            
            return;
        }

        // On a completed level the machine is forced to stand every frame, and the stand state
        // still gets its UpdateCheck below.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)  
        {
            SetState(m_stateStand);
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;     // 设置一遍，因为自动 Agent关不掉
                AutoAttackStateMove.m_isInAgentMove = false;
            }
        }

        base.SysUpdate();

        m_currentState.UpdateCheck();
    }

    public override void Release()
    {
        base.Release();
    }

    public void SetState(AutoAttackState state)
    {
        m_currentState = state;
    }

    public AutoAttackState GetState()
    {
        return m_currentState;
    }

    public CPlayer GetPlayer()
    {
        return m_player;
    }

    public NavMeshAgent GetNavMeshAgent()
    {
        return m_navMeshAgent;
    }

    public PlayerController GetPlayerCtrl()
    {
        // Throws if m_player is null or its fight logic is not a PlayerController.
        return (PlayerController)m_player.m_fightLogic;
    }

    // 考虑，在战斗中时的行为停止问题
    public bool IsInSpecialAction()
    {
        // These are the same two flags that make SysUpdate skip the states.
        return (m_isFriendHelping || m_isInCameraAnim);
    }

    /// <summary>
    /// playCtrl true hands control to the player, false hands it back; in both cases the agent
    /// stops and any non-stand state restarts from search, so auto play resumes once m_isPlayerCtrl
    /// is false.
    /// </summary>
    private void HandleInterruptAutoAttack(bool playCtrl)
    {
        m_isPlayerCtrl = playCtrl;
        if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
        {
            m_navMeshAgent.enabled = false;
            AutoAttackStateMove.m_isInAgentMove = false;
        }
        
        // 1) 取消全自动战斗的状态
        if (m_currentState != m_stateStand)
        {
            SetState(m_stateSearch);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear, null);      // 操控别人时，取消一次攻击
        }

        // A charge started by auto mode is released as soon as the player takes over, instead of
        // waiting for the charge timer.
        if (m_isPlayerCtrl && m_hasChargetStart)
        {
            // 施放技能
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
            AutoAttackStateAttack.m_isInSkillAction = false;
        }
    }

    // 设置寻找门的行为
    private void SetlookForValue(bool value)
    {
        m_lookingDoor = value;
        if (m_lookingDoor)
        {
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = true;
                return;
            }
        }
        else
        {
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;     // 设置一遍，因为自动 Agent关不掉
            }

            switch (m_currentAAT)
            {
                case AutoAttackType.AAT_None:
                    SetState(m_stateStand);
                    break;
                case AutoAttackType.AAT_HalfAuto:   // 现在的规则，equip 只为半自动，收道具有效
                case AutoAttackType.AAT_Auto:
                    SetState(m_stateSearch);        // 强制搜索，结束本身正在结束的行为
                    break;
            }
        }
    }

    // 改变攻击类型
    void ChangeAAT(bool isAuto)
    {
        if (isAuto)
        {
            if (m_currentAAT == AutoAttackType.AAT_None)    
            {
                m_currentAAT = AutoAttackType.AAT_HalfAuto;

                // m_player is dereferenced here without a check, so ReInit must have bound it.
                if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
                {
                    TortaDorTools.GetOrAddComponent<NavMeshAgent>(m_player.transform.gameObject);

                    m_navMeshAgent = m_player.transform.GetComponent<NavMeshAgent>();
                    m_navMeshAgent.angularSpeed = 360;
                    AutoAttackStateMove.m_isInAgentMove = false;                 // 移动会关闭自动战斗        
                }

                // In convoy games a door search is started unless the level is already complete,
                // in which case it is stopped.
                if (GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    var tempState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
                    tempState.getCurrentState();
                    if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);                 
                    }
                    else
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.AutoAttackSearchDoor, false, null);    
                    }
                }

                // 一开始要停的怪物区域
                if (m_lookingStropTrigger && GameState.GetGameType() == GameType.TYPE_Defend)
                {
                    // 查找门
                    SetlookForValue(true);
                }

                // 如果找到了停下来打怪的区域，查找
                if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(6, true))
                {
                    // 查找门
                    SetlookForValue(true);
                }

                // 如果是红魔和蓝魔场景，查寻传送门
                if (GameTargetManager.CreateInstance().IsNeedPortalSearch())
                {
                    SetlookForValue(true);
                }
            }
            else
            {
                // Turning auto off in a convoy game also stops its door search.
                if (GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false, null);
                }

                m_currentAAT = AutoAttackType.AAT_None;

                if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && m_navMeshAgent != null)
                {
                    m_navMeshAgent.enabled = false;
                    AutoAttackStateMove.m_isInAgentMove = false;
                }
            }
        }
        else
        {
            // 简单地从内到外的切换，如果有问题，可以写出中间过程
            if (m_currentAAT == AutoAttackType.AAT_HalfAuto)
            {
                m_currentAAT = AutoAttackType.AAT_Auto;
            }
            else if (m_currentAAT == AutoAttackType.AAT_Auto)
            {
                m_currentAAT = AutoAttackType.AAT_HalfAuto;
            }

            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                m_currentAAT = AutoAttackType.AAT_None;
        }

        switch (m_currentAAT)
        {
            // 关闭一切已设置的状态
            case AutoAttackType.AAT_None:

                CPlayer tempPlayer = GetPlayer();
                // The player goes back to idle only when its state may be controlled and it is not
                // under manual control; m_isPlayerCtrl is read here before it is cleared below.
                if (tempPlayer != null && !tempPlayer.DontControlState() && !m_isPlayerCtrl)
                {
                    tempPlayer.CreatureState = Creature.CreatureGameState.CGS_Idle;
                }

                SetState(m_stateStand);
                m_isPlayerCtrl = false;
                break;
            // 直接打开搜索，由搜索状态决定具体的行为
            case AutoAttackType.AAT_HalfAuto:
            // Both auto modes start from search and drop the manual-control flag.
            case AutoAttackType.AAT_Auto:
                m_isPlayerCtrl = false;
                SetState(m_stateSearch);
                break;
        }
    }
}
