/*
 * Guard level type. InsceneOver sets the time limit, fight window and level name from the current
 * dungeon level. CheckNeedUpdateCreateMonster and the empty HandleNewBatch switch off the base
 * monster-update and batch logic. HandleInitByBatchPass puts monsters on standby whenever batch 1
 * of any pass is initialised.
 */
using UnityEngine;

public class CGuardGameType : CBaseGameType
{
    protected override void InsceneOver()
    {
        base.InsceneOver();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, ((float)(GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit)), 0);
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true,0);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name); 
        m_finishload = true;
    }

    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }

    protected override void HandleNewBatch()
    {

    }

    protected override void HandleInitByBatchPass(int batch, int pass)
    {
        base.HandleInitByBatchPass(batch, pass);

        // Only batch 1 changes the level state; later batches keep the current one.
        if (batch == 1)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        }
    }
}
