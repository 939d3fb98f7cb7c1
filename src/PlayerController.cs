/*
 * Drives the locally controlled player character. Start subscribes to game events, and keyboard,
 * on-screen joystick and gamepad input are turned into movement states and skill presses. A
 * combo/attack state machine advances every frame. A skill press goes through HandleEvent and the
 * base handler into m_pressAttackKey. UpdateAttack resolves that key into m_currAttack and
 * m_currentSkill, and PlayAttack then applies animation, buffs, cooldowns and network sync. Shared
 * flags such as m_isTouching, m_isSkillMove and m_pressAttackKey coordinate these paths, so
 * movement changes go through CanMove. LateUpdate places guide arrows toward doors, monsters or
 * cutscene targets, and scene-load events push equipment, wing, formation and title buffs into the
 * buff system.
 */
using UnityEngine;
using System.Collections;
using zenrelin;
using System.Collections.Generic;
using Gamesir;
/// <summary>
/// Player-side controller that adds input handling, lock-target management, buff setup, cooldown
/// ticking and guide arrows on top of PlayerControllerBase.
/// </summary>
public class PlayerController : PlayerControllerBase
{
    /// <summary>
    /// Gates UpdateArrawForDoor. Each Fuben_SetArrowForDoorActive event flips the value rather than
    /// setting it, so two events restore the earlier state. Start forces it back to true after the
    /// handlers are registered.
    /// </summary>
    private bool m_arrowForDoorActive = true;

    //门动画
    private List<DoorUpdateStuct> m_doorList = new List<DoorUpdateStuct>();
    private bool m_firstRotation = true;


    #region old
    private Transform m_weaponNodeTrans;
    private const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";
    /// <summary>
    /// Door or cutscene guide arrow, created by initArrow("arrow1"). It is null in test builds, in
    /// world boss mode, or when the asset fails to load, so every user checks it for null first.
    /// </summary>
    private GameObject m_arrow;
    /// <summary>
    /// True while the door arrow is tracking a door. In BeautyGirl and Convoy modes,
    /// UpdateArrawForMonster hides the monster arrow while this is set, so only one arrow shows at
    /// a time.
    /// </summary>
    private bool m_arrowIsEnabled;
    private float timeTotal;
    /// <summary>
    /// Refreshed from GameRoot at the start of each arrow update. The pass and batch of its m_state
    /// pick which monsters and doors are considered.
    /// </summary>
    private GameState m_gameState;
    /// <summary>
    /// Monster guide arrow, created by initArrow("arrow2"). The same null rules as m_arrow apply.
    /// </summary>
    private GameObject m_monsterArrow;
    /// <summary>
    /// Set by the UI_Msg_IfStopCameraMove event. UpdateArrawForDoor does nothing at all while this
    /// is false.
    /// </summary>
    private bool m_isCameraStopMove;
    /// <summary>
    /// Set by the TestBuffState event. While true, UpdateInput ignores every key, including the
    /// debug keys.
    /// </summary>
    private bool m_isBuffTestState;
    private GameObject m_weapon;
    /// <summary>
    /// Public flag. It is raised while a team dungeon moves the player into the scene and cleared
    /// on TeamFubenGameBegin. All three joystick callbacks return at once while it is set.
    /// </summary>
    public bool m_isNoNeedInput;
    /// <summary>
    /// Mirrors the last HandlePause call. Keyboard and gamepad movement are refused while it is
    /// true.
    /// </summary>
    private bool m_isPauseGame;
    /// <summary>
    /// Records that the gamepad stick was deflected on the previous frame. Releasing the stick then
    /// stops movement once, instead of every frame the stick rests at zero.
    /// </summary>
    private bool m_isHandleInput;
    /// <summary>
    /// Becomes true once PlayerInSceneOver has fired. Outside cutscenes, Android gamepad input
    /// waits for it.
    /// </summary>
    private bool m_isPlayerInSceneOverForXJ;
    /// <summary>
    /// Read once at construction from the constants table. GetCurrentAttack copies it into
    /// m_assaultSkillCDTime when an auto-fight combo with positive condition values is picked.
    /// </summary>
    private float m_assaultCD = ConstantsData.GetValue(EnumConstants.AssultCD);

