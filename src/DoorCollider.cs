/*
 * Turns the first qualifying pass through a door's trigger volume into game events: exit notices,
 * guide steps, level-state changes, boss prompts and removal of the door. In convoy mode both the
 * player and the NPC are watched; in other modes only the player is. On a pass's last batch,
 * OnTriggerEnter can stamp a start time, and Update fires the trap buff once the configured delay
 * is over, provided the Start handlers have assigned a trap creature. ClearCurrentTrapBuff and
 * ClearOrgonTriggerBuff cancel that pending buff.
 */
using UnityEngine;

public class DoorCollider : TortaDorMonoBehaviour
{
    public bool isEnter = false;    //门是否进入
    private int enterTime = 0;				//进入门计数
    private float PlayerEnterTime = 15;     //玩家进入门多少时间算触发陷阱
    private float firstEnterTime;           //门第一次被玩家触发
    private bool isTriggerBuff = false;     //是否已经出发过陷阱
    private Creature trapCreature = null;   // 陷阱炮塔
    private CDoor door;     //门变量
    private bool isPlayeExit = false;   //射击怪物将门打开后，在进入后会在出去 导致引导状态出错。

    void Start()
    {
        base.Start();
        isTriggerBuff = false;
        firstEnterTime = 0;
        // The handlers and OnTriggerEnter all read door.m_data, so the parent object is expected
        // to carry a CDoor.
        door = (CDoor)transform.parent.GetComponent("CDoor");
        // Replaces the default of 15 with the configured delay, which Update compares against
        // differences of GameRoot.m_gameTime.
        PlayerEnterTime = ConstantsData.GetValue(EnumConstants.EC_CHIBI_SceneBuffTime);
        EventSys.Instance.AddHander(EEventType.SceneTriggerTrapCreature, (EEventType eventId, object p1, object p2) =>
        {
            OrgonTriggerTrapCreature((Creature)p1,(int)p2);
        });
        EventSys.Instance.AddHander(EEventType.SceneTriggerClearBuff, (EEventType eventId, object p1, object p2) =>
        {
            ClearOrgonTriggerBuff((int)p1);
        });
    }

    private void ClearOrgonTriggerBuff(int type) 
    {
        // Resets only doors of earlier passes: for a door on pass 2, a clear for pass 3 resets it,
        // while a clear for pass 2 keeps its state.
        if (door.m_data.pass < type)
        {
            isEnter = false;
            firstEnterTime = 0;
            trapCreature = null;
        }
    }

    private void OrgonTriggerTrapCreature(Creature targetCreature, int pass) 
    {
        // Accepts the creature for doors within one pass of the event: for pass 5, doors on passes
        // 4, 5 and 6 take it.
        if (door.m_data.pass == pass || door.m_data.pass == pass+1 || door.m_data.pass == pass-1)
        {
            //不是第一个关卡 都要有触发陷阱
            if(door.m_data.level != 1)
                trapCreature = targetCreature;
        }
    }

