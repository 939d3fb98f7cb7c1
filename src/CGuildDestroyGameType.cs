/*
 * Guild destroy level type, with batches and passes advanced purely by time. InitGameTypeData arms
 * the first appearance, and InitGameScene adds the city door. InsceneOver reads the time limit and
 * name from the current guild dungeon level. HandleDelayAppearMonster initialises the current
 * batch directly. HandleFinishLoad moves to the next batch each time m_refreshMonsterInterval
 * elapses, moves to the next pass after a further interval once no boss remains, and declares
 * victory when the last pass is empty. A timeout also ends in HandleTimeForVictoryNow.
 */
using UnityEngine;

public class CGuildDestroyGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        m_finishload = false;
        this.m_ApearNext = true;
        this.m_FinishLoading = true;
    }

    public override void InitGameScene()
    {
        base.InitGameScene();

        m_gameTool.initGuildFuBenCityDoor();
    }

    protected override void delayShowBatch()
    {
        base.delayShowBatch();

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, ((float)(GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit)), 0);
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true,0);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_name);
        m_finishload = true;

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
    }

    protected override void HandleLimitTimeOver()
    {
        //victory
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
        }
        GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();

    }

    protected override void HandleDelayAppearMonster()
    {
        // The current batch and pass are initialised at once, without a further delay.
        initByBatchPass(m_state.batch, m_state.pass);
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }

        // Seconds since the last batch or pass began.
        float t = GameRoot.m_gameTime - m_curMonsterBornTime;
        if (m_FinishLoading == false
            && m_peerlessTime == false
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {

            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);

            if (m_state.batch < maxBatch)
            {
                // For example, with an interval of 20 and a birth at 50, batch 2 is created on the
                // first call after 70, even if batch 1 is still alive.
                if (t > m_refreshMonsterInterval)
                {
                    setCurrentState(this.m_state.batch + 1, this.m_state.pass);
                    this.m_ApearNext = true;
                    this.m_FinishLoading = true;
                    m_curMonsterBornTime = GameRoot.m_gameTime;
                }
            }
            else if (m_state.pass < maxPass)
            {
                // The pass also waits one interval. While a boss lives the birth time is not
                // reset, so the check repeats on every call until the boss is dead.
                if (t > m_refreshMonsterInterval)
                {
                    if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        return;
                    }
                    GameRoot.GetGameSystem<EventSys>();

                    this.setCurrentState(1, this.m_state.pass + 1);

                    this.m_ApearNext = true;

                    //重置
                    m_curMonsterBornTime = GameRoot.m_gameTime;
                }
            }
            else if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameState.GetLastLevelStateType() != GameState.ELevelStateType.Level_Complete)
            {
                // On the last pass, the level completes once no monsters remain and the previous
                // state was not already Complete.
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
            }
        }
    }
}