    /// <summary>
    /// The arrows and the camp type are set before base.Start runs. Handlers are attached only when
    /// fty exists, while the flag resets and the CharacterController radius change at the end
    /// always run.
    /// </summary>
    protected void Start()
    {
        m_arrow = initArrow("arrow1");
        m_monsterArrow = initArrow("arrow2");
        if (!m_isPVP)
        {
            m_mineCampType = FightLogic.EnumCampType.ECT_Player;
        }
        base.Start();
        InitEasyJoystickFunction();
        if (fty != null)
        {
            //技能按钮触发事件
            fty.AddHander(EEventType.UI_Msg_Attack, (EEventType evenId, object p1, object p2) =>
            {
				// p2 carries the input type. Null becomes 0; anything else must be a boxed int, or
				// the unboxing cast throws.
				this.HandleEvent((SkillMessageType)p1, p2 == null ? 0 : (int)p2);
            });

            fty.AddHander(EEventType.UI_Msg_IfStopCameraMove, (EEventType evenId, object p1, object p2) =>
            {
                SetCameraState((bool)p1);
            });
            //开启必杀技镜头
            fty.AddHander(EEventType.UI_Msg_PeerlessBegin, (EEventType eventId, object p1, object p2) =>
            {
                HandlePeerless();
            });

            //开始QTE特殊技能
            fty.AddHander(EEventType.QTESkillStart, (EEventType eventId, object p1, object p2) =>
            {
                HandleQTESkill();
            });

            fty.AddHander(EEventType.ChargeSkillDamage, (EEventType eventId, object p1, object p2) =>
            {
                // p1 must be a boxed float and p2 a boxed long. Other payloads throw
                // InvalidCastException inside the handler.
                HandleChargeSkillDamage((float)p1, (long)p2);
            });

            fty.AddHander(EEventType.CutSceneCretureAnim, (EEventType eventId, object p1, object p2) =>
            {
                HandleCutSceneAnim((string)p1, (List<string>)p2);
            });

            fty.AddHander(EEventType.ChangeSkillTarget, (EEventType eventId, object p1, object p2) =>
            {
                HandleChangeSkillTarget();
            });


            fty.AddHander(EEventType.Country_Lock_Target, (EEventType eventId, object p1, object p2) =>
            {
                // CheckCanSetTarget stops an automatic lock from replacing a manual or an existing
                // automatic one. The payload type then picks the overload: player data, or a
                // real-time object, which may be null after the as-cast and is then ignored.
                if (CheckCanSetTarget((PVPSkillLockType)p2) == true)
                {
                    if (p1 is CRTPVPPlayerData)
                        LockTarget(p1 as CRTPVPPlayerData, (PVPSkillLockType)p2);
                    else
                        LockTarget(p1 as RTObject, (PVPSkillLockType)p2);
                }
            });

            fty.AddHander(EEventType.Country_Die_removeLock, (EEventType eventId, object p1, object p2) =>
            {
                // The lock is cleared only when the dying object is the current target, matched by
                // m_rtObjectData.m_ID. A death of any other object leaves the lock alone.
                if (TargetCreature != null && TargetCreature is RTObject && (p1 as RTObject) != null &&
                    (p1 as RTObject).m_rtObjectData.m_ID == (TargetCreature as RTObject).m_rtObjectData.m_ID)
                {
                    ClearLockTarget();
                }
            });

            fty.AddHander(EEventType.Country_remove_lock, (EEventType eventId, object p1, object p2) =>
            {
                CRTPVPPlayerData locTargetData = p1 as CRTPVPPlayerData;

                if (null != locTargetData)
                {
                    // Reacts only when the released lock belongs to another player (a RID that is
                    // not the local account's) or to a king statue. Data for the local player
                    // itself is ignored.
                    if ((locTargetData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player && locTargetData.m_rid != CAccMgr.Instance.RID)
                        || locTargetData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue)
                    {
                        ClearLockTarget();
                    }
                }
            });


            //世界BOSS，角色死亡自然倒地后，技能刷新时间初始化
            //会还有，重新刷新技能
            fty.AddHander(EEventType.WorldBossHeroDieAnimEnd, (EEventType eventID, object p1, object p2) =>
            {
                // World boss death, guild-war death and guild-war respawn all reset cooldowns the
                // same way. The skill CD dictionary is emptied, the assault CD is zeroed and the
                // start stamps are cleared, so IsInCDTime stops reporting recent casts.
                m_coolDownSkillDic.Clear();//重置技能的冷伤时间 这里没有给予值
                m_assaultSkillCDTime = 0.0f; //突速击技能的CD时间
                ClearSkillStartTime();
            });

            //公会战，角色死亡自然倒地后，技能刷新时间初始化
            //公会战这是是属于现场战斗
            fty.AddHander(EEventType.GuildWar_AttackCityPlayerDieAnimalEnd, (EEventType eventID, object p1, object p2) =>
            {
                m_coolDownSkillDic.Clear();
                m_assaultSkillCDTime = 0.0f;
                ClearSkillStartTime();
            });

            //公会战，角色再次自动复活后，技能刷新时间初始化
            //会自动复活则，刷新技能
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_PlayerInFightScene, (EEventType eventId, object p1, object p2) =>
            {
                m_coolDownSkillDic.Clear();
                m_assaultSkillCDTime = 0.0f;
                ClearSkillStartTime();
            });

            fty.AddHander(EEventType.TeamFubenGoToScene, (EEventType eventId, object p1, object p2) =>
            {
                HandleTeamFuBenGoToScene((Vector3)p1, (Vector3)p2);
            });

            fty.AddHander(EEventType.TeamFubenGameBegin, (EEventType eventId, object p1, object p2) =>
            {
                HandleTeamFuBenStart();
            });

            fty.AddHander(EEventType.SceneTriggerHideFightUI, (EEventType eventId, object p1, object p2) =>
            {
                HandleOrgonTrigger((bool)p1);
            });

            //公会战复活技能清CD时间
            fty.AddHander(EEventType.GuildWar_EnterGame, (EEventType eventId, object p1, object p2) =>
            {
                ResetConsumeSkill();
            });

            //! 增加关卡的装备buffer
            EventSys.Instance.AddHander(EEventType.PlayerPVPInSceneOver, (EEventType eventId, object p1, object p2) =>
            {
                InifPVPEquipBuff();
            });

            EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (EEventType eventId, object p1, object p2) =>
            {
                // Team dungeons skip the equipment buff setup here. Sound 101 is played with the
                // account's sex value, and the flag that unlocks Android gamepad input is raised.
                if (GameState.m_currentGameType != GameType.TYPE_TeamFuBen)
                {
                    InitPlayerEquipBuff();
                }
                SoundManager.instance.PlayPlayerSound(101, CAccMgr.Instance.Sex);
                m_isPlayerInSceneOverForXJ = true;
                if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    // In the country border map, the safe area and the chat limit message are set
                    // up only when the local RID is already present in the real-time player data.
                    if (RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID) == null)
                        return;

                    RealTimePVPSys.Instance.m_data.SetHasSafeArea(true);

                    CChatSys.Instance.AddCountryPkLimitMsg(CAccMgr.Instance.Level);
                }
            });

            EventSys.Instance.AddHander(EEventType.TestBuffState, (EEventType eventId, object p1, object p2) =>
            {
                m_isBuffTestState = (bool)p1;
            });

            
			//继承技能和开始BUff
			EventSys.Instance.AddHander(EEventType.BuffPlayerInit, (EEventType eventId, object p1, object p2) =>
			{
				// p2 (bool) asks for the default skills to be rebuilt from the main weapon set and
				// for trigger buffs to fire outside cutscenes. p1 (int) is passed on as the
				// InitPlayerEquipBuff type: 0 for normal init, 1 for guild-war init.
				if ((bool)p2) {
					//初始化技能，这是换装备，所以不需要重设技能吧
					m_creature.InitPlayerDefaultSkill (m_creature, EquipSys.Instance.GetMainWeaponSet ());
                    if (!CutSceneSys.Instance.CheckIsInCutScene())
					    m_creature.HandleTriggerBuff ();
				}
                if (!CutSceneSys.Instance.CheckIsInCutScene())
                    InitPlayerEquipBuff((int)p1);
			});

			fty.AddHander (EEventType.SkillAdvUp, OnSkillAdvUp);

            // Consume skills are initialised only on this fty-present path, after all
            // skill-related handlers are attached.
            InitConsumeSkill();

            EventSys.Instance.AddHander(EEventType.StopPlayerNavmeshWork, (EEventType eventId, object p1, object p2) =>
            {
                StopNavigate();
            });

            //! 检查已经被设置的战场目标，如果不在视野里了，取消设置
            EventSys.Instance.AddHander(EEventType.RTBattle_PeopleLeave, (EEventType eventId, object p1, object p2) =>
            {
                HandlePlayerLevel(p1 as CRTPVPPlayerData);
            });

            //箭头的更替
            EventSys.Instance.AddHander(EEventType.Fuben_SetArrowForDoorActive, (EEventType eventId, object p1, object p2) =>
            {
                // Toggles instead of assigning, so the event payload is ignored.
                m_arrowForDoorActive = !m_arrowForDoorActive;
            });
        }


        // These resets run whether or not fty existed, so a controller without an event factory
        // still starts with clean flags.
        m_isHandleInput = false;
        m_isPlayerInSceneOverForXJ = false;
        m_arrowForDoorActive = true;

        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // Outside the country border map, the player's CharacterController radius is forced to
            // 0.5.
            CharacterController controller = m_creature.transform.GetComponent<CharacterController>();
            if (controller != null)
            {
                controller.radius = 0.5f;
            }
        }
    }

	private void OnSkillAdvUp(EEventType eventType, object p1, object p2)
	{
		//技能组合 缓存组合的全局变量
		CComboMgr.m_hasInit = false;
		// The init flag is cleared before RefreshData(null), so the combo manager rebuilds its
		// cached combos instead of keeping those from before the upgrade.
		CComboMgr.RefreshData (null);


		//technique advance up
		InitConsumeSkill ();

	}


    /// <summary>
    /// The base clear runs first. The current target is then turned into player data and broadcast
    /// as Country_remove_lock before TargetCreature is nulled, because the lookup needs the old
    /// target. Finally the pet is told to drop its target.
    /// </summary>
    public override void ClearLockTarget()
    {
        base.ClearLockTarget();

        if (TargetCreature != null)
        {
            CRTPVPPlayerData lastLockTargetData = KingStatueSys.Instance.GetPlayDataFromCreature(TargetCreature);
            EventSys.Instance.AddEvent(EEventType.Country_remove_lock, lastLockTargetData);
        }
        this.CountrySkillLockType = PVPSkillLockType.None;
        this.TargetCreature = null;
        CountrySKillTarget = PVPSkillTarget.None;

        PetSys.Instance.NotifyPetSetTarget(m_creature.m_rid, null, true);
    }


    //增加pvp装备buff
    private void InifPVPEquipBuff()
    {
        // Only PVP fights get buffs here. When m_PVPTeamID is the self team, suit, equipment,
        // wing, formation and title buffs are built from the detail data returned by
        // PVPSys.GetEnemyInfo. Any other team falls back to InitPlayerEquipBuff.
        if (!m_isPVP)
            return;


        if (m_PVPTeamID == (int)PVPTeam.self)
        {
            PVPSys.EnemyInfo locEnemyInfo = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
            ResEquipSuitBuff locPlayerSuitBuff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(locEnemyInfo.data);

            if (locPlayerSuitBuff.ID != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(locPlayerSuitBuff.addbuff, m_creature, BuffCauseType.None);
            }

            // Equipment positions 1 to 10 inclusive are cast to EquipPos. Each slot adds its table
            // buff only when the equipment, its table data and the buff list all exist.
            for (int locPos = 1; locPos <= 10; locPos++)
            {
                EquipData locEquipData = EquipSys.GetEquipFromDetailInfo((EquipPos)locPos, locEnemyInfo.data, true, true);

                if (locEquipData != null && locEquipData.m_tableData != null && locEquipData.m_tableData.buff != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(locEquipData.m_tableData.buff, m_creature);
                }
            }

            //增加锋芒buffer
            List<int> locWingsBuff = GameRoot.GetGameSystem<PVPSys>().GetWingAndClothesAddBuffID();
            if (locWingsBuff != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(locWingsBuff, m_creature);
            }

            //创建玩家阵型buffer
            List<int> locPhalanxBufferlist = new List<int>();
            PhalanxSys.Instance.GetBuffs(locEnemyInfo.data, ref locPhalanxBufferlist);
            if (locPhalanxBufferlist != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(locPhalanxBufferlist, m_creature);
            }

            // BuffInit runs after the suit, equipment, wing and formation buffs have been added,
            // but before the title buffs.
            CBuffSys.Instance.BuffInit(m_creature, m_PVPTeamID);

            //creat playerTitle buffer
            List<int> lotTitleBuffList = CPlayerTitleSys.GetTitleBufListOther(locEnemyInfo.data);
            CBuffSys.Instance.AddBuffToBuffSys(lotTitleBuffList, m_creature);
        }
        else
        {
            InitPlayerEquipBuff();
        }

        if(m_creature != null)
        {
            // The resurrect buff is set up last, after every other buff source, in both the
            // self-team and fallback paths.
            m_creature.InitResurrectBuff();
        }
    }

    private void LockTarget(CRTPVPPlayerData playerData, PVPSkillLockType lockType = PVPSkillLockType.None)
    {
        // Friend and LevelLimit lock types never assign a target or report to the server. The lock
        // type and the Player target category are still recorded below in every case, even for
        // null data.
        if (playerData != null && playerData.m_rtPlayer != null && lockType != PVPSkillLockType.Friend && lockType != PVPSkillLockType.LevelLimit)
        {
            //可以锁定
            TargetCreature = playerData.m_rtPlayer;

            if (m_fightState == FightState.Normal)
            {
                // The pet is told to attack the new target only while the fight state is Normal.
                // In other states only the lock itself changes.
                PetSys.Instance.NotifyPetSetTarget(m_creature.m_rid, TargetCreature, true);
            }

            // The server is told which RID is locked, so real-time PVP peers know the lock.
            RealTimePVPSys.Instance.ReportSetLockTarget(playerData.m_rid);
        }

        this.CountrySkillLockType = lockType;
        this.CountrySKillTarget = PVPSkillTarget.Player;
    }

    private void LockTarget(RTObject monster, PVPSkillLockType lockType = PVPSkillLockType.None)
    {
        if (monster == null)
            return;


        // Only country-war creatures, monsters, business cars and area bosses can be locked. Any
        // other object type leaves the current lock, type and category unchanged.
        if (monster.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature || monster.m_rtType == RTObjectMainMgr.RTObjectType.Monster
            || monster.m_rtType == RTObjectMainMgr.RTObjectType.BusinessCar || monster.m_rtType == RTObjectMainMgr.RTObjectType.RTAreaBoss)
        {
            TargetCreature = monster;
            CountrySkillLockType = lockType;
            CountrySKillTarget = PVPSkillTarget.Monster;

            if (m_fightState == FightState.Normal)
            {
                PetSys.Instance.NotifyPetSetTarget(m_creature.m_rid, monster, true);
            }
        }
    }

    private void InitPlayerEquipBuff(int type = 0)
    {
        // Builds the local player's buffs. Sources are the equipment suit, the advanced attributes
        // and table buff of each item, wings and clothes, formation and equipped title. Each is
        // tagged with its BuffCauseType, and the resurrect buff is set up last.
        ResEquipSuitBuff locPlayerSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        // The suit buff is applied only when a suit entry exists with a non-null ID of non-zero
        // quality.
        if (locPlayerSuitBuff != null && locPlayerSuitBuff.ID != null && locPlayerSuitBuff.ID.quality != 0)
        {
            CBuffSys.Instance.AddBuffToBuffSys(locPlayerSuitBuff.addbuff, m_creature, BuffCauseType.Suit);
        }

        EquipSys.Instance.ForeachEquip((EquipData ed) =>
        {
            if (ed.m_attrAdv != null && ed.m_attrAdv.Count > 0)
            {
                for (int i = 0; i < ed.m_attrAdv.Count; i++)
                {
                    // Each advanced attribute id is looked up in ResEquipInfoList. Only entries
                    // with a positive buffid add a buff, so an attribute of 0 or a missing entry
                    // adds nothing.
                    ResEquipInfo resEquipInfo = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry
                        <zenrelin.ResEquipInfoList>(ed.m_attrAdv[i].attradv_id);
                    if (resEquipInfo != null && resEquipInfo.buffid > 0)
                    {
                        CBuffSys.Instance.AddBuffToBuffSys(resEquipInfo.buffid, m_creature, BuffCauseType.Equip);
                    }
                }
            }

            // An item's table buff is added only when its m_equipID.case_id is 0.
            if (ed != null && ed.m_equipID.case_id == 0 && ed.m_tableData != null && ed.m_tableData.buff != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(ed.m_tableData.buff, m_creature, BuffCauseType.Equip);
            }
        });

        //增加锋芒buffer
        List<int> locWingsBuff = CClothesSys.Instance.GetWingAndClothesAddBuffID();
        if (locWingsBuff != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(locWingsBuff, m_creature, BuffCauseType.Avatar_Wing);
        }

        List<int> locPhalanxBufferlist = new List<int>();
        PhalanxSys.Instance.GetBuffs(ref locPhalanxBufferlist);
        if (locPhalanxBufferlist != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(locPhalanxBufferlist, m_creature, BuffCauseType.Phalanx);
        }

        // Type 0 runs the normal BuffInit with the PVP team id, and type 1 runs the guild-war
        // init. Any other value skips both, but title and resurrect buffs are still applied.
        if (type == 0)
        {
            CBuffSys.Instance.BuffInit(m_creature, m_PVPTeamID);
        }
        else if (type == 1)
        {
            CBuffSys.Instance.BuffGuildWarInit(m_creature);
        }

        List<int> locTitleBuffList = CPlayerTitleSys.Instance.GetCurEquipTitleBufList();
        CBuffSys.Instance.AddBuffToBuffSys(locTitleBuffList, m_creature);

        if (m_creature != null)
        {
            m_creature.InitResurrectBuff();
        }
    }

    protected void MoveToPos(Vector3 startPos, Vector3 endPos)
    {
        // Teleports to startPos first. The Y components are then flattened, so the facing turns
        // only around the vertical axis.
        m_currentTrans.position = startPos;

        startPos.y = 0;
        endPos.y = 0;
        // The zero-length check keeps LookRotation from getting a zero vector when start and end
        // coincide horizontally. For example, start (0,5,0) and end (3,0,4) give the direction
        // (3,0,4).
        if ((endPos - startPos).sqrMagnitude > Vector3.kEpsilon)
            m_creature.m_quaternion = Quaternion.LookRotation(endPos - startPos);
        SetQuaterniton(startPos, endPos);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        // Walking uses the fixed speed 6.525 here, with no move-speed multiplier applied.
        m_creature.m_speed = 6.525f;
    }

    private void HandleTeamFuBenGoToScene(Vector3 startPos, Vector3 endPos)
    {
        // Drops to idle only when movement is allowed and no skill is moving the player. Touch
        // input is then cleared and locked out until HandleTeamFuBenStart clears m_isNoNeedInput.
        if (CanMove() && !m_isSkillMove)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
        m_isTouching = false;
        m_isNoNeedInput = true;
        MoveToPos(startPos, endPos);
    }

    private void HandleTeamFuBenStart()
    {
        m_isNoNeedInput = false;
    }

    private void HandleScenePlotOver(Creature creture)
    {
        HandleMeshDisappear(true, 2);
    }	

	
    /// <summary>
    /// 门的精灵，0.5秒后设置为透明
    /// </summary>
    private void UpdateDoorAnimation()
    {
        // Walks the queued doors. Null entries, finished entries and entries with a destroyed door
        // are skipped.
        List<DoorUpdateStuct> removeList = new List<DoorUpdateStuct>();

        for (int i = 0; i < m_doorList.Count; i++)
        {
            DoorUpdateStuct doorUpdateStruct = m_doorList[i];
            if (doorUpdateStruct == null)
                continue;

            if (!doorUpdateStruct.m_needUpdate || doorUpdateStruct.door == null)
                continue;

            // Each call advances the timer by Time.fixedDeltaTime. With 0.02 per call, for
            // example, the timer passes 0.5 on the 26th call (0.52).
            doorUpdateStruct.time += Time.fixedDeltaTime;
            if (doorUpdateStruct.time > 0.5f)
            {
                // A door still not passed after half a second gets its Fx_Fence_close child
                // hidden. m_needUpdate is cleared either way, so the entry is handled only once.
                if (!doorUpdateStruct.door.GetIsPassed())
                {
                    Transform closeFence = doorUpdateStruct.door.transform.Find("Fx_Fence_close");
                    if (closeFence != null)
                    {
                        closeFence.gameObject.SetActive(false);
                    }
                }

                removeList.Add(doorUpdateStruct);
                doorUpdateStruct.m_needUpdate = false;
            }
        }
    }

    /// <summary>
    /// Time since the last joystick direction sync. On_JoystickMove sends a new direction only once
    /// this exceeds SYNC_RATE and then resets it to 0, which limits syncs to about five per second.
    /// </summary>
    private float m_syncTimeInterval = 0;
    private const float SYNC_RATE = 0.2f;
    protected void Update()
    {
        // Growth stops just past SYNC_RATE, because only the "greater than" test matters.
        if (m_syncTimeInterval <= SYNC_RATE)
        {
            m_syncTimeInterval += Time.deltaTime;
        }

        if (!CutSceneSys.Instance.CheckIsInCutScene())
        {
            // Door animation keeps running even when CanBehaviour later returns false. Only
            // cutscenes stop it.
            UpdateDoorAnimation();
        }

        if (!CanBehaviour())
            return;

        // Attack progression and cooldown ticking are left out entirely in test builds.
        if (!Constants.WITH_TEST)
        {
            UpdateAttack();
            UpdateCD();
        }

        base.Update();

        // Keyboard control runs only inside the Windows or macOS editor, and only once a level
        // state exists.
        if ((Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_None)
        {
            UpdateInput();
            UpdateInputMove();
        }

        if (Application.platform == RuntimePlatform.Android && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            if (InputControllerSys.Instance != null && InputControllerSys.Instance.CheckCanUseSkill())
            {
                // Gamepad input runs when the scene-over flag is set outside a cutscene, or during
                // a cutscene whose level state is not Level_None.
                if ((m_isPlayerInSceneOverForXJ && !CutSceneSys.Instance.CheckIsInCutScene()) || (CutSceneSys.Instance.CheckIsInCutScene() && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_None))
                {
                    HandleInputController();
                }
            }
        }


        // After input, the steps run in a fixed order: QTE snap, weapon change, skill facing,
        // consume skills. Each reads the state the input handlers just set.
        HandleQTEMove();

        UpdateChangeWeaponState();

        UpdateSkillControlDir();

        UpdateConsumeSkill();

        // A player still walking when the level completes is forced to idle.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete &&
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
        //锁定状态
        UpdateLockTargetStatus();
    }

    void OnDestroy()
    {
        // The joystick callbacks are assigned through the EasyJoystick type itself, so they are
        // cleared here before the base cleanup. Otherwise they would keep calling into a destroyed
        // controller.
        RemoveEasyJoyStickFunction();
        base.OnDestroy();
    }

    private void UpdateInput()
    {
        // At most one key is acted on per frame, because each branch returns. X/J normal attack,
        // 1/K, 2/L and 3 skills, 6/H peerless, 9 interrupt only, Space dodge and 4 weapon change
        // come first, then the debug keys.
        if (m_isBuffTestState)
            return;

        //键盘技能操作
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.J))
        {
            StopNavigate();
            // Unlike the skill keys, the normal attack does not send InterruptAutoAttack first.
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.K))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill01, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.L))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill02, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill03, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.H))
        {
            // The peerless key is ignored while a camera move is playing, so a second peerless
            // cannot start mid-animation.
            if (MoveCameraEvent.IsMovingCamera)
                return;

            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            fty.AddEventNow(EEventType.UI_Msg_PeerlessBegin, null, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Dodge, null);
            return;
        }

        //武器切换
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            StopNavigate();
            fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            // ChangeWeaponStart is raised before the ChangeWeapon1 attack message, so listeners
            // see the change start before the skill is requested.
            fty.AddEventNow(EEventType.ChangeWeaponStart, null, null);
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon1, null);
            return;
        }

        //------------------------------------------
        //测试用键盘操作
        if (Input.GetKeyDown(KeyCode.P))
        {
            ShowBuffLog();
            return;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            TestChangeAtt(true);
            return;
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            TestChangeAtt(false);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            // Z and PageUp change the global FPS target in steps of 5 and reapply it with SetFPS.
            GameRoot.ms_gameFPS -= 5;
            GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
            return;
        }

        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            GameRoot.ms_gameFPS += 5;
            GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
            return;

        }

        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            CountryYaBiaoSys.Instance.AddTestCar();
            return;
        }
    }

    private void SetCameraState(bool p1)
    {
        m_isCameraStopMove = p1;
    }

    protected override void HandlePause(bool isPause)
    {
        if (isPause)
        {
            // Pausing freezes the animator and zeroes the creature's speed. Resuming sets animator
            // speed 1 and the fixed walking speed 6.525, not the speed in use before the pause.
            m_animMgr.m_animator.speed = 0.0f;
            m_creature.m_speed = 0;
        }
        else
        {
            m_animMgr.m_animator.speed = 1.0f;
            m_creature.m_speed = 6.525f;
        }
        m_isPauseGame = isPause;
    }

    /// <summary>
    /// 攻击动作前的状态判断，正式开始动作
    /// </summary>
    protected void UpdateAttack()
    {
        // During a cutscene animation, or any strop state, the whole combo state is dropped. The
        // cutscene case also forces idle, while strop keeps its own creature state.
        if (CutSceneSys.Instance.CheckIsInCutScene() && m_isCutSceneAnimState)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return;
        }
        else if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_Start ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            return;
        }

        //if current is hard time
        bool locIsHard = true;

        // With no current attack nothing is hard. With an attack but no skill, locIsHard stays
        // true and new presses wait.
        if (m_currAttack == null)
        {
            locIsHard = false;
        }
        else if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            // Hard time is the animation window from m_hardTime.x to m_hardTime.y, during which a
            // new press cannot cancel the current move.
            locIsHard = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y);
        }

        if (m_pressAttackKey != "" && !locIsHard)
        {
            // A fresh chain starts when nothing is playing, when the chain has no next step, or
            // when the pressed key differs from the current trigger. Pressing "1" again on a "1"
            // combo that has a next step advances with GotoNextAttack.
            if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
            {
                GotoFirstAttack();
            }
            else
            {
                GotoNextAttack();
            }
        }
        else
        {
            CheckResetAttack();
        }
    }

    private void HandleSKillControlDir()
    {
        // Direction control is always off in the country border map. Elsewhere it follows the
        // current skill's m_isControlDir flag.
        if(RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            m_isControlDirection = false;
            return;
        }

        //技能朝向控制（思玲，梦莲）
        if (m_currentSkill != null && m_currentSkill.m_isControlDir != 0)
        {
            m_isControlDirection = true;
        }
        else
        {
            m_isControlDirection = false;
        }
    }

    #region 技能相关
    /// <summary>
    /// Buff ids added by the last played skill. RemoveCurrentSkillBuff strips them when another
    /// skill starts.
    /// </summary>
    private List<int> m_currentSkillBuffList = new List<int>();
    /// <summary>
    /// The combo that added m_currentSkillBuffList. If the new attack is that combo's next step,
    /// its buffs are kept.
    /// </summary>
    private CCombo m_currentBuffCombo;

    //角色技能位移
    private void HandleSKillMove()
    {
        // A skill with non-zero move speed marks the player as skill-moving. Its speed is applied
        // here only in the country border map with auto fight on; other paths set the speed during
        // input handling.
        if (m_currentSkill != null && m_currentSkill.m_moveSpeed != 0)
        {
            m_isSkillMove = true;
            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder() && TargetSelectSys.EnableAutoFightInCountryBorder)
                m_creature.m_speed = m_currentSkill.m_moveSpeed;
        }

        // The flag is cleared once the current skill has zero move speed. PlayAttack checks
        // m_currentSkill for null before this runs.
        if (m_isSkillMove && m_currentSkill.m_moveSpeed == 0)
        {
            m_isSkillMove = false;
        }
    }

    /// <summary>
    /// 技能执行过程中强制朝向
    /// </summary>
    private void UpdateSkillControlDir()
    {
        // Only while the skill allows direction control and a stick is held is the
        // joystick-derived rotation copied onto the transform every frame. The resulting Euler
        // angles are also sent to the real-time server.
        if (m_isControlDirection && m_isTouching)
        {
            m_currentTrans.rotation = m_creature.m_quaternion;

            RealTimePVPSys.Instance.m_move.ReqDobleKnifeRotation(m_currentTrans.eulerAngles);
        }
    }

    /// <summary>
    /// 切换技能攻击方向
    /// </summary>
    private void HandleChangeSkillTarget()
    {
        //是否使用了遥感
        if (m_isTouching)
            return;

        // Joystick aim takes precedence, so this returns while touching. In PVP a player-type
        // creature aims at monster focus and any other type at player focus; outside PVP, monster
        // focus is always used.
        CAutoFocusTarget locFocus = null;
        //player player , player monster
        if (m_isPVP)
        {
            if (m_creature.type == PointType.PT_Player)
            {
                locFocus = CAutoFocusTarget.m_monsterTarget;
            }
            else
            {
                locFocus = CAutoFocusTarget.m_playerTarget;
            }
        }
        else
        {
            locFocus = CAutoFocusTarget.m_monsterTarget;
        }

        if (m_currentSkill != null)
        {
            // A charge skill with auto fight on and a target faces that target directly. Otherwise
            // the rotation comes from the skill's attack distance, with pitch removed by zeroing
            // the X Euler angle.
            if (m_currentSkill.m_chargeSkillType && TargetSelectSys.EnableAutoFightInCountryBorder && TargetCreature != null)
                m_currentTrans.rotation = locFocus.GetAttackRotation(m_currentTrans, TargetCreature.transform);
            else
            {
                //单体且需要选择怪物加强的技能
                m_currentTrans.rotation = locFocus.GetNumAccurateRotation(m_currentTrans, m_currentSkill.m_atkDistance, null);
                m_currentTrans.localEulerAngles = new Vector3(0.0f, m_currentTrans.localEulerAngles.y, m_currentTrans.localEulerAngles.z);
            }
        }
    }

    //删除buffer
    private void RemoveCurrentSkillBuff()
    {
        // The buffs stay when the attack about to play is the next step of the combo that added
        // them.
        if (m_currentBuffCombo != null && m_currAttack != null
            && m_currentBuffCombo.m_nextAttack == m_currAttack)
        {
            return;
        }

        // locBuffList is the same list as m_creature.m_initBuffList. The inner loop therefore
        // walks backwards, so Remove does not shift entries it has not checked yet. Buffs whose
        // triggered condition still holds are kept.
        List<BuffData> locBuffList = m_creature.m_initBuffList;
        for (int i = 0; i < m_currentSkillBuffList.Count; ++i)
        {
            for (int j = locBuffList.Count - 1; j >= 0; --j)
            {
                if (locBuffList[j].m_buff.m_id == m_currentSkillBuffList[i])
                {
                    if (!CBuffSys.Instance.IsInCondition(locBuffList[j].m_buff.mConditions, (int)CBuffSys.ENUM_BUFF_CONDITION_TYPE.ENUM_BUFF_TRIGGERED, m_creature))
                        m_creature.m_initBuffList.Remove(locBuffList[j]);
                }
            }
        }
    }
    #endregion

    #region 动作播放 包括角色移动和攻击状态

    /// <summary>
    /// 按键按下状态
    /// </summary>
    protected override void PlayAttack()
    {
        // Nothing plays in the victory state or without both a resolved skill and an attack.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory)
            return;

        if (m_currentSkill == null || m_currAttack == null)
            return;

        //添加冷伤过程中的技能限制和提示
        if (m_currAttack.m_isRoot && IsInCDTime(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime))
        {
            m_isInCdError = true;
            WindowRoot.ShowErrorWindow(61025);
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                m_isInCdError = false;
            }, 20f);
        }

        if (CutSceneSys.Instance.CheckIsInCutScene() == false)
        {
            //跨服连接监测
            if (RealTimePVPSys.Instance.CheckIsCountryBorder() && !CNetSys.Instance.IsPVPConnected() && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window, ""))
            {
                CNetSys.Instance.ShowPVPErrorWindow(true);
                return;
            }
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

        //跳劈判定新手引导
        HandleSkillIngore();

        // The old skill's buffs are removed before the new skill's list and combo are recorded, so
        // the comparison in RemoveCurrentSkillBuff still sees the previous combo.
        RemoveCurrentSkillBuff();

        m_currentSkillBuffList = m_currentSkill.m_buffID;
        m_currentBuffCombo = m_currAttack;

        HandleSKillMove();

        HandleAutoFocusTarget();

        HandleSKillControlDir();

        if (m_currentSkill.m_chargeSkillType)
        {
            m_isSkillInterrupt = false;
        }

        // In real-time PVP the attack position is reported. The flag tells whether the combo
        // continues after this step.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            RealTimePVPSys.Instance.ReqPlayAttackPosition((m_currAttack.m_nextAttack != null));
        }

        // Playback speed is the skill's speed times the attack-speed multiplier. For example, 1.2
        // × 1.5 plays at 1.8.
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed * m_creature.m_creatureData.m_attackSpeedAdd);

        //技能时间
        if (m_currAttack != null && m_currAttack.m_isRoot)
        {
            // Only chain starts stamp the start time that IsInCDTime compares against.
            AddSkillStartTime(m_currAttack.m_triggerKey);
        }

        // Skill keys 1–3, charge, "8", release, "4" and dodge take the special-skill path. Key "9"
        // resurrects, "12" starts country preparation, and any other key just clears the pressed
        // key.
        if (m_pressAttackKey == ((int)SkillMessageType.Skill01).ToString() || m_pressAttackKey == ((int)SkillMessageType.Skill02).ToString()
           || m_pressAttackKey == ((int)SkillMessageType.Skill03).ToString() || m_pressAttackKey == ((int)SkillMessageType.Charge).ToString()
           || m_pressAttackKey == "8" || m_pressAttackKey == ((int)SkillMessageType.ReleaseSkillBtn).ToString()
            || m_pressAttackKey == "4" || m_pressAttackKey == ((int)SkillMessageType.Dodge).ToString())
        {
            HandleSpecialSkill();//特殊技能抵扣怒气,计算消耗性技能的播放

            //第二技能阶段，出发蓄力技能
            if (m_currAttack.m_skill.m_chargeSkillType == true)
            {
                //Max ChargeTime
                m_chargeSkillBuffId.AddRange(m_currAttack.m_skill.m_buffID);
                // With auto fight on in the country border map, a pending automatic release is
                // switched back to manual charging.
                if (m_isChargeSkillRelease == true && TargetSelectSys.EnableAutoFightInCountryBorder)
                {
                    //按下时候是手动(连贯技能没有)，那么以后的操作都会是手动滴，当然对自动发起释放蓄力中的蓄力技能作处理
                    m_isChargeSkillRelease = false;
                }

                // The charge UI starts only for manual charging with a charge time above
                // float.Epsilon.
                if (m_isChargeSkillRelease == false && m_currAttack.m_skill.m_chargetSkillTime > float.Epsilon)
                {
                    isChargetSkill = true;
                    fty.AddEventNow(EEventType.ChargeSkillStart, m_currAttack.m_skill.m_chargetSkillTime, m_creature);
                }

                //save CD information
                m_chargekey = m_currAttack.m_triggerKey;

                //if 松手释放就冷时
                //注意：addcd 必须保证执行逻辑满足需求
                if (m_isChargeSkillRelease)
                {
                    // For an automatic release, the cooldown is added now. It uses the CD and
                    // total time stored by the charge branch of an earlier PlayAttack.
                    AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                }
            }


            // The pressed key is cleared at the end of a chain, or when the combo asks for it with
            // m_iscleanKey 1.
            if (m_currAttack.m_nextAttack == null || m_currAttack.m_iscleanKey == 1)
            {
                m_pressAttackKey = "";
            }

            // Skills with a duration and a consume type other than 1 record repeat info and their
            // own cooldown, then return early. They skip AddAttackInfoList and the general
            // cooldown block below.
            if (m_currAttack.m_skill.m_duration != 0 && m_currAttack.m_skill.m_consumeType != 1)
            {
                //repeat info = total time, receive time
                if (m_isChargeSkillRelease)
                {
                    // An automatic release passes the stored charge percentage. A manual one
                    // passes 0.
                    AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, m_chargeskillPrecent,
                                        m_creature.m_creatureData.m_attackSpeedAdd);
                }
                else
                {
                    AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, 0.0f,
                                        m_creature.m_creatureData.m_attackSpeedAdd);
                }
                if (m_currentSkill.m_coolDownTime > 0)
                {
                    AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, m_currAttack.m_totalTime);
                }
                return;
            }

            //check consume skill charge
            if (m_currAttack.m_skill.m_consumeType == (int)ConsumeSKillConditionType.Consume_ChargeTouch)
            {
                HandleConsumeSKill(m_currAttack.m_triggerKey, GetCurMainWeaponSet());
            }
        }
        else if (m_pressAttackKey == "9")
        {
            // Key "9" enters the resurrect state. It also re-checks weapon mesh renderers and
            // resets consume-skill cooldowns.
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Resurrect;
            m_pressAttackKey = "";

            CheckWeaponMeshRendener();

            ResetConsumeSkill();//重生技能冷时
        }
        //5秒准备（点击触发）
        else if (m_pressAttackKey == "12")
        {
            m_pressAttackKey = "";
            // Key "12" starts the country prepare action of type m_prepareType.
            m_creature.StartCountryPrepare(m_prepareType);
        }
        else
        {
            m_pressAttackKey = "";
        }

        // Every path that does not return early records the attack with the charge percentage and
        // the attack-speed multiplier.
        AddAttackInfoList(m_chargeskillPrecent, m_creature.m_creatureData.m_attackSpeedAdd);

		// Only skills with a positive cooldown whose consume type is not 1 get a cooldown here.
		if (m_currentSkill.m_coolDownTime > ConstantNumValue.Float0.m_value) {
			if (m_currAttack.m_skill.m_consumeType != ConstantNumValue.Int1.m_value) {
				if (m_currentSkill.m_chargeSkillType) {
					// Charge skills get a cooldown with float.MaxValue total time while charging.
					// The real CD and total time are saved for the later release, which is added
					// in the auto-release branch or in HandleQTESkill.
					AddCD (m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, float.MaxValue);
					m_chargeSkillCollDownTime = m_currentSkill.m_coolDownTime;
					m_chargeSkillTotalTime = m_currAttack.m_totalTime;
				} else {
					EvalueFloat chargeSkillCDTimeNow = new EvalueFloat (m_currentSkill.m_coolDownTime);

					//增加怒火特殊处理
					if (RealTimePVPSys.Instance.CheckIsCountryBorder ()) {
						// In the country border map, trigger "10" costs no cooldown outside
						// combat. Trigger "5" uses the configured CountryBorderRollCD scaled by
						// Constants.TIME_RATIO.
						if (m_currAttack.m_triggerKey == "10" && !SceneManager.Instance.IsInFighttStatus ()) {
							chargeSkillCDTimeNow.m_value = ConstantNumValue.Float0.m_value;
						}
						//增加无敌一闪加CD限制
						else if (m_currAttack.m_triggerKey == "5") {
							chargeSkillCDTimeNow.m_value = ConstantsData.GetValue (EnumConstants.CountryBorderRollCD) * Constants.TIME_RATIO;
						}
					}

					AddCD (m_currAttack.m_triggerKey, chargeSkillCDTimeNow.m_value, m_currAttack.m_totalTime);
				}
			}
		}
    }

    //技能开始播放时间计时器，使用同一个技能连续放时，判断播放时间
    public void AddSkillStartTime(string key)
    {
        // Stamps the unscaled realtime clock for the action mapped from a trigger key: "1", "2"
        // and "3" for skills, "6" charge, "5" dodge, "10" release. Other keys are ignored, and
        // pausing timeScale does not affect the stamp.
        switch (key)
        {
            case "1":
                m_skillStartTime[(int)SkillMessageType.Skill01] = Time.realtimeSinceStartup;
                break;

            case "2":
                m_skillStartTime[(int)SkillMessageType.Skill02] = Time.realtimeSinceStartup;
                break;

            case "3":
                m_skillStartTime[(int)SkillMessageType.Skill03] = Time.realtimeSinceStartup;
                break;

            case "6":
                m_skillStartTime[(int)SkillMessageType.Charge] = Time.realtimeSinceStartup;
                break;

            case "5":
                m_skillStartTime[(int)SkillMessageType.Dodge] = Time.realtimeSinceStartup;
                break;

            case "10":
                m_skillStartTime[(int)SkillMessageType.ReleaseSkillBtn] = Time.realtimeSinceStartup;
                break;
        }
    }

    //计算是否是同一个技能连续放，而造成技能播放卡顿
    public bool IsInCDTime(string key, float cdTime)
    {
        // Maps the key the same way as AddSkillStartTime. An unmapped key leaves actionType at 0
        // and always reports false.
        int actionType = 0;

        switch (key)
        {
            case "1":
                actionType = (int)SkillMessageType.Skill01;
                break;

            case "2":
                actionType = (int)SkillMessageType.Skill02;
                break;

            case "3":
                actionType = (int)SkillMessageType.Skill03;
                break;

            case "6":
                actionType = (int)SkillMessageType.Charge;
                break;

            case "5":
                actionType = (int)SkillMessageType.Dodge;
                break;

            case "10":
                actionType = (int)SkillMessageType.ReleaseSkillBtn;
                break;
        }

        // The release button reports false in the country border map outside combat, matching the
        // zero cooldown PlayAttack gives it there.
        if (actionType == (int)SkillMessageType.ReleaseSkillBtn
            && RealTimePVPSys.Instance.CheckIsCountryBorder() && !SceneManager.Instance.IsInFighttStatus())
        {
            return false;
        }

        // For example, a stamp at 100 s, a check at 101.5 s and a cdTime of 3 give 1.5 < 3, so the
        // cast is still too recent.
        if (actionType != 0 && Time.realtimeSinceStartup - m_skillStartTime[actionType] < cdTime)
        {
            return true;
        }

        return false;
    }

    public void ClearSkillStartTime()
    {
        for (int i = 0; i < m_skillStartTime.Length; i++)
        {
            // Every slot resets to zero. A later check then compares against the whole time since
            // startup.
            m_skillStartTime[i] = ConstantNumValue.Float0.m_value;
        }
    }

    /// <summary>
    /// 特殊技能提前处理
    /// </summary>
    private void HandleSpecialSkill()
    {
        //蓄力技能
        if (m_currAttack.m_isRoot)
        {
            // Only chain starts are handled. Key "6" deducts rage, "4" raises UI_Msg_CallCard with
            // the cached card id if one is stored, and "10" starts a weapon change.
            if (m_pressAttackKey == ((int)SkillMessageType.Charge).ToString())//"6"
            {
                ((PlayerData)m_creature.m_creatureData).m_rage.DeductRage();
            }
            else if (m_pressAttackKey == "4")
            {
                //龙影之轮技能缓存
                object ringSkillID = UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
                if (ringSkillID != null)
                {
                    fty.AddEventNow(EEventType.UI_Msg_CallCard, (int)ringSkillID, m_creature);
                }
            }
            else if (m_pressAttackKey == ((int)SkillMessageType.ReleaseSkillBtn).ToString())//"10"
            {
                //怒火
                m_isChangeWeaponStart = true;
                m_isChangeWeapon = true;
            }
        }
    }
    #endregion


    protected void LateUpdate()
    {
        // Arrows are placed in LateUpdate, after Update has moved the player. During cutscenes
        // only the cutscene arrow runs; BeautyGirl2 and the country border get no door or monster
        // arrows.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            UpdateArrawForCutscene();
        }
        else if (GameState.GetGameType() != GameType.TYPE_BeautyGirl2 && RealTimePVPSys.Instance.CheckIsCountryBorder() == false)
        {
            UpdateArrawForDoor();
            UpdateArrawForMonster();
        }
    }

    public void SetTouching()
    {
        // Public reset of joystick-touch state. Movement handlers read m_isTouching to let direct
        // input override auto behaviour.
        m_isTouching = false;
    }

    /// <summary>
    /// 按键移动
    /// </summary>
    private bool m_isKeyDown;

    //角色走动含网络请求，直接于PlayerController处理
    private void UpdateInputMove()
    {
        // Keyboard movement is refused while mounted, jumping, in a team dungeon without keypad
        // control, or while the joystick, auto attack, auto fight or route finding owns movement.
        // Test builds skip that ownership check.
        if (m_creature.MountSo != null)
        {
            return;
        }

        if (JumpTriggerBoxColider.isJumping)
        {
            return;
        }

		if (GameState.GetGameType () == GameType.TYPE_TeamFuBen && !GameRoot.GetGameSystem<CTeamFuBenSys>().m_canControlByKeypad) {
			return;
		}

        //摇杆任务优先
        if (!Constants.WITH_TEST)
        {
            if (m_isTouching || AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None || TargetSelectSys.EnableAutoFightInCountryBorder ||
                GoalMgrSys.IsLineRoadFind || GoalMgrSys.IsNavRoadFind)
            {
                return;
            }
        }

        if ((CutSceneSys.Instance.CheckIsInCutScene() && m_isCutSceneAnimState)
            || m_isPauseGame || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
        {
            return;
        }


        // Later checks overwrite earlier ones, so S beats W and A beats D when both are held. W+D
        // gives (1,1).
        Vector2 dir = Vector2.zero;

        //键盘方向操作
        if (Input.GetKey(KeyCode.W))
        {
            dir.y = 1;
        };

        if (Input.GetKey(KeyCode.S))
        {
            dir.y = -1;
        };

        if (Input.GetKey(KeyCode.D))
        {
            dir.x = 1;
        };

        if (Input.GetKey(KeyCode.A))
        {
            dir.x = -1;
        };

        //移动为零则到idle状态
        if (dir == Vector2.zero)
        {
            // With no key held, an active navigation is left running. Otherwise the speed is
            // zeroed and, just after a release, idle is entered once if movement is allowed.
            if (IsNavi)
            {
                return;
            }
            m_creature.m_speed = 0;
            if (m_isKeyDown && CanMove())
            {
                m_isKeyDown = false;

                StopNavigate();
                InterruptAutoAttack();

                if (!m_isSkillMove)
                {
                    m_isKeyDown = false;

                    InterruptAutoAttack();

                    if (!m_isSkillMove || (m_currentSkill != null && m_currentSkill.m_moveSpeed == 0))
                    {
                        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    }
                }
            }
            else
            {
                m_isKeyDown = false;
            }

            // Once ready, a non-fighting player sends a zero-speed direction so the server stops
            // moving the avatar.
            if (RealTimePVPSys.Instance.m_seftReady && m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight)
                RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_creature.CreatureState, true, m_currentTrans.position, false);
        }
        else    //有移动输入则到move状态
        {
            // Screen Y is negated because camera space looks down its negative Z axis. The Vector3
            // becomes a Vector4 with w=0, so the matrix applies only rotation. For example, W+D
            // gives (1,0,-1) before the transform.
            Vector3 dir3d = new Vector3(dir.x, 0, -dir.y);
            dir3d = Camera.main.cameraToWorldMatrix * dir3d;
            dir3d.y = 0;
            dir3d = dir3d.normalized;

            // A near-zero direction keeps the previous facing instead of producing an unstable
            // rotation.
            if (dir3d.sqrMagnitude > Vector3.kEpsilon)  //一定程度，方向会抖动 防止重复的复制
            {
                m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir3d, 0, 0, m_creature.CreatureState, false, m_currentTrans.position, true);
            }

            StopNavigate();
            InterruptAutoAttack(true);
            m_isKeyDown = true;
            if (CanMove())
            {
                //角色移动相关点
                {
                    if (!m_isSkillMove)
                    {
                        // Walking speed is 6.525 times the move-speed multiplier, so 1.2 gives
                        // 7.83. A skill move uses the skill's raw speed instead.
                        m_creature.m_speed = 6.525f * m_creature.m_creatureData.m_moveSpeedAdd;
                        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                    }
                    else
                    {
                        if (m_currentSkill != null)
                        {
                            m_creature.m_speed = m_currentSkill.m_moveSpeed;
                        }
                        else
                        {
                            m_creature.m_speed = 6.525f * m_creature.m_creatureData.m_moveSpeedAdd;
                        }
                    }
                }

                // Unlike the joystick path, keyboard movement sends its direction every frame
                // without the SYNC_RATE throttle.
                RealTimePVPSys.Instance.m_move.GetDirection(dir3d, m_creature.m_speed, m_creature.m_creatureData.m_moveSpeedAdd, m_creature.CreatureState, true, m_currentTrans.position, true);
            }
        }
    }

    //游戏中使用游戏摇杆
    public void InitEasyJoystickFunction()
    {
        //玩家骑宠物无法摇杆操作
        if (m_creature.MountSo != null)
        {
            // A mounted player gets no joystick callbacks at all.
            return;
        }

        // The delegates belong to the EasyJoystick type, so the last controller to call this
        // receives every joystick event.
        EasyJoystick.On_JoystickMove = On_JoystickMove;
        EasyJoystick.On_JoystickTouchUp = On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap = On_JoystickTap;
    }

    public void RemoveEasyJoyStickFunction()
    {
        EasyJoystick.On_JoystickMove = null;
        EasyJoystick.On_JoystickTouchUp = null;
        EasyJoystick.On_JoystickTap = null;
    }

    private void On_JoystickTouchUp(MovingJoystick move)
    {
        // Ignored during team-dungeon transfers. Only the joystick named "Move Joystick" stops
        // movement; other joysticks pass through.
        if (m_isNoNeedInput)
            return;

		if(move.joystickName=="Move Joystick")
		{
			m_creature.m_speed = 0;
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
			
			StopNavigate();
			InterruptAutoAttack();
			
			// Idle is not forced while the "pick" animation plays or a skill is moving the player.
			if (CanMove() && m_creature!=null&&m_creature.m_animMgr!=null&&m_creature.m_animMgr.m_currentStateName!="pick" && !m_isSkillMove)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
			
			m_isTouching = false;

			// Sends a zero-speed direction so the server also stops the avatar.
			RealTimePVPSys.Instance.m_move.GetDirection (Vector3.one, 0, 0, m_creature.CreatureState, true, m_currentTrans.position, false );
		}
    }

    private void On_JoystickTap(MovingJoystick move)
    {
        if (m_isNoNeedInput)
            return;

		if(move.joystickName=="Move Joystick")
		{
			// A tap releases the stick the same way as touch-up, but without the "pick" animation
			// exception.
			m_creature.m_speed = 0;
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
			StopNavigate();
			InterruptAutoAttack();
			if (CanMove()&&!m_isSkillMove)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
			m_isTouching = false;
			RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_creature.CreatureState, true, m_currentTrans.position, false );
		}
    }

    private void On_JoystickMove(MovingJoystick move)
    {
        if (m_isNoNeedInput)
            return;
		if(move.joystickName=="Move Joystick")
		{
			// A centred stick sends no movement at all.
			if (move.joystickAxis.x == 0 && move.joystickAxis.y == 0)
				return;

            //过场战争中不允许移动
            if (CutSceneSys.Instance.CheckIsInCutScene() && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            {
                // In a paused cutscene the axis values are zeroed in place, so the joystick object
                // itself reports no deflection.
                move.joystickAxis.x = 0;
                move.joystickAxis.y = 0;
                return;
            }
			
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1);
			
			Vector3 dir3d = new Vector3(move.joystickAxis.x, 0, -move.joystickAxis.y);
			dir3d = Camera.main.cameraToWorldMatrix * dir3d;
			dir3d.y = 0;
			dir3d = dir3d.normalized;
			
			if (dir3d.sqrMagnitude > Vector3.kEpsilon)
			{
				m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir3d, 0, 0, Creature.CreatureGameState.CGS_None, false, m_currentTrans.position, true );
			}
		
			StopNavigate();
			InterruptAutoAttack(true);
			
			if (CanMove())
			{
				if (!m_isSkillMove)
				{
					m_creature.m_speed = 6.525f * m_creature.m_creatureData.m_moveSpeedAdd;

                    // The rotation is synced only when the throttle interval has elapsed and
                    // CheckDirectionChange reports a change. A steady stick sends nothing.
                    if ((dir3d.sqrMagnitude > Vector3.kEpsilon) && (m_syncTimeInterval > SYNC_RATE))
                    {
                        if (RealTimePVPSys.Instance.m_move.CheckDirectionChange(dir3d, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState))
                        {
                            m_syncTimeInterval = 0;
                            m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir3d, m_creature.m_speed, m_creature.m_speedBonus, Creature.CreatureGameState.CGS_Move, true, m_currentTrans.position, true);
                        }
                    }

					m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
				}
				else
				{
					if (m_currentSkill != null)
					{
						// On this path the skill move speed is multiplied by the move-speed
						// multiplier, unlike the keyboard and gamepad paths.
						m_creature.m_speed = m_currentSkill.m_moveSpeed * m_creature.m_creatureData.m_moveSpeedAdd;
					}
					else
					{
						m_creature.m_speed = 6.525f * m_creature.m_creatureData.m_moveSpeedAdd;
					}

                    if (m_syncTimeInterval > SYNC_RATE && RealTimePVPSys.Instance.m_move.CheckDirectionChange(dir3d, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState))
                    {
                        m_syncTimeInterval = 0;
                        RealTimePVPSys.Instance.m_move.GetDirection(dir3d, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState, true, m_currentTrans.position, false);
                    }
				}
			}	
			TimerSys.Instance.ChangeFpsWatchState();
			// Marks joystick ownership, which blocks keyboard movement and target switching until
			// touch-up clears it.
			m_isTouching = true;
		}
    }

	//剧情视频播放通知
	private void HandleOrgonTrigger(bool isHide)
	{
		// When the fight UI comes back (isHide false), every pending attack, skill move and
		// direction control is dropped and the player idles. The flag then blocks attacks and
		// movement while the cutscene animation plays.
		if (!isHide)
		{
			ClearAttack();
			m_pressAttackKey = "";
			m_currAttack = null;
			m_currentSkill = null;
			m_isSkillInterrupt = true;
			m_isSkillMove = false;
			m_isControlDirection = false;
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
		}
		m_isCutSceneAnimState = !isHide;
	}
	//移动的可变更的全局设置
	public bool CanMove()
	{
		// Any listed blocking state forbids movement, and m_isPVP or a QTE always blocks too. With
		// no attack and no pressed key, movement is allowed.
		bool canMove = false;
		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked ||
			m_creature.IsCollapse ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen ||
			GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
			m_isqteSkill || m_isPVP ||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Transfering||
			m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight_Jump)
		{
			canMove = false;
		}
		else if (m_currAttack == null && m_pressAttackKey == "")
		{
			canMove = true;
		}
		else if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight)
		{            
			// In the fight state, having no skill allows movement at once. A skill with move speed
			// both allows movement and sets m_isSkillMove as a side effect.
			if (m_currentSkill == null)
			{
				return true;
			}


			if (m_currentSkill != null && m_currentSkill.m_moveSpeed != 0)
			{
				m_isSkillMove = true;
				canMove = true;
			} 
			else
			{
				if (m_currAttack != null)
				{
					// At the end of a chain, or on trigger "X", movement opens once the animation
					// passes m_hardTime.y with no key queued. With hardTime.y 0.4 and playAnimTime
					// 0.5, movement is allowed.
					if (m_currAttack.m_nextAttack == null || m_currAttack.m_triggerKey == "X")
					{
						if (m_animMgr.m_playAnimTime >= m_currAttack.m_skill.m_hardTime.y && m_pressAttackKey == "")
						{
							// 如果可以连击或者放技能，则随便动
							canMove = true;
							if (m_isSkillMove) 
							{
								m_isSkillMove = false;
							}
						}
						return canMove;
					}
				}

				// Mid-chain non-moving skills follow the same hard-time rule. Any other state with
				// an attack or pressed key pending returns false.
				if (m_currAttack != null && m_currAttack.m_nextAttack != null && m_currentSkill.m_moveSpeed == 0)
				{
					if (m_animMgr.m_playAnimTime >= m_currAttack.m_skill.m_hardTime.y && m_pressAttackKey == "")
					{
						// 如果可以连击或者放技能，则随便动
						canMove = true;
						if (m_isSkillMove)
						{
							m_isSkillMove = false;
						}
					}
				}
			}
		}
		return canMove;
	}
    //获取对象下个位置
    public GameObject m_doorGB;
    public GameObject GetAutoMoveNextGB()
    {
        // A guide target from GameTargetManager takes priority. Otherwise the last door recorded
        // by UpdateArrawForDoor is returned.
        GameObject locNPC = GameTargetManager.CreateInstance().GetAutoMoveNextGB();
        if (null != locNPC)
            return locNPC; //做引导使用
        return m_doorGB;
    }

    private GameObject initArrow(string name)
    {
        // No arrow exists in test builds or world boss mode, so arrow updates return early on
        // null.
        if (Constants.WITH_TEST)
            return null;

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
            return null;

        GameObject arrow = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, name, RessStorgeType.RST_Never);
        if (arrow == null)
            return null;

        GameObject arrowNode = GameObject.Find("AutoAdd");
        if (arrowNode == null)
        {
            // If no "AutoAdd" object exists, "Dradera3D_ui_window" is used as the parent.
            arrowNode = GameObject.Find("Dradera3D_ui_window");
        }

        // The arrow is placed at the player and starts inactive. setFoucusOnPoint activates it the
        // first time it is used.
        arrow.transform.parent = arrowNode.transform;
        arrow.transform.position = this.transform.position;
        arrow.SetActive(false);

        return arrow;
    }

	//箭头方向跟踪
    private void setFoucusOnPoint(GameObject objTo, GameObject objFrom)
    {
        Transform player = GameTargetManager.CreateInstance().GetPlayer().transform;
        // The arrow floats 0.4 above the player.
        Vector3 posTo = new Vector3(m_currentTrans.position.x, m_currentTrans.position.y + 0.4f, m_currentTrans.position.z);
        if (NGUITools.GetActive(objTo))
        {
            // Once visible, the arrow glides with a lerp factor of deltaTime × 20, about a third
            // of the gap per frame at 60 FPS. On first activation it snaps into place.
            objTo.transform.position = Vector3.Lerp(objTo.transform.position, posTo, Time.deltaTime * 20.0f);
        }
        else
        {
            objTo.transform.position = posTo;
            objTo.SetActive(true);
        }
        //看向目标
        //箭头状态下的转向根据门来决定
        if (m_currentTrans.position.y + 0.4f > objFrom.transform.position.y)
        {
            Vector3 posFrom = new Vector3( objFrom.transform.position.x, m_currentTrans.position.y + 0.4f, objFrom.transform.position.z );
            if ((posFrom - objTo.transform.position).sqrMagnitude > Vector3.kEpsilon)
            {
                objTo.transform.rotation = Quaternion.LookRotation(posFrom - objTo.transform.position);
            }
        }
        else
        {
            //箭头状态下的转向根据门来决定
            Vector3 posFrom = new Vector3(objFrom.transform.position.x, objFrom.transform.position.y, objFrom.transform.position.z);
            if ((posFrom - objTo.transform.position).sqrMagnitude > Vector3.kEpsilon)
            {
                objTo.transform.rotation = Quaternion.LookRotation(posFrom - objTo.transform.position);
            }
        }
    }

	//箭头调整 正确拿到箭头参照的对象进行刷新
    private void UpdateArrawForMonster()
    { 
        // PVP and missing arrows skip the update. On level complete the arrow is hidden.
        if (m_isPVP) return;
        if (m_monsterArrow == null) return;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (m_monsterArrow.activeSelf == true)
                m_monsterArrow.SetActive(false);

            return;
        }
        m_gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;

        // In BeautyGirl and Convoy modes the monster arrow stays hidden while the door arrow is
        // active, while an unpassed door exists, or during standby or strop-moving states.
        if (GameState.GetGameType() == GameType.TYPE_BeautyGirl || GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (m_arrowIsEnabled)
            {
                m_monsterArrow.SetActive(false);
                return;
            }
            CDoor currentDoor = GameTargetManager.CreateInstance().GetCurrentDoor();
            if (currentDoor != null && !currentDoor.GetIsPassed())
            {
                m_monsterArrow.SetActive(false);
                return;
            }
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy ||
                GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving)
            {
                m_monsterArrow.SetActive(false);
                return;
            }
        }
        int membernum = 0;
        int count = 0;
        List<GameTargerData> mts = new List<GameTargerData>();
        // Monsters and player-monsters of the current pass and batch are gathered. The first entry
        // farther than the configured distance gets the arrow.
        mts.AddRange(GameTargetManager.CreateInstance().Find(PointType.PT_Monster, m_gameState.m_state.pass, m_gameState.m_state.batch));
        mts.AddRange(GameTargetManager.CreateInstance().Find(PointType.PT_PlayerMonster, m_gameState.m_state.pass, m_gameState.m_state.batch));
        for (int i = 0; i < mts.Count; i++)
        {
			GameTargerData date = mts[i];
            // A null entry or creature ends the whole update with the arrow left as it was.
            if (date == null || date.m_creature == null)
            {
                return;
            }

            // count grows for every entry checked, membernum only for the one that was aimed at.
            count++;
			//距离判定超过配置单位才操作箭头显示
			if(TortaDorTools.Get2DDistance(date.m_creature.transform.position, m_currentTrans.position,TortaDorTools.AxleType.y)>ConstantsData.GetValue(EnumConstants.EG_ArrowDiatance))
			{
				setFoucusOnPoint(m_monsterArrow, date.m_creature.gameObject);
				membernum++;
                break;
            }
        }

        // Player-monsters are visited again through the callback. Each visited entry adds to
        // count, and a far one aims the arrow and sets isBreak.
        GameTargetManager.CreateInstance().Find(PointType.PT_PlayerMonster, m_gameState.m_state.pass, m_gameState.m_state.batch, (GameTargerData date, ref bool isBreak) =>
            {
                if (date == null || date.m_creature == null)
                {
                    return;
                }

                count++;
				if(TortaDorTools.Get2DDistance(date.m_creature.transform.position, m_currentTrans.position,TortaDorTools.AxleType.y) >ConstantsData.GetValue(EnumConstants.EG_ArrowDiatance))
                {
                    setFoucusOnPoint(m_monsterArrow, date.m_creature.gameObject);
                    membernum++;
                    isBreak = true;
                }
            });

        // The arrow stays only when every counted entry got the arrow and at least one was
        // counted. If the first monster is close and the second far, count is 2 and membernum 1,
        // so it is hidden.
        if (membernum != count || (membernum == 0 && count == 0))
        {
            m_monsterArrow.SetActive(false);
        }
    }

    private void UpdateArrawForCutscene()
    {
        // Shown only while the cutscene allows it. The target is CutSceneSys's m_arrowTargetGO.
        if (!CutSceneSys.Instance.m_canShowArrow || m_arrow == null)
        {
            if (m_arrow != null)
                m_arrow.SetActive(false);
            return;
        }
        m_arrow.SetActive(true);
        setFoucusOnPoint(m_arrow, CutSceneSys.Instance.m_arrowTargetGO);
    }
    /// <summary>
    /// 取得在通关之前沿途经过的怪物，并计算剩余怪物数
    /// </summary>
    private void UpdateArrawForDoor()
    {
        // Nothing happens unless the camera has stopped. On level complete, or when the door arrow
        // is toggled off, the arrow is hidden.
        if (!m_isCameraStopMove || m_arrow == null)
            return;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || !m_arrowForDoorActive)
        {
            if (m_arrow.activeSelf == true)
                m_arrow.SetActive(false);
            return;
        }

        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End || m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight_Jump)
        {
            m_arrow.transform.gameObject.SetActive(false);
        }
        else
        {
            // Convoy mode points the arrow at the escorted NPC and hides it within 10 units. The
            // door logic is skipped entirely.
            if (GameState.GetGameType() == GameType.TYPE_Convoy)//NPC小任务
            {
                if (GameTargetManager.CreateInstance().GetNPC() == null)
                    return;

                if (TortaDorTools.Get2DDistance(GameTargetManager.CreateInstance().GetNPC().gameObject.transform.position, GameTargetManager.CreateInstance().GetPlayer().transform.position, TortaDorTools.AxleType.y) < 10f)
                {
                    m_arrow.transform.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    m_arrow.transform.gameObject.SetActive(true);
                    setFoucusOnPoint(m_arrow, GameTargetManager.CreateInstance().GetNPC().gameObject);

                    return;
                }
            }

            m_gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;

            // Local and reset on every call, so any door batch below 999 enables the arrow below.
            int monsterCount = 999;

            CDoor currentDoor = GameTargetManager.CreateInstance().GetCurrentDoor();
            if (currentDoor == null)
            {
                m_arrow.transform.gameObject.SetActive(false);
                m_arrowIsEnabled = false;
                return;
            }

            // When the current door changes it is recorded for GetAutoMoveNextGB, and auto attack
            // is interrupted.
            if (m_doorGB != currentDoor.gameObject)
            {
                m_doorGB = currentDoor.gameObject;

                fty.AddEventNow(EEventType.InterruptAutoAttack, false, null);
            }

            // The arrow hides when the door is passed, the pass number exceeds the maximum, or
            // MoveNext finds any monster left in the door's pass.
            if (currentDoor == null || currentDoor.GetIsPassed() || m_gameState.m_state.pass > GameTargetManager.CreateInstance().GetMaxPass() || GameTargetManager.CreateInstance().Find(PointType.PT_Monster,
                                                            currentDoor.m_data.pass).GetEnumerator().MoveNext())
            {
                m_arrow.transform.gameObject.SetActive(false);
                m_arrowIsEnabled = false;
                return;
            }

            //门动画
            if (TortaDorTools.Get2DDistance(currentDoor.transform.position, GameTargetManager.CreateInstance().GetPlayer().transform.position, TortaDorTools.AxleType.y) < 5f && !currentDoor.GetIsPassed())
            {
                m_arrowIsEnabled = false;
                m_arrow.SetActive(false);

                // Within 5 units of an unpassed door, the arrow hides. The fence opens unless the
                // door has a strop trigger, a special next-pass door or a portal.
                if (!currentDoor.m_isHaveStropTrigger && !currentDoor.m_isHaveShanZaiDoorInNextPass && !currentDoor.m_isHasPortal)
                {
                    Transform openFence = currentDoor.transform.Find("Fx_Fence_open");
                    Transform closeFence = currentDoor.transform.Find("Fx_Fence_close");

                    if (openFence != null)
                    {
                        openFence.gameObject.SetActive(true);
                    }

                    if (closeFence != null)
                    {
                        TortaDorTools.SetActive(closeFence.gameObject, false);
                    }
                }

                //添加门动画序列
                CDoor locFindDoor = null;
                for(int i = 0; i < m_doorList.Count; ++i)
                {
                    // Doors are matched by pass and batch, so each door is queued for the fence
                    // animation only once.
                    if(m_doorList[i].door.m_data.pass == currentDoor.m_data.pass && m_doorList[i].door.m_data.batch == currentDoor.m_data.batch)
                    {
                        locFindDoor = currentDoor;
                    }
                }

                if(locFindDoor == null)
                {
                    DoorUpdateStuct locStruct = new DoorUpdateStuct();
                    locStruct.door = currentDoor;
                    locStruct.time = 0;
                    locStruct.m_needUpdate = true;
                    m_doorList.Add(locStruct);
                }

                return;
            }
            else if (currentDoor.GetIsPassed())
            {
                m_arrow.transform.gameObject.SetActive(false);
                m_arrowIsEnabled = false;
                return;
            }
            {
                if (currentDoor.m_data.batch < monsterCount)
                {
                    m_arrowIsEnabled = true;
                    monsterCount = currentDoor.m_data.batch;
                }
                // The arrow points at a non-door guide target when one exists, and at the current
                // door otherwise.
                GameObject doorGB = GetAutoMoveNextGB();
                if (doorGB != null && doorGB.GetComponent<CDoor>() == null)
                {
                    setFoucusOnPoint(m_arrow, doorGB);
                }
                else
                {
                    setFoucusOnPoint(m_arrow, currentDoor.gameObject);
                }
            }
        }
    }

	
    /// <summary>
    /// Scratch dictionaries reused every frame to rebuild the cooldown maps without allocating new
    /// ones.
    /// </summary>
    private TortaDorDictionary<string, EvalueVector2> tempDic = new TortaDorDictionary<string, EvalueVector2>();
    private TortaDorDictionary<string, EvalueVector2> tempDic1 = new TortaDorDictionary<string, EvalueVector2>();

    private void UpdateCD()
    {
        // Cooldown entries hold (remaining, total). Each frame subtracts deltaTime and keeps
        // entries still above zero.
        tempDic.Clear();
        tempDic1.Clear();

        for (int i = 0; i < m_coolDownSkillDic.Count; i++)
        {
            string key = m_coolDownSkillDic.GetKey(i);

            EvalueVector2 cdTime = m_coolDownSkillDic[key];
            EvalueFloat coldTimeNow = new EvalueFloat(cdTime.x);

            coldTimeNow.m_value = coldTimeNow.m_value - Time.deltaTime;
            if (coldTimeNow.m_value > ConstantNumValue.Float0.m_value)
            {
                tempDic.Add(key, new EvalueVector2(coldTimeNow.m_value, cdTime.y));
            }
            else
            {
                // An expiring skill cooldown raises SkillCDDisplay for its key. For example,
                // (0.01, 5) with deltaTime 0.016 falls to −0.006 and is dropped.
                EventSys.Instance.AddEventNow(EEventType.SkillCDDisplay, key, null);
            }
        }

        tempDic.CopyTo(ref m_coolDownSkillDic);

        // Auto-attack cooldowns tick the same way but raise no display event.
        for (int i = 0; i < m_autoAttackCoolDownSkillDic.Count; i++)
        {
            string key = m_autoAttackCoolDownSkillDic.GetKey(i);

            EvalueVector2 cdTime = m_autoAttackCoolDownSkillDic[key];
            EvalueFloat coldTimeNow = new EvalueFloat(cdTime.x);

            coldTimeNow.m_value = coldTimeNow.m_value - Time.deltaTime;
            if (coldTimeNow.m_value > ConstantNumValue.Float0.m_value)
            {
                tempDic1.Add(key, new EvalueVector2(coldTimeNow.m_value, cdTime.y));
            }
        }

        tempDic1.CopyTo(ref m_autoAttackCoolDownSkillDic);

        // The assault cooldown does not tick in team dungeons.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsTeamFuben())
            return;

        if (m_assaultSkillCDTime > 0)
        {
            m_assaultSkillCDTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 是否当前招式是连击的前置条件
    /// </summary>
    public bool IsCurrentHard()
    {
        // True for any current attack not triggered by "X". The hard-time window is not checked
        // here.
        bool locIsHard = false;
        if (m_currAttack != null && m_currAttack.m_triggerKey != "X")
        {
            locIsHard = true;
        }
        return locIsHard;
    }
    /// <summary>
    /// 中断自动战斗
    /// </summary>
    /// <param name="isMove">Is move.</param>
    private void InterruptAutoAttack(bool isMove = false)
    {
        // A move-caused interrupt also raises PlayerStopAutoGoal. The InterruptAutoAttack event
        // follows only when auto fight is on in the country border map, or an auto-attack type is
        // active elsewhere.
        if (isMove)
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal);
        }

        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (!TargetSelectSys.EnableAutoFightInCountryBorder)
                return;
        }
        else if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_None)
            return;

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            eventSys.AddEventNow(EEventType.InterruptAutoAttack, isMove);
        }
    }

    private void StopNavigate()
    {
        // Clears the scene's navigation data. The stop-search event is sent only if a navigation
        // was flagged as running.
        if (SceneManager.Instance != null && SceneManager.Instance.SelfNavData != null)
            SceneManager.Instance.SelfNavData = null;

        if (m_isNav)
        {
            m_isNav = false;
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        }
    }
    bool m_isNav;
    public bool IsNavi
    {
        get { return m_isNav; }
        set { m_isNav = value; }
    }

    //释放完必杀技触发
    private void HandlePeerless()
    {
        // The peerless is refused when the player has died, the level is complete or time is over,
        // and also when the charge combo "6" is already current.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
            return;

        if(m_currAttack != null && m_currAttack.m_triggerKey == "6")
        {
            return;
        }

		//解决QTE过程中放必杀的时候会导致BUFF没有被清除掉的问题
		ResetChargetState();

		// Queues key "6" with the attack cleared, so the next UpdateAttack starts the charge combo
		// fresh. Dizziness and debuffs are removed, and the camera coroutine starts.
		m_creature.m_isPeerlessTime = true;
        m_currAttack = null;
        ClearAttack();
        m_pressAttackKey = "6"; 
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        StartCoroutine("DelayShowPeerlessCamera");
        m_creature.SetDizziness(false, null);
        EventSys.Instance.AddEventNow(EEventType.MoveCameraPlayAnimSpeed, m_creature.m_creatureData.m_attackSpeedAdd);

        //必杀开始清除角色负面BUFF
        if (CBuffSys.Instance != null)
        {
            CBuffSys.Instance.ClearCreatureDeBuff(m_creature);
        }
    }

    IEnumerator DelayShowPeerlessCamera()
    {
        // Waits until the "6" combo reaches the start of its hard time. It then plays camera
        // "wushuang" plus the main weapon set, e.g. "wushuang2", and CheckPeerlessEnd runs when
        // the camera finishes. Start launches the coroutine by name, so renaming this method stops
        // it from running.
        CCombo comboWushaung = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, m_currentWeaPonIndex, "6", 0, m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name, false);
        yield return new WaitForSeconds(comboWushaung.m_skill.m_hardTime.x);

        int mainWeaponSet = GetCurMainWeaponSet();

        fty.AddEventNow(EEventType.MoveCamera, "wushuang" + mainWeaponSet, false);
        MoveCameraEvent.m_callBack = this.CheckPeerlessEnd;
    }
    void CheckPeerlessEnd()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_PeerlessEnd);
    }

    //QTE技能
    private void HandleQTESkill()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            return;

        // A charge in progress is ended first. Its saved cooldown is applied, and break, end and
        // buff-clear events are raised.
        if (m_currAttack != null && m_currAttack.m_skill.m_chargeSkillType == true)
        {
            AddCD(m_currAttack.m_triggerKey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
            fty.AddEventNow(EEventType.ChargeSkillBreak);
            fty.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
            fty.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
        }

        m_currAttack = null;
        ClearAttack();
        // Key "8" is queued, the player faces the QTE creature, and QTE mode starts with the
        // current game time, which HandleQTEMove compares against QTETIME.
        m_pressAttackKey = "8";
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        Creature qteCreature = CQTESys.Instance.GetTriggeredCreature();
        fty.AddEventNow(EEventType.QTESkillAttacked, m_creature, qteCreature);
        // 设置朝向
        SetQuaterniton(m_currentTrans.position, qteCreature.transform.position);

        m_isqteSkill = true;
        m_qteTime = GameRoot.m_gameTime;
        fty.AddEventNow(EEventType.MoveCamera, "qte1", false);
    }

    private void HandleQTEMove()
    {

        // After QTETIME (0.03) of game time, the player snaps one unit from the QTE creature along
        // the flat line toward where they stood. A creature at (0,0,0) and a player at (3,0,4)
        // give (0.6,0,0.8).
        if (m_isqteSkill && GameRoot.m_gameTime - m_qteTime > QTETIME)
        {
            Creature qteeCreature = CQTESys.Instance.GetTriggeredCreature();
            if (qteeCreature != null)
            {
                m_qteTime = 0;
                m_isqteSkill = false;
                Vector3 dir = (m_currentTrans.transform.position - qteeCreature.transform.position).normalized;
                dir.y = 0f;
                Vector3 target = qteeCreature.transform.position + dir.normalized;

                m_currentTrans.transform.position = target;
                SetQuaterniton(m_currentTrans.position, qteeCreature.transform.position);
                float dis = Vector3.Magnitude(qteeCreature.transform.position - m_currentTrans.position);
            }
        }
    }

    private void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        // Rotates m_creature.transform, not m_currentTrans, around the vertical axis only.
        // Coincident points leave the rotation unchanged.
        fromVect.y = 0f;
        toVect.y = 0f;
        if ((toVect - fromVect).sqrMagnitude > Vector3.kEpsilon)
            m_creature.transform.rotation = Quaternion.LookRotation(toVect - fromVect);
    }

    private const float QTETIME = 0.03f;
    private float m_qteTime = 0;

    void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        if (m_animMgr != null)
        {
            // Matches by substring of this GameObject's name. Each matching entry clears the combo
            // state and replays state name from the start of layer 0.
            for (int i = 0; i < targetNameList.Count; ++i)
            {
                if (gameObject.name.Contains(targetNameList[i]))
                {
                    m_currentSkill = null;
                    m_currAttack = null;
                    m_pressAttackKey = "";
                    ClearAttack();
                    m_animMgr.m_animator.Play(name, 0, 0);
                }
            }
        }
    }

    private void ShowBuffLog()
    {
        // Written with Debug.LogError so the stats show up in error-level logs.
        Debug.LogError("------------------------------------------------------");
        Debug.LogError("CurHp:" + m_creature.m_creatureData.m_currentHP);
        Debug.LogError("MaxHp:" + m_creature.m_creatureData.m_maxHP);
        Debug.LogError("Attack:" + m_creature.m_creatureData.m_physicalAttack);
        Debug.LogError("PhysicDefense:" + m_creature.m_creatureData.m_physicalDefense);
        Debug.LogError("MagicDefense:" + m_creature.m_creatureData.m_magicDefense);
        Debug.LogError("Hit:" + m_creature.m_creatureData.m_hit);
        Debug.LogError("Dodge:" + m_creature.m_creatureData.m_dodge);
        Debug.LogError("Crit:" + m_creature.m_creatureData.m_crit);
        Debug.LogError("------------------------------------------------------");
        Debug.LogError("增伤 :" + m_creature.m_creatureData.m_buffDamageAdd);
        Debug.LogError("减伤" + m_creature.m_creatureData.m_buffAttackedDamageAdd);
        Debug.LogError("攻速 :" + m_creature.m_creatureData.m_attackSpeedAdd);
        Debug.LogError("移速 :" + m_creature.m_creatureData.m_moveSpeedAdd);
        Debug.LogError("回血系数: " + m_creature.m_creatureData.m_bloodReturnCoef);
        Debug.LogError("buff 加攻击力" + m_creature.m_creatureData.m_physicalAttack);
        Debug.LogError("------------------------------------------------------");

        for(int i = 0;i < m_creature.m_initBuffList.Count;i++)
        {
            Debug.LogError("player buff id: " + m_creature.m_initBuffList[i].m_buff.m_id);
        }
    }

    private void TestChangeAtt(bool add)
    {
        if (add)
        {
            // The up key adds fixed amounts to the original attack, max HP and current HP. The
            // down key subtracts them, then clamps attack at 0 and both HP values at 10.
            m_creature.m_creatureData.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, 5000000);
            m_creature.m_creatureData.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, 1000000);
            m_creature.m_creatureData.AddAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Original, 10000000);
        }
        else
        {
            m_creature.m_creatureData.MinusAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, 5000000);
            m_creature.m_creatureData.MinusAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, 1000000);
            m_creature.m_creatureData.MinusAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Original, 10000000);

            if (m_creature.m_creatureData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original) < 0)
            {
                m_creature.m_creatureData.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, 0);
            }
            if (m_creature.m_creatureData.GetFloatAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original) < 10)
            {
                m_creature.m_creatureData.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, 10);
            }
            if (m_creature.m_creatureData.GetFloatAttributeValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Original) < 10)
            {
                m_creature.m_creatureData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Original, 10);
            }
        }
    }

    /// <summary>
    /// HandleEvent重载
    /// </summary>
    /// <param name="msgType"></param>
    public override bool HandleEvent(SkillMessageType msgType, int inputType = 0)
    {
        // A mounted player is dismounted before any skill is handled. CallCard is accepted even
        // when CanResponseEvent refuses.
        if (m_creature.MountSo != null)
        {
            EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
        }

        if (CanResponseEvent() == false && msgType != SkillMessageType.CallCard)
            return false;

		if (!IsCanUseConsuemSkill ((int)msgType))
			return false;

        // In battle war and the country border map, a player barred from attacking gets tip
        // 182098. Preparation and release are the exceptions.
        if ((RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder()))
        {
            if (RealTimePVPSys.Instance.m_data.CheckSelfCanAttack() == false
                && msgType != SkillMessageType.Country_Prepare && msgType != SkillMessageType.ReleaseSkillBtn)
            {
                WindowRoot.ShowTips(182098);
                return false;
            }
        }

        if (base.HandleEvent(msgType, inputType))
        {
            // A successful skill stops navigation, except for preparation and release.
            if (msgType != SkillMessageType.Country_Prepare && msgType != SkillMessageType.ReleaseSkillBtn)
                StopNavigate();

            if (RealTimePVPSys.Instance.CheckIsRTPVPState() && msgType != SkillMessageType.ReleaseSkillBtn)//Excluded怒火的特殊情况
            {
                // In real-time PVP the input is synced to the server, except release and plain
                // normal attack. Charge is synced only when the pressed key is "X".
                if (msgType == SkillMessageType.Charge)
                {
                    if (m_pressAttackKey == "X")
                        RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(GetCurrentAttack(m_pressAttackKey, true), (int)msgType, null, inputType);
                }
                else if (msgType != SkillMessageType.NormalAttack)
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(GetCurrentAttack(m_pressAttackKey, true), (int)msgType, null, inputType);
                }
            }

            return true;
        }

        return false;
    }

    //國戰中檢測使用自動戰鬥函數
    protected float GetCurTargetDistance()
    {
        // A locked target gives the direct distance.
        if (TargetCreature != null)
            return TortaDorTools.Get2MonsterDis(m_currentTrans, TargetCreature.transform);

        else if (RealTimePVPSys.Instance.CheckIsCountryBorder() && TargetCreature == null)
        {
            // In the country border map without a target, the nearest enemy player or king statue
            // is used, then the nearest attacked monster. If none is found, 0 is returned.
            List<Creature> allObjs = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(false);

            allObjs.AddRange(KingStatueSys.Instance.m_kingStatueMgr.GetAllCreatureLs());

            Creature targetPlayer = TargetSelectSys.SearchNearstGBInGBList(m_currentTrans, allObjs, true);

            if (targetPlayer == null)
            {
                GameObject targetMonster = TargetSelectSys.SearchNearestAttackedMonsterGB(m_currentTrans);

                if (targetMonster != null)
                    targetPlayer = targetMonster.GetComponent<Creature>();

            }

            if (targetPlayer != null)
                return TortaDorTools.Get2MonsterDis(m_currentTrans, targetPlayer.transform);
        }
        else
            return CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans);

        return 0;
    }

    //检查是否auto
    protected bool CheckIsAutoFight()
    {
        // True when no auto-attack type is active, or when auto fight is on in the country border
        // map.
        return (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_None || TargetSelectSys.EnableAutoFightInCountryBorder);
    }

    protected override CCombo GetCurrentAttack(string pressKey, bool onlyCalculate = false)
    {
        int weaponIndex = 0;
        // Keys "8", release and "4" always use weapon index 0. Every other key uses the current
        // weapon.
        if (pressKey != "8"
            && pressKey != ((int)SkillMessageType.ReleaseSkillBtn).ToString() && pressKey != "4")
        {
            weaponIndex = m_currentWeaPonIndex;
        }

        CCombo curAttack = null;

        // Key "11" comes from the PSkillSys weapon list instead of the creature's skill tree.
        if (pressKey == "11")
        {
            curAttack = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponIndex, "11", 0, "self");

            if (curAttack != null)
                curAttack = curAttack.Clone();
        }
        else
        {
            //锁定时使用自动战斗方法集
            if (!CheckIsAutoFight() || onlyCalculate)  //自动战斗集合 在外面判断 为false
                m_assaultSkillCDTime = 0;

            // The distance to the current target and whether the assault cooldown is still running
            // both feed the combo choice.
            curAttack = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, weaponIndex, pressKey, GetCurTargetDistance(), m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name, m_assaultSkillCDTime > 0);

            if (curAttack != null && CheckIsAutoFight() && !onlyCalculate)
            {
                // A picked combo with both condition values positive starts the assault cooldown
                // m_assaultCD. Calls with onlyCalculate set never start it.
                if (curAttack.m_conditonValue.x > 0 && curAttack.m_conditonValue.y > 0)
                    m_assaultSkillCDTime = m_assaultCD;
            }

            // Callers get the Clone() result, not the manager's own combo instance.
            if (curAttack != null)
                curAttack = curAttack.Clone();

        }
        return curAttack;
    }

    protected override List<GameObject> ChooseTargetList()
    {
        // In real-time PVP the targets are enemy players, plus real-time monsters in the country
        // border map. Null entries are skipped, and other modes use the base list.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            List<Creature> playerList = TargetSelectSys.Instance.SearchEnemyPlayerList();

            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                //add Monster
                playerList.AddRange(RealTimeMonsterSys.Instance.GetRTMonsterCretureList());
            }

            List<GameObject> ret = new List<GameObject>();
            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i] != null)
                    ret.Add(playerList[i].gameObject);
            }

            return ret;
        }

        return base.ChooseTargetList();
    }

    private void HandleInputController()
    {
		// Gamepad left-stick movement, refused under the same team-dungeon, cutscene, pause and
		// strop conditions as keyboard movement.
		if (GameState.GetGameType () == GameType.TYPE_TeamFuBen && !GameRoot.GetGameSystem<CTeamFuBenSys>().m_canControlByKeypad) {
			return;
		}

        if ((CutSceneSys.Instance.CheckIsInCutScene() && m_isCutSceneAnimState)
               || m_isPauseGame || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop
               || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
        {
            return;
        }

        if (GamesirInput.GetL3DX(GamepadNumber.One) == 0 && GamesirInput.GetL3DY(GamepadNumber.One) == 0)
        {
            // Only the first frame after release stops movement and, if the player was walking,
            // switches to idle.
            if (m_isHandleInput)
            {
                if (CanMove())
                {
                    StopNavigate();
                    InterruptAutoAttack();

                    if (!m_isSkillMove && m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
                    {
                        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    }
                    m_isTouching = false;
                }
            }
            m_isHandleInput = false;
            return;
        }

        // Stick X and Y are mapped to camera X and Z, then flattened and normalised like the other
        // input paths.
        Vector3 dir = new Vector3(GamesirInput.GetL3DX(GamepadNumber.One), 0f, GamesirInput.GetL3DY(GamepadNumber.One));
        dir = Camera.main.cameraToWorldMatrix * dir;
        dir.y = 0;
        dir = dir.normalized;

        if (dir.sqrMagnitude > Vector3.kEpsilon)
        {
            m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir, 0, 0, Creature.CreatureGameState.CGS_None, false, m_currentTrans.position, false);
        }

        StopNavigate();
        InterruptAutoAttack(true);

        if (CanMove())
        {
            if (!m_isSkillMove)
            {
                if (dir.sqrMagnitude > Vector3.kEpsilon)
                {
                    m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir, m_creature.m_speed, m_creature.m_speedBonus, Creature.CreatureGameState.CGS_Move, true, m_currentTrans.position, false);
                }

                m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                // Gamepad walking uses the fixed 6.525 speed without the move-speed multiplier.
                m_creature.m_speed = 6.525f;
            }
            else
            {
                if (m_currentSkill != null)
                {
                    m_creature.m_speed = m_currentSkill.m_moveSpeed;
                }
                else
                {
                    m_creature.m_speed = 6.525f;
                }

                m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState, true, m_currentTrans.position, false);
            }
        }

        // Records stick ownership, so the next centred frame triggers the release handling above.
        m_isHandleInput = true;
        m_isTouching = true;
        TimerSys.Instance.ChangeFpsWatchState();
    }

    protected override int GetCurrentClientKey()
    {
        // Real-time PVP takes its client key from the battlefield data.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            return CBattleFieldData.Instance.GetClientKey();

        return base.GetCurrentClientKey();
    }

    private void HandlePlayerLevel(CRTPVPPlayerData playerData)
    {
        if (TargetCreature != null && playerData != null)
        {
            // When a departing entity is the current target, matching in type and RID,
            // Country_remove_lock is raised so the lock handler can clear it.
            if ((TargetCreature is CKingStatueCreature && playerData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue) ||
                (TargetCreature is CRTPVPPlayer && playerData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player))
            {
                if (TargetCreature.m_rid == playerData.m_rid)
                {
                    EventSys.Instance.AddEvent(EEventType.Country_remove_lock, playerData);
                }
            }
        }
    }

    private bool CheckCanSetTarget(PVPSkillLockType lockType)
    {
        //优先级，手动>自动
        if (lockType == PVPSkillLockType.Auto && CountrySkillLockType == PVPSkillLockType.Manually)
        {
            return false;
        }

        if (lockType == PVPSkillLockType.Auto && CountrySkillLockType == PVPSkillLockType.Auto)
        {
            return false;
        }
        return true;
    }

    //实时更新锁定状态
    private float lockTime = 0.0f;
    private void UpdateLockTargetStatus()
    {
        // About once per second in real-time PVP, the target is re-evaluated. A lock that
        // InitTargetCreature drops to None is fully cleared.
        lockTime += Time.deltaTime;
        if (lockTime > 1.0f && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            PVPSkillLockType locOldType = CountrySkillLockType;

            InitTargetCreature();

            if (locOldType != PVPSkillLockType.None && CountrySkillLockType == PVPSkillLockType.None)
            {
                ClearLockTarget();
            }

            lockTime = 0.0f;
        }
    }

    #endregion

    //角色跳劈判定
    protected void HandleSkillIngore()
    {
        // When HandleIngoreBlock reports a block, the country border map reports the attack
        // position with false.
        if (HandleIngoreBlock(false))
        {
            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                RealTimePVPSys.Instance.ReqPlayAttackPosition(false);
            }
        }
    }
}
