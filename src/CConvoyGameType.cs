/*
 * Sets up the escort level type. InitGameTypeData marks the level as having an NPC and reads the
 * monster refresh interval from the loading map request. InitBroken sets up the NPC pass door and
 * supplies no transforms. InsceneOver tells the NPC it may move, then shows the dungeon level's
 * time limit and name and sets the level to Normal. CheckNeedUpdateCreateMonster returns false,
 * which switches off the base monster-update check.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 目前护送只有关卡11，当前关卡有需要保护的NPC农夫，
/// 之前使用的一切普通副本判断NPC农夫，会造成错误的显示，
/// 并且NPC农夫GM面板也有不该出现的元素爆击等，故将该关卡独立出来处理
/// </summary>
public class CConvoyGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        CBaseGameType.m_isHaveNpc = true;

        m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
    }

    protected override List<Transform> InitBroken()
    {
        m_gameTool.initNPCPassDoor();

        // Callers receive null rather than a list, so they get no broken transforms from this
        // type.
        return null;
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();
        
        EventSys.Instance.AddEvent(EEventType.NPCMoveIsReady, true);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, ((float)(GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit)), 0);
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name); 
        m_finishload = true;

        // Unlike the batch types, the escort level always starts in Normal state.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal,true);
    }

    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }
}
