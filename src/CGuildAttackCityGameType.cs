/*
 * Guild attack-city level type that keeps two monster groups alive until the time limit runs out.
 * InitGameTypeData arms the first appearance and hides the "cao" child of the SceneSiege object.
 * InitGameScene calls initGuildFuBenTouShiChe. InsceneOver takes the time limit and name from the
 * current guild dungeon level and starts the level in Normal state. HandleFinishLoad re-creates
 * either group as soon as it is empty, and running out of time leads to HandleTimeForVictoryNow.
 */
using UnityEngine;


public class CGuildAttackCityGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        m_finishload = false;
        this.m_ApearNext = true;
        this.m_FinishLoading = true;

        DeleteSceneFx();
    }

    private void DeleteSceneFx()
    {
        // GameObject.Find returns null when no active object of that name exists, in which case
        // nothing is hidden.
        GameObject preObj = GameObject.Find("SceneSiege");
        if (preObj != null)
        {
            Transform caoTran = TortaDorUITools.GetTrans(preObj.transform, "cao");
            if (caoTran != null)
            {
                NGUITools.SetActive(caoTran.gameObject, false);
            }
        }
    }

    public override void InitGameScene()
    {
        base.InitGameScene();

        m_gameTool.initGuildFuBenTouShiChe();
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

    /// <summary>
    /// Empty, so monsters appear only through the respawns in HandleFinishLoad.
    /// </summary>
    protected override void HandleAppearNext()
    {

    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

        if (m_peerlessTime == false && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            // The groups keyed (1, 1) and (1, 2) are each re-created when their count reaches zero
            // or below. Both can respawn in the same call.
            if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1, 1) <= 0)
            {
                m_gameTool.InitMonster(1, 1);
                this.m_ApearNext = true;
            }
            if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1, 2) <= 0)
            {
                m_gameTool.InitMonster(1, 2);
                this.m_ApearNext = true;
            }
        }
    }

}
