/*
 * Runs the guild-war battle mode. Map born points are read into m_playerInScenePos, and the level
 * is put in the wait-area state. InitPlayerDone then places the local player at born point 0 or 1,
 * depending on its team. When GuildWar_PlayerInFightScene fires, waiting and chat windows are
 * hidden, the player moves to born point 2, and the enemy player monster is spawned from the
 * current fight info. While the sync state is Fight, GameUpate reports the turn over once no
 * player monsters remain. GetPlayerInScenePosList must run before InitPlayerDone, because that
 * method indexes the list.
 */
using UnityEngine;
using tools;
using System.Collections.Generic;

public class CGuildWarBattleGameType : CBaseGameType
{
    /// <summary>
    /// Born-point positions in map-item order. Index 0 is used for team one, index 1 for the other
    /// team, and index 2 for the fight scene.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.Vector3> m_playerInScenePos = new System.Collections.Generic.List<UnityEngine.Vector3>();

    /// <summary>
    /// Transform returned by InitEnemyPlayer. It is null when the map has no PT_PlayerMonster item
    /// or there is no current fight player info.
    /// </summary>
    private Transform m_enemyTrans;


    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        // Fills the born-point list before InitPlayerDone reads indexes 0 and 1 from it.
        GetPlayerInScenePosList();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
    }


    protected override void AddEvtHander()
    {
        base.AddEvtHander();


        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_EnemyInScene, (eventId, p1, p2) =>
        {
    
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_EnemyInSceneOver, (eventId, p1, p2) =>
        {

        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_PlayerInFightScene, (eventId, p1, p2) =>
        {

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_wait_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false);
            if (ChatRecordShowWindow.Instance != null)
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_report_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false);


            // The third born point is optional. Without it, the player keeps the position set in
            // InitPlayerDone and its creature state is not changed here.
            if (m_playerInScenePos.Count > 2)
            {
                GameTargetManager.CreateInstance().GetPlayer().transform.position = m_playerInScenePos[2];
                GameTargetManager.CreateInstance().GetPlayer().CreatureState = Creature.CreatureGameState.CGS_InScene;
            }
           

            m_enemyTrans = InitEnemyPlayer();
            if (m_enemyTrans != null)
            {
                m_enemyTrans.GetComponent<CPlayerMonster>().CreatureState = Creature.CreatureGameState.CGS_InScene;
            }

            // The camera event is sent with false here; InsceneOver sends it with true.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false);
            CGuildWarSys.Instance.ChangeSyncGameState(CGuildWarSys.SyncGameState.Fight);
            EventSys.Instance.AddEvent(EEventType.GuildWar_UI_Msg_BattleTimeSort);

            EventSys.Instance.AddEvent(EEventType.PetResetPos);
        });
    }


    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);


        player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        // ES_TeamOne takes index 0. Any other born type takes index 1 and is recorded as
        // ES_TeamSec. Fewer than two born points makes the list indexer throw.
        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            player.transform.position = m_playerInScenePos[0];
            CGuildWarSys.Instance.AddBattleBornPos(CGuildWarSys.BattleBornType.ES_TeamOne, m_playerInScenePos[0]);
        }
        else
        {
            player.transform.position = m_playerInScenePos[1];
            CGuildWarSys.Instance.AddBattleBornPos(CGuildWarSys.BattleBornType.ES_TeamSec, m_playerInScenePos[1]);
        }

        // Overwrites the position set just above with the one CGuildWarSys returns. That final
        // value also becomes the scene born point.
        player.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
        SceneManager.Instance.SceneBornPoints = player.transform.position;
        FriendSys.instance.ResetFriendHelp();
    }

    public override void InitGameScene()
    {
        base.InitGameScene();


    }

    protected override void PreloadPlayerSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
    }


    protected override bool CheckHasSpecailGameOver()
    {
        // Ignores the base result. It always ends the in-scene phase, re-enters GuildWar_Battle
        // and returns true.
        base.CheckHasSpecailGameOver();
        InsceneOver();
        SceneManager.Instance.Enter(SceneType.GuildWar_Battle, true);
        return true;
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true,3);
        this.m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, true);
    }


    protected override bool CheckNeedUpdateCreateMonster()
    {
        // Returning false stops update-driven monster creation. The enemy comes only from
        // InitEnemyPlayer.
        return false;
    }

    protected override void HandleLimitTimeOver()
    {
    }

    public override void GameUpate()
    {
        // While the state stays Fight, the count is at most zero and m_peerlessTime is false, the
        // turn-over event is raised on every update call.
        if (CGuildWarSys.Instance.GetSyncGameState() == CGuildWarSys.SyncGameState.Fight)
        {
            if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) <= 0)
            {
                if (!m_peerlessTime)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSingleTurnOver, CGuildWarSys.BattleSingleTurnFightResultType.Enemy_Die, true);
                }
            }
        }
    }

    public Transform InitEnemyPlayer()
    {
        // Each PT_PlayerMonster item spawns a creature from the current fight player's avatar
        // prefab. If there are several, the last one's transform is returned.
        tools.MapData.ReqMap reqmap = LoadingState.m_reqmap;
        Transform trans = null;
        for (int i = 0; i < reqmap.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem item = reqmap.m_mapItemList[i];
            GameObject creatureObj = null;

            if (item.m_pointType == (int)PointType.PT_PlayerMonster)
            {
                SnatchPlayerInfo playerInfo = CGuildWarSys.Instance.GetCurFightPlayerInfo();
                if (playerInfo != null)
                {
                    zenrelin.ResAvatar op = (GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(playerInfo.detailInfo.avatar.id) as zenrelin.ResAvatar);
                    creatureObj = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, op.prefeb, RessStorgeType.RST_Never) as GameObject;

                    CGuildWarSys.Instance.InitPlayerMonster(creatureObj.transform);

                    trans = creatureObj.transform;
                    creatureObj.SetActive(true);

                    creatureObj.tag = "Enemy";

                    // Any TweenPosition on the prefab is disabled, leaving placement to
                    // InitCreture below.
                    TweenPosition tp = trans.GetComponent<TweenPosition>();
                    if (tp != null)
                    {
                        tp.enabled = false;
                    }

                    m_gameTool.InitCreture(creatureObj, item);
                }
            }
        }
        return trans;
    }


    public void GetPlayerInScenePosList()
    {
        // Clearing first keeps repeated calls from appending duplicate born points.
        m_playerInScenePos.Clear();
        tools.MapData.ReqMap reqmap = LoadingState.m_reqmap;
        for (int i = 0; i < reqmap.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem item = reqmap.m_mapItemList[i];
            if (item.m_pointType == (int)PointType.PT_BornPoint)
            {
                m_playerInScenePos.Add(new Vector3(item.m_position.x, item.m_position.y, item.m_position.z));
            }
        }
    }


    public override void Leave()
    {
        base.Leave();
    }
}
