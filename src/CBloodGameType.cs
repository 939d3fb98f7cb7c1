/*
 * Runs the blood game type as a batch-and-pass wave sequence. InitGameTypeData arms the first
 * batch. InsceneOver, which acts only for TYPE_Blood, sets the time limit and level name from the
 * activity item or the dungeon level, opens the fight window, picks the starting level state and
 * chooses the refresh threshold. HandleFinishLoad then reads that threshold and isDelaySpawn to
 * move to the next batch, then to the next pass, and finally to victory. InsceneOver must
 * therefore have run before HandleFinishLoad can advance correctly.
 */
using UnityEngine;

public class CBloodGameType : CBaseGameType
{
    /// <summary>
    /// Threshold of remaining monsters at which advancing is considered. It is 0 when the type-23
    /// trigger exists at pass 0, and 3 otherwise.
    /// </summary>
    private int enemiesLeftWillRefresh;
    private bool isDelaySpawn = false;
    /// <summary>
    /// Limits ClearAllBatchMonster to one send per held-back pass. It resets once the pass
    /// advances.
    /// </summary>
    private bool m_isFirstClearAllMsg;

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

        // The batch banner is shown only when GetDoorNormalWhenBloodType is false.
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
        // Every step below, including the base call, is skipped for other game types.
        if (GameState.GetGameType() != GameType.TYPE_Blood)
            return;

        base.InsceneOver();

        string strLevelName = "";
        // Activity fights read the name and time limit from the current activity item. All other
        // fights read them from the current dungeon level.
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

        // When GetDoorNormalWhenBloodType is true, monsters start in standby; otherwise the level
        // starts Normal.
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





    protected override void HandleNewBatch()
    {
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();
        // Progression needs m_FinishLoading false, remaining monsters at or below the threshold,
        // no peerless time, and a level that is not complete.
        if (m_FinishLoading == false
            && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= enemiesLeftWillRefresh
            && m_peerlessTime == false
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);

            if (m_state.batch < maxBatch)
            {
                // Small batches of three or fewer must be wiped out completely. For example, 1
                // survivor of a 3-monster batch blocks the advance even though 1 <= 3.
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
                // With delayed spawning and a type-2 trigger on this pass, the pass is held.
                // ClearAllBatchMonster is raised only the first time.
                if (isDelaySpawn == true && SceneTriggerSys.Instance.HasTriggerByType(2, m_state.pass))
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
                // The next pass waits until no boss remains.
                if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                {
                    return;
                }

                GameRoot.GetGameSystem<EventSys>();
                // Batch 1 of the next pass is initialised directly, and the batch banner is shown
                // for it.
                this.setCurrentState(1, this.m_state.pass + 1);
                this.initByBatchPass(1, m_state.pass);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, true);
                m_isFirstClearAllMsg = false;
            }
            else
            {
                // Victory on the final pass needs every monster dead, not just a count at the
                // threshold.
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