    //主逻辑判断点
    void OnTriggerEnter(Collider other)
    {
        // Runs at most once per door, for any Player-tagged object on the Player layer and before
        // the mode filter below, because isPlayeExit is never set back to false.
        if(other.tag.Contains("Player")&&other.gameObject.layer == LayerMask.NameToLayer("Player") && !isPlayeExit)
        {
            isPlayeExit = true;
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerExitDoor, door.m_data.pass, null);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerEnableDoor, door.m_data.pass, false);
        }

        // In convoy mode, the NPC's contact only sets m_isNPCPass and returns, which lets the
        // player's later entry get past the check below.
        if (GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("Collider")
                && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("CharacterController")
                && other != GameTargetManager.CreateInstance().GetNPC().GetComponent("Collider")
                && other != GameTargetManager.CreateInstance().GetNPC().GetComponent("CharacterController"))
            {
                return;
            }
            if (other == GameTargetManager.CreateInstance().GetNPC().GetComponent("Collider") ||
                other == GameTargetManager.CreateInstance().GetNPC().GetComponent("CharacterController"))
            {
                transform.parent.GetComponent<CDoor>().m_isNPCPass = true;
                return;
            }
        }
        else if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("Collider")
                && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("CharacterController"))
        {
            return;
        }
        
        //进门计数
        if (enterTime > 0)
        {
            // enterTime only ever increases, so every entry after the first accepted one stops
            // here.
            return;
        }
        
        //对象为空   门已经有人进了  并且 NPC没有经过 飞机逻辑独有
        if (NullUtil.IsNull(door) || door.GetIsPassed() || !door.m_isNPCPass && GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            // The && binds tighter than ||, so the NPC condition applies only in convoy mode; a
            // door already marked passed also stops here.
            return;
        }
        //门开启
        door.SetIsPassed(true);
        ++enterTime;
        isEnter = true;
        
        //在玩家第一次穿过大门时，如果是关底门，则关闭战友传送
        if (door.m_isHaveStropTrigger && GameTargetManager.CreateInstance().GetMaxBatch(door.m_data.pass) == door.m_data.batch) 
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OpenStropTrigger, false);
        }

        ///以前只有关底通知引导系统转场，现在只要是有引导，就会通知门出现时继续引导
        ///触发新手引导开启步骤 - 门
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Door))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Door, new []{ door.m_data.pass.ToString(), door.m_data.batch.ToString() });
        }

        ///触发新手引导开启步骤 - 触发怪物
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.TriggerMonster))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.TriggerMonster, new string[] { NewPlayerGuideStepConditionTriggerMonster.GetGameMonstersQualities() });
        }

        // Only the last batch of the pass gets the level-state, trap and boss handling; earlier
        // batches just clear the trap buff.
        if (door.m_data.batch == GameTargetManager.CreateInstance().GetDoorMaxBatch(door.m_data.pass))
        {
            var eventSys = GameRoot.GetGameSystem<EventSys>();
            if (GameState.GetGameType() != GameType.TYPE_Convoy)
            {
                eventSys.AddEvent(EEventType.AutoAttackSearchDoor, false);
            }

            //清除出生计时
            eventSys.AddEventNow(EEventType.ResetMonsterBornTime);
            GameState.ELevelStateType levelState;
            // The level waits when this flag is set; otherwise it returns to normal and may start
            // the trap timer.
            if (door.m_isHaveShanZaiDoorInNextPass)//下一关有闪灾出现
            {
                levelState = GameState.ELevelStateType.Level_Wait;
            }
            else
            {
                levelState = GameState.ELevelStateType.Level_Normal;
                //提示门世界能量水晶标签为信息
                if(SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(7, false) && !isTriggerBuff)
                {
                    //清除之前的Buff
                    ClearCurrentTrapBuff();
                    // Update compares against this stamp: entering at game time 100 with a delay
                    // of 15 fires the buff on the first frame after 115.
                    firstEnterTime = GameRoot.m_gameTime;
                    // Marks the timer as running; Update clears the flag when the buff fires, so
                    // the buff fires only once.
                    isTriggerBuff = true;

                    SoundManager.instance.StopSoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);

                    //新建炮塔波数 本激活波数都是上一波的     也在波数多0.5后才有
                    EventSys.Instance.AddEventNow(EEventType.TrapTrigger,door.m_data.pass+1);
                    //有Buff加入Buff，没有Buff的当为新关卡 时间直接提前一半进行走波数
                    if(door.m_data.level != 1)
                        EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime,true);
                }
            }
            // While the level is paused, the new state is only stored in m_lastLevelStateType, so
            // the pause stays in place.
            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
            {
                GameState.SetLevelStateType(levelState, true);
            }
            else 
            {
                GameState.m_lastLevelStateType = levelState;
            }

            if (GameTargetManager.CreateInstance().GetBoss().Count>0 && GameState.GetGameType() != GameType.TYPE_Convoy)
            {
                //提示出现 关卡对话 当boss战时触发
                EventSys.Instance.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);

                //boss出现  挑战boss关卡
                if (GameState.m_curBossTotalNum <= 1)
                {
                    fty.AddEventNow(EEventType.UI_Msg_ShowBossHP, true);
                    // The Count check above guarantees that index 0 exists.
                    fty.AddEvent(EEventType.FriendHelpFightAppear, true, GameTargetManager.CreateInstance().GetBoss()[0]);
                }
            }
        }
        else   //不是大门  那么由第一个门开始  波数加很快到他满值  关门由提示过来的关门清除炮塔
        {
            ClearCurrentTrapBuff();
        }

        //门移除
        GameTargetManager.CreateInstance().RemoveDoor(door.m_data.pass, door.m_data.batch);
        // In blood mode, the batch display is shown again after the door is removed, when
        // GetDoorNormalWhenBloodType allows it.
        if (GameState.GetGameType() == GameType.TYPE_Blood && GameState.GetDoorNormalWhenBloodType())
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, true);
        }
    }

    /// <summary>
    /// Does nothing unless a type 7 scene trigger is active. When one is, it turns
    /// TrapTriggerBuffTime off, stops the loop sound and camera effect, and clears the trap
    /// creature's buff if one was assigned. It then raises SceneTriggerClearBuff for this pass,
    /// which the Start handler routes to ClearOrgonTriggerBuff.
    /// </summary>
    private void ClearCurrentTrapBuff() 
    {
        //武器店购买世界水晶2级  提示出来炮塔
        if(SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(7, false))
        {
            //关闭加速
            EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime,false);
            SoundManager.instance.StopSoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, false);
            if(trapCreature != null)
            {
                EventSys.Instance.AddEventNow(EEventType.BuffDieClear, trapCreature, 1);
            }
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerClearBuff, door.m_data.pass);
        }
    }

    void Update()
    {
        // All four conditions must hold: door entered, timer running, delay exceeded and trap
        // creature assigned. ClearOrgonTriggerBuff nulls trapCreature and resets isEnter, which
        // stops a pending buff from firing.
        if (isEnter && isTriggerBuff && GameRoot.m_gameTime - firstEnterTime > PlayerEnterTime && trapCreature != null)
        {
            EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime, false);
            SoundManager.instance.PlaySoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);

            EventSys.Instance.AddEventNow(EEventType.TriggerTimeReachBuff, trapCreature);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, true);
            isTriggerBuff = false;
        }
    }
}
