/*
 * Runs a gold activity level that works like the experience variant, with the same time-limit
 * setup and the same time-out win or loss rule. It moves on sooner, though: HandleFinishLoad acts
 * once four or fewer monsters remain. A batch of more than three monsters can advance while some
 * are still alive. A pass change calls initByBatchPass directly instead of going through
 * m_ApearNext. InsceneOver here sends no camera event, does no boss HP check, and leaves the
 * refresh interval as the base sets it.
 */
using UnityEngine;
using tortador;

public class CActivityGoldGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        // m_FinishLoading starts true, so HandleFinishLoad will not advance until it is cleared.
        m_finishload = false;
        m_ApearNext = true;
        m_FinishLoading = true;
    }

    protected override void delayShowBatch()
    {
        base.delayShowBatch();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch,true);
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        // The time limit from the current activity item goes to the UI with a start value of 0 and
        // is stored for the time-out handling.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit, 0);
        m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name);

        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
    }

    protected override void HandleLimitTimeOver()
    {
        // At time-out, any remaining monster means a loss with the timeout reason; none remaining
        // completes the level as a victory.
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

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

		// Nothing happens unless four or fewer monsters remain. For example, with 5 alive the
		// whole check is skipped; with 4 alive and m_FinishLoading cleared, the batch and pass
		// logic runs.
		if((!m_FinishLoading && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 4) && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
            if(m_state.batch < maxBatch)
            {
                // Small batches of three or fewer monsters must be fully cleared. Larger ones
                // advance as soon as the four-or-fewer threshold is met. For example, a 10-monster
                // batch with 3 alive advances, while a 3-monster batch with 1 alive returns.
                if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3)
                {
                    if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                    {
                        return;
                    }
                }
                // Unlike the experience variant, this path does not reset the monster born time.
                setCurrentState(m_state.batch + 1, m_state.pass);
                m_ApearNext = true;
                m_FinishLoading = true;
            }
            else
            {
                if(m_state.pass < maxPass)
                {
                    // The same small-batch rule applies before a pass change.
                    if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3)
                    {
                        if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
                        {
                            return;
                        }
                    }

                    // A living boss blocks the move to the next pass.
                    if(GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        return;
                    }
                    GameRoot.GetGameSystem<EventSys>();
                    // Batch 1 of the new pass is initialised here directly, without setting
                    // m_ApearNext.
                    setCurrentState(1, m_state.pass + 1);
                    initByBatchPass(1, m_state.pass);
                }
                else
                {
                    // Unlike the experience variant, there is no check of the last level state
                    // before victory is handled.
                    if(GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0)
                    {
                        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                        GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                    }
                }
            }
        }
    }
}
