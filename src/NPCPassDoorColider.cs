/*
 * Handles the moment the escorted NPC reaches a pass door. OnTriggerEnter accepts only the NPC,
 * marks the door as passed, and calls createMonster to move the game state to the next batch or
 * pass and to switch QTE on or off. Start subscribes four events that set or clear m_peerlessTime,
 * and createMonster reads that flag. When the door belongs to the last batch of its pass, the
 * trigger also resets monster spawn timing and level state, and it raises boss events for boss
 * levels. The door is then removed from GameTargetManager, and its BoxCollider is disabled.
 */
using UnityEngine;

public class NPCPassDoorColider : TortaDorMonoBehaviour
{
  public bool isEnter = false;
  int enterTime = 0;
  /// <summary>
  /// Set between the begin and end events of a peerless or friend-help fight. While it is true,
  /// createMonster returns without changing the pass or batch.
  /// </summary>
  private bool m_peerlessTime = false;

  void Start()
  {
    // fty is set here, and OnTriggerEnter later uses it to raise the boss events, so Start must
    // run before the NPC can arrive.
    fty = GameRoot.GetGameSystem<EventSys>();
    fty.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object p1, object p2)
    {
      m_peerlessTime = true;

    });
    fty.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
    {
      m_peerlessTime = false;

    });
    // The friend-help events share the peerless flag, so any end event clears it, whichever begin
    // event set it.
    fty.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventId, object p1, object p2)
    {
      m_peerlessTime = true;
    });
    fty.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventId, object p1, object p2)
    {
      m_peerlessTime = false;
    });
  }

  void OnTriggerEnter(Collider other)
  {
    // Only the NPC's Collider or CharacterController gets past this check; the player and monsters
    // are ignored.
    if (other != GameTargetManager.CreateInstance().GetNPC().GetComponent<Collider>()
      && other != GameTargetManager.CreateInstance().GetNPC().GetComponent<CharacterController>())
    {
      return;
    }
    // enterTime guards this component, and IsPassed on CNPCPassDoor guards the door itself, so
    // both must still be unset for the door to open.
    if (enterTime > 0)     //每门只开启一次
    {
      return;
    }
    CNPCPassDoor passDoor = transform.GetComponent<CNPCPassDoor>();
    if (passDoor.IsPassed.m_value)
    {
      return;
    }
    // The door is marked passed first, so any later entry returns at the IsPassed check.
    passDoor.SetIsPassed(true);
    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.NPCMoveIsReady, false);   //打完怪且碰到了一扇门，NPCmove功能结束
    createMonster();
    enterTime++;
    this.isEnter = true;
    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, false);

    // For example, if GetNPCPassDoorMaxBatch(pass) returns 3, only the door with batch 3 runs this
    // branch; doors for batches 1 and 2 skip it.
    if (passDoor.m_data.batch == GameTargetManager.CreateInstance().GetNPCPassDoorMaxBatch(passDoor.m_data.pass))//关卡最后一波怪： 设定怪物出生时间，npc跳出并关门
    {
      EventSys tEvent = GameRoot.GetGameSystem<EventSys>();
      // AutoAttackSearchDoor is queued only when an auto-attack mode is active.
      if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
      {
        tEvent.AddEvent(EEventType.AutoAttackSearchDoor, false);
      }
      tEvent.AddEventNow(EEventType.ResetMonsterBornTime);         //设定怪物出生时间
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);         //重置关卡状态

      //检测是否需要触发剧情
      if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
      {
        fty.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);

        // The boss HP bar is shown only when the level has at most one boss.
        if (GameState.m_curBossTotalNum <= 1)
        {
          fty.AddEventNow(EEventType.UI_Msg_ShowBossHP, true);
        }        
        // Index 0 is safe here because the enclosing check requires at least one boss.
        fty.AddEvent(EEventType.FriendHelpFightAppear, true, GameTargetManager.CreateInstance().GetBoss()[0]);
      }
    }
    GameTargetManager.CreateInstance().RemoveNPCPassDoor(passDoor.m_data.pass, passDoor.m_data.batch);     //门从GameTargetManager移除
    // Disabling the collider stops further trigger calls for this door.
    transform.GetComponent<BoxCollider>().enabled = false;
  }


  /// <summary>
  /// Returns early if monsters are still registered for the current pass and batch, during a
  /// peerless or friend-help fight, or once the level is complete. Otherwise it advances the state.
  /// </summary>
  private void createMonster()
  {
    GameState gameState = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);
    CBaseGameType.state currentState = gameState.getCurrentState();
    var result = GameTargetManager.CreateInstance().Find(PointType.PT_Monster, currentState.pass, currentState.batch);
    // GetEnumerator().MoveNext() is true when Find yields at least one monster point.
    if (result.GetEnumerator().MoveNext() || m_peerlessTime || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
    {
      return;
    }
    else
    {
      int maxpass = GameTargetManager.CreateInstance().GetMaxPass();
      int maxbatch = GameTargetManager.CreateInstance().GetMaxBatch(currentState.pass);
      // For example, at pass 2, batch 1 with a max batch of 3, the state becomes batch 2 of pass
      // 2. setCurrentState takes the batch first, then the pass.
      if (currentState.batch < maxbatch)
      {
        gameState.setCurrentState(currentState.batch + 1, currentState.pass);

        gameState.m_currentGame.initByBatchPass(currentState.batch, currentState.pass);
        // A level with a boss disables QTE; any other level enables it.
        if (GameTargetManager.CreateInstance().GetBoss().Count != 0)  //boss关卡不出QTE
        {
          CQTESys.Instance.SetQTEState(false);
        }
        else
        {
          CQTESys.Instance.SetQTEState(true);
        }
      }
      else if (currentState.pass <= maxpass)
      {
        if (GameTargetManager.CreateInstance().GetBoss().Count > 0)  //boss关卡不出QTE
        {
          CQTESys.Instance.SetQTEState(false);
          return;
        }
        else
        {
          CQTESys.Instance.SetQTEState(true);
        }
        GameRoot.GetGameSystem<EventSys>();
        gameState.setCurrentState(1, currentState.pass + 1);

        gameState.m_currentGame.initByBatchPass(1, currentState.pass);
      }
    }
  }
}
