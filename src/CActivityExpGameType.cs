/*
 * Runs an activity level in which monster batches appear in turn under a time limit taken from the
 * current money activity item. InitGameTypeData sets the starting flags, and InsceneOver starts
 * the timer, the fight UI and the level state once the scene is in. HandleAppearNext schedules the
 * next batch. HandleFinishLoad moves to the next batch or pass once the current one has no
 * monsters, and declares victory after the last batch of the last pass. HandleLimitTimeOver
 * decides win or loss by whether any monsters remain when time runs out.
 */
using UnityEngine;

public class CActivityExpGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        m_isHaveNpc = false;

        // The refresh interval comes from the map request that LoadingState holds, not from the
        // activity item.
        m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
        // m_finishload stays false until InsceneOver sets it. m_ApearNext starts true so the first
        // batch is requested. m_FinishLoading starts true, which keeps HandleFinishLoad from
        // advancing until it is cleared.
        m_finishload = false;
        m_ApearNext = true;
		m_FinishLoading = true;
    }

    protected override void delayShowBatch()
    {
        base.delayShowBatch();
        // The show-batch event is sent with false here, where the gold variant sends true.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        // The limit comes from the current activity item. It goes to the UI as a float with a
        // start value of 0 and is also stored in m_levelLimitTime.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit, 0);
        m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
        // The pause event is sent immediately with false, so the timer UI does not wait behind
        // queued events.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name);

        m_finishload = true;

        // The level enters normal play only after m_finishload is set and the fight window is
        // open.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        m_gameTool.CheckShowBossHP();

        EventSys.Instance.AddEvent(EEventType.SET_EXP_ACTIVITY_CAMERA);
    }

    protected override void HandleLimitTimeOver()
    {
        // Any monster left at time-out means a loss. For example, with 2 remaining the level
        // becomes TimeOver, the lose window opens, value drops are cleared, and LevelFail is sent
        // with the timeout reason. With 0 remaining the level completes as a victory instead.
        if(GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver, true);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
            GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
            EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut);
            PlayLoseSounds();
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
        }
    }

    protected override void HandleAppearNext()
    {
        // Clearing m_ApearNext keeps this batch from being requested again until HandleFinishLoad
        // sets it after the next advance.
        m_newBatch = true;
        m_ApearNext = false;
        float delayTime = 1.0f;
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, false);
        // Only batch 1 of pass 1 appears almost at once (0.1 s); every later batch waits 1.0 s
        // before the timer calls HandleDelayApearDefendMonster with 0.7.
        if(m_state.batch == 1 && m_state.pass == 1)
		{
            delayTime = 0.1f;
		}

        TimerSys.Instance.AddTimerEventByLeftTime(() => { HandleDelayApearDefendMonster(0.7f); }, delayTime);
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

        // While paused, no batch or pass advance and no victory check happens.
        if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }

        int monsterNum = GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, m_state.pass, m_state.batch);
        // Advancing needs m_FinishLoading cleared, m_peerlessTime off and a level not yet
        // complete.
        if(!m_FinishLoading && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
            // With maxBatch 3, batch 2 and monsterNum 0, the state moves to batch 3 of the same
            // pass. m_ApearNext brings that batch in, m_FinishLoading blocks another advance until
            // it is cleared, and the born time restarts.
            if(m_state.batch < maxBatch)
            {
                if(monsterNum == 0)
                {
                    setCurrentState(m_state.batch + 1, m_state.pass);
                    m_ApearNext = true;
                    m_FinishLoading = true;     
                    m_curMonsterBornTime = GameRoot.m_gameTime;
                }
            }
            else
            {
                if(m_state.pass < maxPass)
                {
                    if(monsterNum == 0)
                    {
                        // A living boss holds the level on its current pass even when the batch
                        // count is zero.
                        if(GameTargetManager.CreateInstance().GetBoss().Count > 0)
                        {
                            return;
                        }

                        GameRoot.GetGameSystem<EventSys>();

                        // A new pass always restarts at batch 1. Unlike a batch advance, this path
                        // does not set m_FinishLoading.
                        setCurrentState(1, m_state.pass + 1);
                        m_ApearNext = true;
                        m_curMonsterBornTime = GameRoot.m_gameTime;
                    }
                }
                else
                {
                    // The last-state check ensures victory is handled only once, even if this runs
                    // again after completion.
                    if(GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameState.GetLastLevelStateType() != GameState.ELevelStateType.Level_Complete)
                    {
                        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                        GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                    }
                }
            }
        }
    }

}
