/*
 * Runs a timed level whose monsters arrive batch by batch and pass by pass. After the intro,
 * InsceneOver sets the time limit, level name and refresh threshold, then sets m_finishload, which
 * lets the base GameUpate call HandleFinishLoad. HandleFinishLoad advances the batch, advances the
 * pass, or completes the level, once the remaining monsters fall to enemiesLeftWillRefresh.
 */
using UnityEngine;
using tools;

public class CBeautyGirl1GameType : CBaseGameType
{
    /// <summary>
    /// Number of remaining monsters at which advancing is considered. It is 0 when a delay-spawn
    /// trigger exists and 3 otherwise.
    /// </summary>
    private  int enemiesLeftWillRefresh;
    private bool isDelaySpawn;
    /// <summary>
    /// Makes sure ClearAllBatchMonster is sent only once while waiting on a pass. It is cleared
    /// after the pass advances.
    /// </summary>
    private bool m_isFirstClearAllMsg = false;

    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        // Keeps HandleFinishLoad from running during the intro, until InsceneOver sets it.
        m_finishload = false;

        m_ApearNext = true;
        m_FinishLoading = true;
    }

    protected override void delayShowBatch()
    {
        base.delayShowBatch();
        if (!GameState.GetDoorNormalWhenBloodType())
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, true);
        }
    }
    
    protected override void InsceneOver()
    {
        // Game types other than BeautyGirl1 skip the whole setup, including the base steps.
        if (GameState.GetGameType() != GameType.TYPE_BeautyGirl1)
        {
            return;
        }
        base.InsceneOver();

        string levelName = "";
        if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            levelName = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name;
            m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
        }
        else
        {
            levelName = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name;
            m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)m_levelLimitTime, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true,0,"",null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
       
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, levelName);
        m_finishload = true;

        // In door-normal-when-blood mode the level stays in MonsterStandBy, and delayShowBatch
        // also hides the batch UI.
        if (GameState.GetDoorNormalWhenBloodType())
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        }
        isDelaySpawn = SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_DelaySpawnMonsters, 0);

        if (isDelaySpawn)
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

        // Acts only after the delayed spawn has run and remaining monsters are at or below the
        // threshold, outside peerless time and before completion. For example, with a threshold of
        // 3 and 3 monsters left, it continues.
        if (!m_FinishLoading && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= enemiesLeftWillRefresh && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
            if (m_state.batch < maxBatch)
            {
                int curMonsterNum = GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch);
                // A batch of 3 or fewer monsters must be cleared completely; for example, 1 of 2
                // still alive returns.
                if (curMonsterNum <= 3 && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                {
                    return;
                }
               
                // Setting both flags makes GameUpate schedule the next spawn and keeps this method
                // waiting until that spawn runs.
                setCurrentState(m_state.batch + 1, m_state.pass);
                m_ApearNext = true;
                m_FinishLoading = true;
            }
            else if (m_state.pass < maxPass)
            {
                // Because pass counts from 1, the index m_state.pass refers to the next pass's
                // trigger.
                if (isDelaySpawn && SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_BatchMonsterAppear, m_state.pass))
                {
                    if (!m_isFirstClearAllMsg)
                    {
                        EventSys.Instance.AddEventNow(EEventType.ClearAllBatchMonster, m_state.pass);
                        m_isFirstClearAllMsg = true;
                    }
                    return;
                }
                int curMonsterNum = GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch);
                if (curMonsterNum <= 3 && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                {
                    return;
                }

                // The pass does not advance while any boss is alive.
                if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                {
                    return;
                }

                var eventSys = GameRoot.GetGameSystem<EventSys>();
                // The next pass is spawned here directly rather than through the delayed appear
                // path.
                setCurrentState(1, m_state.pass + 1);
                initByBatchPass(1, m_state.pass);
                m_isFirstClearAllMsg = false;
            }
            else
            {
                // On the last batch of the last pass, the level completes only when no monsters
                // remain.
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
