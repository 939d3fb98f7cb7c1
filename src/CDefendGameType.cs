/*
 * Defend level type, where new batches come on a timer rather than when monsters die.
 * InitGameTypeData marks an NPC, reads the refresh interval and registers a StropEnd handler. The
 * level enters Normal state through SetInsceneOverState, which runs either from that handler or
 * directly from InsceneOver when pass m_state.pass - 1 has no type-2 trigger. HandleAppearNext
 * then shows each batch after a delay and sets its countdown. HandleFinishLoad advances the batch
 * once the interval has passed, moves on a pass when no boss remains, and declares victory once
 * the final pass is cleared.
 */
using UnityEngine;

/// <summary>
/// 守卫其实只有这里需要独立处理
/// </summary>
public class CDefendGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        CBaseGameType.m_isHaveNpc = true;

        m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;

        // Each StropEnd event re-runs the entry setup, putting the level into Normal state.
        EventSys.Instance.AddHander(EEventType.StropEnd, (eventId, p1, p2) =>
        {
            SetInsceneOverState();
        });
    }

    protected override void InsceneOver()
    {
        if (GameState.GetGameType() != GameType.TYPE_Defend)
        {
            return;
        }

        base.InsceneOver();

        // With a type-2 trigger on the previous pass, the start is deferred until StropEnd
        // arrives.
        if (!SceneTriggerSys.Instance.HasTriggerByType(2, m_state.pass - 1))
        {
            SetInsceneOverState();
        }

        // When auto attack is active, it is told to search for the door.
        if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
        {
            EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, true);
        }
    }

    private void SetInsceneOverState()
    {
        m_finishload = false;
        this.m_ApearNext = true;
        this.m_FinishLoading = true;

        // The starting countdown is 5 seconds.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, 5f, 1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, TextData.GetText(400463));
        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
    }

    protected override void HandleAppearNext()
    {
        // Batches appear only in Normal state. Because m_ApearNext stays true here, a later call
        // retries.
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
        {
            return;
        }

        m_newBatch = true;
        this.m_ApearNext = false;

        float duration = 1;

        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, false);

        // The first batch of a pass appears at once, and later batches after 1 second.
        if (m_state.batch == 1)
        {
            duration = 0;
        }

        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            // The birth time is taken when the batch actually appears, so HandleFinishLoad
            // measures the interval from then.
            m_curMonsterBornTime = GameRoot.m_gameTime;
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();

            // Intermediate batches count down one refresh interval; on the last batch n the timer
            // shows what is left of the level limit after n - 1 intervals, e.g. batch 6: 300 - 5*30 = 150.
            if (GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass) != m_state.batch)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, m_refreshMonsterInterval, 1);
            }
            else
            {
                int limitTime =
                    GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, limitTime - (m_state.batch - 1) * m_refreshMonsterInterval, 0);
            }
            // The monster appearance uses the same delay as the timer.
            HandleDelayApearDefendMonster(duration);
        }
    , duration);
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }

        // Seconds since the current batch was born.
        float t = GameRoot.m_gameTime - m_curMonsterBornTime;
        if (m_FinishLoading == false
            && m_peerlessTime == false
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {

            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);

            if (m_state.batch < maxBatch)
            {
                // The next batch comes when the interval has passed, whether or not monsters
                // remain. For example, with an interval of 30 and a birth at 100, it advances on
                // the first call after 130.
                if (t > m_refreshMonsterInterval)
                {
                    setCurrentState(this.m_state.batch + 1, this.m_state.pass);
                    this.m_ApearNext = true;
                    this.m_FinishLoading = true;
                    m_curMonsterBornTime = GameRoot.m_gameTime;
                }
            }
            else
            {
                if (m_state.pass < maxPass)
                {
                    // The pass change has no time check. It waits only for all bosses to be gone,
                    // then arms the next pass's batch 1 via m_ApearNext.
                    if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        return;
                    }
                    GameRoot.GetGameSystem<EventSys>();
                    this.setCurrentState(1, this.m_state.pass + 1);
                    this.m_ApearNext = true;
                    m_curMonsterBornTime = GameRoot.m_gameTime;
                }
                else if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameState.GetLastLevelStateType() != GameState.ELevelStateType.Level_Complete)
                {
                    // Victory is set only once all monsters are dead and the previous state was
                    // not already Complete.
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
            }
        }
    }
}
