/*
 * Runs a trigger-volume portal that, once opened, moves a player creature to a stored target
 * position after a timed screen effect. Init reads the portal data, starts the portal closed and
 * subscribes to two events: a SceneTrigger for this portal's pass, or a ScenePlotOver of type 1,
 * opens it with TriggerFirstPassMonster as the after-transfer callback. OnTriggerEnter and
 * OnTriggerStay gate through IsCanTransfer, then Transfer checks CheckLegal, raises m_isTranfering
 * and schedules timer steps that move the player, replay effects, restore idle and fire callbacks.
 * Creatures without CPlayer get only the effects and are set back to idle. Init must run first,
 * because Close and Transfer use the collider it caches.
 */
using UnityEngine;
using System.Collections;
using tools;

public class CPortal : TortaDorMonoBehaviour
{
    public delegate void TransferEndCallBack();

    private bool m_needShowUIAnim = true;
    private int m_id = -1;
    //入口位置
    private Vector3 m_portalPos = Vector3.zero;
    //入口朝向
    private Vector3 m_portalRot = Vector3.zero;
    private Transform m_currentTrans;
    private Transform m_openTrans;
    private Transform m_colseTrans;
    private bool m_hasOpen = false;
    private GameObject m_protalFX;
    //是否有目的地
    private bool m_hasPortalTarget = false;
    private float m_tranferNeedTime = 1f;
    private int m_pass = -1;
    private int m_level = -1;
    private int m_batch = -1;
    //回调函数
    private TransferEndCallBack m_transferCallBack;
    private TransferEndCallBack m_transferBeforeCallBack;

    private bool m_isTranfering = false;
    private Collider m_collider;
    private GameState m_gameState;
    private bool m_isPass = false;
    private GameObject m_portalGB;

    /// <summary>
    /// The collider comes from this same object, and Close at the end disables it so no trigger
    /// fires until Open. The target position is read only when hastarget is true, and the rotation
    /// only when level is 1; otherwise both stay Vector3.zero.
    /// </summary>
    public void Init(tools.MapData.CPortalData portalData, GameObject gb, float transferNeedTime = 1f, int pass = -1, int level = -1, int batch = -1, bool hastarget = false)
    {
        m_currentTrans = transform;
        m_collider = m_currentTrans.GetComponent<Collider>();
        m_id = portalData.m_id;
        m_pass = pass;
        m_level = level;

        m_needShowUIAnim = portalData.m_needShowUIAnim;
        m_hasPortalTarget = hastarget;
        m_batch = batch;
        m_portalGB = gb;
        if (m_hasPortalTarget)
        {
            m_portalPos = new Vector3(portalData.m_portalPos.x, portalData.m_portalPos.y, portalData.m_portalPos.z);
            if (level == 1)
            {
                m_portalRot = new Vector3(portalData.m_portalRot.x, portalData.m_portalRot.y, portalData.m_portalRot.z);
            }
        }

        m_tranferNeedTime = transferNeedTime;

        m_openTrans = TortaDorUITools.GetTrans(m_currentTrans, "open");
        m_colseTrans = TortaDorUITools.GetTrans(m_currentTrans, "close");

        Close();

        if (null == fty)
        {
            fty = GameRoot.GetGameSystem<EventSys>();
        }
        // p1 is cast to int, so the SceneTrigger event must carry the pass number as an int.
        fty.AddHander(EEventType.SceneTrigger, (EEventType eventId, object p1, object p2) =>
        {
            HandleClearAllBath((int)p1);
        });
        m_gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;

        EventSys.Instance.AddHander(EEventType.ScenePlotOver, (EEventType eventId, object p1, object p2) =>
        {
            HandleScenePlotOver((int)p1);
        });
    }

    private void HandleScenePlotOver(int type)
    {
        if (type == 1)
        {
            Open(TriggerFirstPassMonster);
        }
    }

