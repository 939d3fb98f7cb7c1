/// <summary>
/// 美女救妲在这里处理
/// </summary>
using UnityEngine;

/// <summary>
/// Ten-wave fights: the two fields below are set in InsceneOver and read in HandleFinishLoad, so
/// InsceneOver must run before HandleFinishLoad can work as intended.
/// </summary>
public class CBeautyGirl2GameType : CBaseGameType
{
    /// <summary>
    /// HandleFinishLoad looks at advancing only when this many monsters or fewer remain.
    /// InsceneOver sets it to 0 when a trigger of type 23 exists at pass 0, and to 3 otherwise.
    /// </summary>
    private int enemiesLeftWillRefresh;
    /// <summary>
    /// True when the scene has a trigger of type 23 at pass 0. Besides lowering the threshold to 0,
    /// it holds the pass change back while the current pass has a type-2 trigger.
    /// </summary>
    private bool isDelaySpawn = false;
    /// <summary>
    /// Ensures ClearAllBatchMonster is raised once for a held-back pass. It is cleared again after
    /// the pass advances.
    /// </summary>
    private bool m_isFirstClearAllMsg;

    /// <summary>
    /// The first batch is armed by setting m_ApearNext and m_FinishLoading to true, while
    /// m_finishload stays false until InsceneOver completes the level setup.
    /// </summary>
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        m_finishload = false;
        this.m_ApearNext = true;
        this.m_FinishLoading = true;
    }

    protected override void delayShowBatch()
    {
        base.delayShowBatch();

        // The batch banner is raised only when GetDoorNormalWhenBloodType is false, because the
        // true branch is empty.
        if (GameState.GetDoorNormalWhenBloodType() == true)
        {
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, true);
        }
    }

    protected override void InsceneOver()
    {
        // Guard clause: for any game type other than TYPE_BeautyGirl2 the whole entry setup is
        // skipped, including the base call.
        if (GameState.GetGameType() != GameType.TYPE_BeautyGirl2)
            return;

        base.InsceneOver();

        string strLevelName = "";
        // Both activity fight types take the level name and time limit from the current activity
        // item. Every other fight type takes them from the current dungeon level data.
        if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip
            || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            strLevelName = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name;
            CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
        }
        else
        {
            strLevelName = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name;
            CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        }

        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, ((float)(CBaseGameType.m_levelLimitTime)), 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, strLevelName);
        m_finishload = true;

        // When GetDoorNormalWhenBloodType is true, the level starts in MonsterStandBy instead of
        // Normal.
        if (GameState.GetDoorNormalWhenBloodType() == true)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy,true);
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        }
        isDelaySpawn = SceneTriggerSys.Instance.HasTriggerByType(23, 0);
        if (isDelaySpawn == true)
        {
            enemiesLeftWillRefresh = 0;
        }
        else
        {
            enemiesLeftWillRefresh = 3;
        }
    }


    /// <summary>
    /// Empty override, so batch changes come only from HandleFinishLoad.
    /// </summary>
    protected override void HandleNewBatch()
    {
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();
        // Advancing is considered only when all of these hold: m_FinishLoading is false, the
        // remaining monsters are at or below the threshold, no peerless time is running, and the
        // level is not complete. Setting m_FinishLoading to true after an advance blocks further
        // advances until it turns false again.
        if (m_FinishLoading == false
            && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= enemiesLeftWillRefresh
            && m_peerlessTime == false
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {

            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);

            if (m_state.batch < maxBatch)
            {
                // A batch of three or fewer monsters must be fully cleared. For example, with
                // threshold 3 and a 2-monster batch, 1 survivor passes the outer check but still
                // returns here.
                if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3
                    && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                {
                    return;
                }
                setCurrentState(this.m_state.batch + 1, this.m_state.pass);
                this.m_ApearNext = true;
                this.m_FinishLoading = true;
            }
            else if (m_state.pass < maxPass)
            {

                // With delayed spawning, a pass that has a type-2 trigger is not advanced here.
                // Instead ClearAllBatchMonster is sent for it once.
                if (isDelaySpawn == true && SceneTriggerSys.Instance.HasTriggerByType(2,m_state.pass))
                {
                    if (!m_isFirstClearAllMsg)
                    {
                        EventSys.Instance.AddEventNow(EEventType.ClearAllBatchMonster, m_state.pass);
                        m_isFirstClearAllMsg = true;
                    }
                    return;
                }
                if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3
                    && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                {
                    return;
                }
                // The pass never advances while any boss is alive.
                if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                {
                    return;
                }

                GameRoot.GetGameSystem<EventSys>();
                // Jumps to batch 1 of the next pass and initialises it immediately, rather than
                // arming m_ApearNext.
                this.setCurrentState(1, this.m_state.pass + 1);
                this.initByBatchPass(1, m_state.pass);
                m_isFirstClearAllMsg = false;
            }
            else
            {
                // After the last batch of the last pass, victory needs zero monsters remaining
                // whatever the threshold is.
                if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                {
                    return;
                }
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
            }
        }
    }
}