    /// <summary>
    /// Each call replaces both callbacks, so a later Open with no arguments drops the callbacks
    /// stored by an earlier one. Enabling the collider is what lets the trigger methods fire again.
    /// </summary>
    public void Open(TransferEndCallBack cb = null, TransferEndCallBack beforeCB = null)
    {
        m_hasOpen = true;
        m_collider.enabled = true;
        m_transferCallBack = cb;
        m_transferBeforeCallBack = beforeCB;
    }

    public void Close()
    {
        m_hasOpen = false;
        m_collider.enabled = false;
    }

    /// <summary>
    /// m_isTranfering keeps OnTriggerStay from starting a second transfer on every physics step
    /// while the first is in progress. Only a creature is moved: another object tagged Player (a model
    /// without its Creature) passes through.
    /// </summary>
    bool CheckLegal(GameObject gb)
    {
        return m_hasOpen && m_hasPortalTarget && !m_isTranfering && "Player" == gb.tag && gb.GetComponent<Creature>() != null;
    }

    private void ShowUIAnim()
    {
        if (m_needShowUIAnim)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yun_ui_window, true, 0, "");
        }
    }

    /// <summary>
    /// In team dungeons the transfer also waits for CTeamFuBenSys to allow the pass animation.
    /// Because OnTriggerStay keeps calling, a refused player is retried on later physics steps.
    /// </summary>
    private void Transfer(GameObject gb)
    {
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            if (!GameRoot.GetGameSystem<CTeamFuBenSys>().CheckCanShowPassAnimal())
            {
                return;
            }
        }
        if (!CheckLegal(gb))
        {
            return;
        }
        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, false);

        // This is set before any timer is queued so that repeated OnTriggerStay calls fail
        // CheckLegal during the delay. m_isPass is never cleared, so IsTransfer reports whether
        // any transfer has ever started here.
        m_isTranfering = true;
        m_isPass = true;
        SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_Portal_Tranfer);

        Creature creature = gb.GetComponent<Creature>();
        creature.CreatureState = Creature.CreatureGameState.CGS_Transfering;

        // The UI window appears 0.96 s after the start, near the default 1 s move.
        StartCoroutine(WaitForShowUiAnim());
        creature.AddFx("fx_chuansong_zhujue", 1.0f, gb.transform, Vector3.zero, false);
        EventSys.Instance.AddEventNow(EEventType.ImageEffectStart, 0, null);
        // Only objects with CPlayer are moved. Any other legal creature gets the effects, then
        // after m_tranferNeedTime the image effect ends, it returns to idle and the portal accepts
        // entries again.
        if (!CheckIsNeedToTransfer(gb))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                ResetImageEffect();
                if ((null != gb) && (null != creature))
                {
                    creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                }
                m_isTranfering = false;
            }, m_tranferNeedTime);
            return;
        }
        // The before-callback runs at the start and is cleared, so it fires at most once per Open.
        if (m_transferBeforeCallBack != null)
        {
            m_transferBeforeCallBack();
            m_transferBeforeCallBack = null;
        }
        // With the default 1 s delay, the player moves at 1.0 s, the second effect plays at 1.1 s,
        // the portal unlocks at 1.5 s and ImageEffectEnd is sent at 1.56 s.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (null == gb || null == creature)
            {
                return;
            }
            gb.transform.position = m_portalPos;
            // Rotation is applied only for level 1, matching Init, which stores m_portalRot only
            // in that case.
            if (1 == m_level)
            {
                gb.transform.localEulerAngles = m_portalRot;
            }
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                if ((null != gb) && (null != creature))
                {
                    creature.AddFx("fx_chuansong_zhujue", 1.0f, gb.transform, Vector3.zero, false);
                }
            }, 0.1f);
            
            //提前0.44秒消屏揭屏
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                EventSys.Instance.AddEventNow(EEventType.ImageEffectEnd, 0, null);
            } , 0.56f);
            creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateStand);
            // Cleared after one call, so TriggerFirstPassMonster runs once per Open.
            if (m_transferCallBack != null)
            {
                m_transferCallBack();
                m_transferCallBack = null;
            }
            EventSys.Instance.AddEvent(EEventType.PetResetPos, creature.m_rid);
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                m_isTranfering = false;
            }, 0.5f);
        }, m_tranferNeedTime);
    }


    private void ResetImageEffect()
    {
        EventSys.Instance.AddEventNow(EEventType.ImageEffectEnd, 0, null);
    }

    /// <summary>
    /// Decides whether the creature is moved or only shown the effects.
    /// </summary>
    private bool CheckIsNeedToTransfer(GameObject gb)
    {
        return null != gb.GetComponent<CPlayer>();
    }

    private IEnumerator WaitForShowUiAnim()
    {
        yield return new WaitForSeconds(0.96f);
        ShowUIAnim();
    }

    /// <summary>
    /// Either trigger callback can start a transfer. CheckLegal keeps a player who is standing
    /// inside from being sent twice.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (IsCanTransfer())
        {
            Transfer(other.gameObject);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (IsCanTransfer())
        {
            Transfer(other.gameObject);
        }
    }

    /// <summary>
    /// On world boss maps the portal always works, and in team dungeons pass and batch are ignored.
    /// Elsewhere the game state must match this portal exactly: for a portal with pass 2 and batch
    /// 1, a state with pass 2 and batch 0 returns false.
    /// </summary>
    bool IsCanTransfer()
    {
        GameState gameState =
                GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
        //世界BOSS传送门启用
        if (GameType.TYPE_WorldBoss == GameState.GetGameType())
        {
            return true;
        }

        int pass = gameState.m_state.pass;
        int batch = gameState.m_state.batch;
        if (GameType.TYPE_TeamFuBen != GameState.GetGameType())
        {
            if (pass != GetPassCount() || batch != GetBatchCount())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Every portal receives the event, but only the one whose pass equals the cleared pass opens.
    /// </summary>
    void HandleClearAllBath(int pass)
    {
        if (m_pass == pass)
        {
            Open(TriggerFirstPassMonster);
        }
    }

    /// <summary>
    /// If SceneTriggerSys still holds a matching trigger, the pass is not advanced. In a dungeon
    /// with full or half auto-attack, auto-attack is told after 1 s to search for the door.
    /// Otherwise the level goes back to normal, or becomes the state to resume to if the level is
    /// paused, and PortalTrigger is raised with this pass.
    /// </summary>
    private void TriggerFirstPassMonster()
    {
        if (SceneTriggerSys.Instance.HasTriggerByType(25, 0))
        {
            //需要走完剧情后才能开始刷怪
            if (FightType.TYPE_Fuben == GameRoot.GetGameSystem<CFightInfoSys>().getFightType())
            {
                if (AutoAttackSys.AutoAttackType.AAT_Auto == AutoAttackSys.instance.m_currentAAT || AutoAttackSys.AutoAttackType.AAT_HalfAuto == AutoAttackSys.instance.m_currentAAT)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        fty.AddEvent(EEventType.AutoAttackSearchDoor, true);
                        AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                    }, 1f);
                }
            }
            return;
        }
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        }
        else
        {
            GameState.m_lastLevelStateType = GameState.ELevelStateType.Level_Normal;
        }
        fty.AddEvent(EEventType.AutoAttackSearchDoor, false);
        fty.AddEvent(EEventType.PortalTrigger, m_pass);
    }

    /// <summary>
    /// Open and Close set both flags together, so they differ only if the collider is toggled from
    /// elsewhere.
    /// </summary>
    public bool GetOpenFlag()
    {
        return m_hasOpen && m_collider.enabled;
    }

    public bool IsHaveTargetPortal()
    {
        return m_hasPortalTarget;
    }

    public GameObject GetPortalGB()
    {
        return m_portalGB;
    }

    public int GetPassCount()
    {
        return m_pass;
    }

    public int GetBatchCount()
    {
        return m_batch;
    }

    public bool IsTransfer()
    {
        return m_isPass;
    }

    public bool IsTransfering()
    {
        return m_isTranfering;
    }
}
