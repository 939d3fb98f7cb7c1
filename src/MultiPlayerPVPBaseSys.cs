/*
 * Runs the shared client logic for real-time multiplayer PVP modes. Init subscribes to local
 * events for a player leaving, a revive request, a death and exiting the game, and RegPvpNetMsg,
 * when invoked, routes server pushes for entering, battle results, revives and kills to handlers
 * here. Deaths are kept as per-rid CDeathPeople countdowns in m_deathPeopleDic, which SysUpdate
 * ticks each frame while it also drains a queue of kill sounds, one sound per interval. A revive
 * of the local player is a server request whose reply runs HandleAliveCallBack, which applies
 * buffs by revive type. Most handlers return early unless RealTimePVPSys's current mode equals
 * PVPTtype, so only the system for the active mode reacts.
 */
using System;
using System.Collections.Generic;
using tortador;
using System.Linq;
using UnityEngine;
using zenrelin;
using UnityEngine.EventSystems;

/// <summary>
/// 怪兽乱斗
/// </summary>
public class MultiPlayerPVPBaseSys : ISystem {
    /// <summary>
    /// Holds a result push that arrived outside the game state or for another mode, instead of
    /// acting on it at once; Clear sets it back to null.
    /// </summary>
    public SCBattleResultPush m_BattleResult = null;

    #region 属性

    /// <summary>
    /// Scene object per rid, filled by RemoveAutoAttackObj; AddDeathPeople takes the object out of
    /// the auto-focus lists and drops its entry here, so a dead player can no longer be
    /// auto-targeted.
    /// </summary>
    Dictionary<long, GameObject> m_deathPeopleObjDic = new Dictionary<long, GameObject>();
    // <rid, deathPeople>
    protected Dictionary<long, CDeathPeople> m_deathPeopleDic = new Dictionary<long, CDeathPeople>();
    /// <summary>
    /// Null until the first UpdateBattleData, then cleared and refilled on every kill push; the
    /// same list instance is passed with the event, so any listener that keeps the reference sees
    /// later refills.
    /// </summary>
    public List<RealTimePvpSysPlayerUIInfo> m_battleScoreDataLs { get; private set; } // ui数据

    public List<RealTimePvpSysKillUIInfo> m_killLs { get; private set; } // 击杀数据

    /// <summary>
    /// Minimum gap in seconds between two queued kill sounds.
    /// </summary>
    const float M_KILL_SOUNDS_PLAY_OFFSET_TIME = 1f;    // 播放间隔时间
    /// <summary>
    /// Grows by Time.deltaTime on every frame, even while the queue is empty, so after a quiet
    /// spell of at least one second the next queued sound plays on the following frame; it is reset
    /// to 0 only when a sound plays.
    /// </summary>
    float m_killSoudsPlayDeltaTime = 0f;                // 播放计数
    /// <summary>
    /// Set by SetFreeRevive on each kill push and reset by ShowPVPAliveWindow, so it only affects
    /// the revive window opened right after that push.
    /// </summary>
    protected bool m_getFreeRelive = false;

    /// <summary>
    /// FIFO queue filled by HandleKillNotice and drained from index 0 by UpdateKillSouds.
    /// </summary>
    List<EnumFightCommonSounds> m_needPlayKillSoundsLs = new List<EnumFightCommonSounds>();    // 需要播放的击杀语音

    /// <summary>
    /// Assist share of honor, read once when the object is built rather than on every kill;
    /// HandleHonor multiplies add_credit by it.
    /// </summary>
    float ConstantsData_806080 = ConstantsData.GetValue(806080);

    /// <summary>
    /// Set by HandleResult and not reset by Clear; while true, ShowPVPAliveWindow does nothing and
    /// HandleExitGame sends no quit message.
    /// </summary>
    public bool m_GameOver = false;

    /// <summary>
    /// Frames to wait after the local revive before entering stealth.
    /// </summary>
    const int StealthWaitFrame = 3;
    #endregion

    #region 方法
    /// <summary>
    /// The listeners come from SetEvtListener, so a subclass that overrides it changes which local
    /// events this system reacts to.
    /// </summary>
    public override void Init() {
        base.Init();

        SetEvtListener();
    }

    /// <summary>
    /// 队伍类型
    /// </summary>
    public RealTimePVPSys.EnumRTPVPType PVPTtype { get; protected set; }

    /// <summary>
    /// 公共的static，放在这个位置
    /// </summary>
    public static MultiPlayerPVPBaseSys Instance { get; protected set; }

    /// <summary>
    /// Death countdowns are ticked before the sound queue; both use Time.deltaTime of the same
    /// frame.
    /// </summary>
    public override void SysUpdate() {
        base.SysUpdate();

        UpdateDeathPeople();
        UpdateKillSouds();
    }

    /// <summary>
    /// 添加消息通知监听
    /// </summary>
    protected virtual void SetEvtListener() {
        // Each handler unboxes p1 or p2 straight to the expected type (SCPackage, double and bool,
        // long); a sender passing another boxed type, for example an int where a double is
        // expected, makes the cast throw InvalidCastException.
        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (eventid, p1, p2) => {
            HandlePlayerLeave((SCPackage)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_ApplyRelive, (eventid, p1, p2) => {
            HandleSelfRevive((double)p1,(bool)p2);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_AddDeathPeople, (eventid, p1, p2) => {
            AddDeathPeople((long)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (eventID, p1, p2) => {
            HandleExitGame();
        });

    }

    /// <summary>
    /// Routes PVP server pushes to this system's handlers; the two country border kill handlers are
    /// empty virtual hooks here that subclasses fill in.
    /// </summary>
    protected virtual void RegPvpNetMsg() {
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_BATTLE_ENTER_PUSH, HandleOhterEnter); // 战场进度推送
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_PVP_CMD_BATTLE_RESULT_PUSH, HandleResult); // 战场结束通知
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_PVP_CMD_BATTLE_RELIVE, HandlePlayerRevive); // 玩家复活
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_KILL, HandleCountryBorderKill); // 国境争锋玩家击杀推送
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_RTMONSTER_KILL,HandleCountryBorderRTMonsterKill);
    }

    /// <summary>
    /// Empties queues, death tracking and score data; m_GameOver, m_getFreeRelive and the sound
    /// timer keep their values.
    /// </summary>
    public void Clear() {
        m_needPlayKillSoundsLs.Clear();
        m_deathPeopleDic.Clear();
        m_deathPeopleObjDic.Clear();
        if (m_battleScoreDataLs != null) {
            m_battleScoreDataLs.Clear();
        }
        if (m_killLs != null) {
            m_killLs.Clear();
        }
        m_BattleResult = null;
    }

    /// <summary>
    /// 所有人已经进入末日联赛
    /// </summary>
    protected virtual void EnterBattle() {

    }

    /// <summary>
    /// Adds the object to the friend or enemy auto-focus list and tags it to match, then records it
    /// for the rid so AddDeathPeople can take it out again on the next death; HandlePlayerRevive
    /// calls this on a non-stealth revive.
    /// </summary>
    public virtual void RemoveAutoAttackObj(CRTPVPPlayerData playerData, GameObject go) {
        // Side is decided by CheckIsSameGroup, which also receives the local account level and the
        // player's level, not by group equality alone.
        if (RealTimePVPSys.Instance.m_data.CheckIsSameGroup(RealTimePVPSys.Instance.m_data.m_selfGroup, playerData.m_group, CAccMgr.Instance.Level, playerData.Level)) {
            CAutoFocusTarget.m_friendTarget.Add(go);
            go.tag = "Friend";
        }
        else {
            CAutoFocusTarget.m_monsterTarget.Add(go);
            go.tag = "Enemy";
        }

        // Removing first keeps one object per rid; Dictionary.Add on an existing key would throw
        // ArgumentException.
        if (m_deathPeopleObjDic.ContainsKey(playerData.m_rid)) {
            m_deathPeopleObjDic.Remove(playerData.m_rid);
        }
        m_deathPeopleObjDic.Add(playerData.m_rid, go);
    }

    /// <summary>
    /// Takes the object out of the friend or enemy list chosen by plain group equality and sets its
    /// tag; unlike AddDeathPeople it leaves m_deathPeopleObjDic untouched, and a null object is
    /// ignored.
    /// </summary>
    public virtual void RemoveLevelObj(CRTPVPPlayerData playerData, GameObject go) {
        if (go == null) {
            return;
        }

        if (playerData.m_group == RealTimePVPSys.Instance.m_data.m_selfGroup) {
            CAutoFocusTarget.m_friendTarget.Remove(go);
            go.tag = "Friend";
        }
        else {
            CAutoFocusTarget.m_monsterTarget.Remove(go);
            go.tag = "Enemy";
        }
    }

    /// <summary>
    /// Multiplies the MaxHP total scale by constant 806026, so a scale of 1.0 and a constant of 2
    /// gives 2.0, then sets current HP to m_maxHP truncated to a long, leaving the creature at full
    /// health.
    /// </summary>
    protected virtual void HandleHPScale(CreatureData cdata) {
        cdata.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, cdata.GetDoubleAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale) * ConstantsData.GetValue(806026));
        cdata.m_currentHP = (long)cdata.m_maxHP;
    }

    /// <summary>
    /// 有人进入游戏
    /// </summary>
    /// <param name="msg"></param>
    protected virtual void HandleOhterEnter(SCPackage msg) {
        // Only the battlefield mode handles enter pushes here; every other mode returns.
        if (PVPTtype != RealTimePVPSys.EnumRTPVPType.ERPT_BattleField) {
            return;
        }

        if (msg.body != null &&
            msg.body.battleEnterPush != null) {
            // The null check on units sits in the loop condition, so a null list just skips the
            // loop.
            for (int i = 0; msg.body.battleEnterPush.units != null && i < msg.body.battleEnterPush.units.Count; i++) {
                CRTPVPPlayerData playerData = null;
                UnitDetailInfo player = msg.body.battleEnterPush.units[i];
                bool newOne = false;
                // Birth id is taken from the unit's country for every unit, but only AddPlayer
                // uses it, so it matters only for players not yet known.
                int otherBirthID = CCountryBorderPVPSys.Instance.GetOtherBorthID(player.detailInfo.countryInfo.country);


                // Unknown rids are added and get their effect controller flag; known rids only
                // have their basic info, detail info and status refreshed.
                if (!RealTimePVPSys.Instance.m_data.CheckHasPlayer(player.basicInfo.rid)) {
                    newOne = true;
                    playerData = RealTimePVPSys.Instance.m_data.AddPlayer(player.basicInfo, player.detailInfo, player.team, otherBirthID, 1, player.status, player.zname, player.hide_time, false,CRTPVPPlayerData.EnumPlayerType.EPG_Player);
                    RealTimePVPSys.Instance.SetPlayerFXControllerFlag(playerData);
                }
                else {
                    playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(player.basicInfo.rid);

                    if (playerData != null) {
                        playerData.UpdateData(player.basicInfo, player.detailInfo, player.status);
                    }
                }

                // newOne is declared inside the loop, so each preload callback captures its own
                // value; only players added in this push have their head label object destroyed
                // when loading finishes.
                CPreloadSys.Instance.AddRTPVPLoadItem(player.basicInfo, player.detailInfo, () => {
                    if (newOne) {
                        RealTimePVPSys.Instance.m_headLabelObjectMgr.DestroyObject(player.basicInfo.rid);
                    }
                });
            }

            // Level loading is triggered once per push and only when the push held at least one
            // unit.
            if (msg.body.battleEnterPush.units != null && (msg.body.battleEnterPush.units.Count) > 0) {
                // 所有信息或取完成，开始生成对象
                RealTimePVPSys.Instance.m_data.UpdateLodingLevel(true);
            }
        }
    }

    /// <summary>
    /// Handles a single rid (0 means none) and then the rids list; the leave event is raised before
    /// PlayerLeave so listeners still get the player data, which is null for an unknown rid. Only
    /// the list path also drops the death countdown.
    /// </summary>
    void HandlePlayerLeave(SCPackage msg) {
        if (RealTimePVPSys.Instance.m_currentRTPTPType != PVPTtype || msg == null || msg.body == null || msg.body.chanllengeQuitPush == null) {
            return;
        }
        if (msg.body.chanllengeQuitPush.rid != 0) {
            CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.chanllengeQuitPush.rid);
            EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleLeave, playerData);

            RealTimePVPSys.Instance.m_data.PlayerLeave(msg.body.chanllengeQuitPush.rid);
        }
        for (int i = 0; i < msg.body.chanllengeQuitPush.rids.Count; i++) {
            CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.chanllengeQuitPush.rids[i]);
            EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleLeave, playerData);

            RealTimePVPSys.Instance.m_data.PlayerLeave(msg.body.chanllengeQuitPush.rids[i]);
            RemoveDeathPeople(msg.body.chanllengeQuitPush.rids[i]);
        }
    }

    #region 击杀
    /// <summary>
    /// Example with constant 806007 equal to 3: death counts 3, 6 and 9 give a free revive and 4
    /// does not. A missing push, score list or own score clears the flag.
    /// </summary>
    protected void SetFreeRevive(SCBattleKillPush data) {
        if (data == null ||
            data.new_scores == null) {
            m_getFreeRelive = false;
            return;
        }

        ChanllengeObjectScore score = data.new_scores.Find((findvalue) => {
            return findvalue.rid == CAccMgr.Instance.RID;
        });

        if (score == null) {
            m_getFreeRelive = false;
            return;
        }

        m_getFreeRelive = score.acc_dead % (int)ConstantsData.GetValue(806007) == 0;
    }

    /// <summary>
    /// The killer check comes first, so a player who is both killer and assister gets the full
    /// credit. An assister's share is truncated: 45 credit with a 0.5 multiplier gives 22. Only a
    /// positive amount shows the pickup popup for item 100330.
    /// </summary>
    protected void HandleHonor(SCBattleKillPush data) {
        if (data != null) {
            int honor = 0;
            if (data.killer == CAccMgr.Instance.RID) {
                honor = data.add_credit;
            }
            else if (data.assister.Contains(CAccMgr.Instance.RID)) {
                honor = (int)(data.add_credit * ConstantsData_806080);
            }
            if (honor > 0) {
                DropItem item = new DropItem(100330, honor);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, item, false);
            }
        }
    }

    /// <summary>
    /// The fourth argument is 0 for a free revive and 1 otherwise; the flag is cleared after each
    /// call, so the next window needs a new kill push before it can be free again.
    /// </summary>
    public virtual void ShowPVPAliveWindow() {
        if (m_GameOver) {
            return;
        }

        if (m_getFreeRelive) {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "new_pvp_alive_ui_window");
        }
        else {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 1, "new_pvp_alive_ui_window");
        }

        m_getFreeRelive = false;
    }

    #endregion

    #region serve
    /// <summary>
    /// 结算
    /// </summary>
    /// <param name="push"></param>
    private string GetResultLuaString(SCBattleResultPush push) {
        string result = "";

        result += "{\n";
        result += "mvp = " + push.mvp + ",\n";
        result += "winner = " + push.winner + ",\n";
        result += "members = {\n";
        for (int i = 0; i < push.members.Count; i++) {
            var item = push.members[i];

            result += "{\n";
            result += " rid = " + item.rid + ",\n";
            result += " assist = " + item.assist + ",\n";
            result += " dead = " + item.dead + ",\n";
            result += " kill = " + item.kill + ",\n";
            result += " rank_score = " + item.rank_score + ",\n";
            result += " new_rank_score = " + item.new_rank_score + ",\n";
            result += " score = " + item.score + ",\n";
            result += " new_rank = " + item.new_rank + ",\n";
            result += " first_credit = " + item.first_credit + ",\n";
            result += " vip = " + item.vip + ",\n";
            result += " add_credit = " + item.add_credit + ",\n";
            result += " timeRate = " + item.fight_time + ",\n";
            result += "},\n";
        }
        result += "},\n";
        result += "}";

        return result;
    }

    /// <summary>
    /// m_GameOver is set before any check, so even a push for another mode or state blocks later
    /// revive windows and quit messages. In the game state with a matching mode, the Lua string is
    /// raised as an event and the connection is closed; otherwise the push is kept in
    /// m_BattleResult.
    /// </summary>
    void HandleResult(SCPackage msg) {
        m_GameOver = true;
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            RealTimePVPSys.Instance.m_currentRTPTPType == PVPTtype) {
            if (msg != null &&
            msg.body != null &&
            msg.body.battleResultPush != null) {
                EventSys.Instance.AddEventNow(EEventType.RTBattle_Result, GetResultLuaString(msg.body.battleResultPush));
                RealTimePVPSys.Instance.CloseConnect();
            }
        }
        else {
            m_BattleResult = msg.body.battleResultPush;
        }
    }

    /// <summary>
    /// 有人复活
    /// </summary>
    /// <param name="msg"></param>
    protected void HandlePlayerRevive(SCPackage msg) {
        // Handles a revive of any player in the matching mode, including the local one.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == PVPTtype &&
            msg != null &&
            msg.body != null &&
            msg.body.battleRelivePush != null) {
            if (m_deathPeopleDic.ContainsKey(msg.body.battleRelivePush.rid)) {
                m_deathPeopleDic.Remove(msg.body.battleRelivePush.rid);
            }
            Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(msg.body.battleRelivePush.rid);
            if (creature != null) {
                (creature as CRTPVPPlayer).HandleReAlive(msg.body.battleRelivePush.type, msg.body.battleRelivePush.invisible == 1);
                RealTimePVPSys.Instance.m_data.HandleRevive(msg.body.battleRelivePush.rid, msg.body.battleRelivePush.type);
                RemoveDeathPeople(msg.body.battleRelivePush.rid);
                CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.battleRelivePush.rid);
                if (playerData != null) {
                    playerData.m_createLoadingController.SendUpdateHPMessage();
                }

                // Stealth revive: hide time is set to now plus the stealth time, and the player is
                // forced idle and invincible; one timer ends invincibility after InvincibleTime
                // multiplied by TIME_RATIO, while the stealth timer uses CountryStealthTime cast
                // to int with no ratio.
                if (msg.body.battleRelivePush.invisible == 1) { // 进入隐身
                    CRTPVPPlayerData rtpd = RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.battleRelivePush.rid);
                    if (rtpd != null) {
                        rtpd.HideTime = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.CountryStealthTime);

                        rtpd.m_rtPlayer.CreatureState = Creature.CreatureGameState.CGS_Idle;
                        rtpd.m_rtPlayer.m_animMgr.PlayIdle(1);
                        rtpd.m_rtPlayer.SetIsInvincible(true);
                        TimerSys.Instance.AddTimerEventByLeftTime(() => {
                            // This timer has no sequence check, so an earlier invincibility timer
                            // can end a later revive's invincibility.
                            if (rtpd != null && rtpd.m_createLoadingController != null) { // 隐身时间比无敌时间短的情况
                                rtpd.m_rtPlayer.SetIsInvincible(false);
                            }
                        }, ConstantsData.GetValue(EnumConstants.InvincibleTime) * Constants.TIME_RATIO);


                        // View mode 0 hides the player; the timer below restores mode 15 when
                        // stealth ends.
                        rtpd.m_createLoadingController.ShowPlayerView(0);
                        // Every stealth revive bumps the sequence and the timer captures the new
                        // value, so an older timer is ignored. Example: seq 4 becomes 5 and timer
                        // A captures 5; a second revive makes it 6, and A sees 5 != 6 and leaves
                        // the player hidden.
                        rtpd.m_invisibleSeq++;
                        int localInvisibleSeq = rtpd.m_invisibleSeq;
                        TimerSys.Instance.AddTimerEventByLeftTime(() => {
                            if (rtpd != null && rtpd.m_createLoadingController != null && localInvisibleSeq == rtpd.m_invisibleSeq) {
                                rtpd.m_createLoadingController.ShowPlayerView(15);
                            }
                        },(int)ConstantsData.GetValue(EnumConstants.CountryStealthTime));

                        EventSys.Instance.AddEventNow(EEventType.Country_remove_lock, rtpd);
                    }
                }
                else {
                    // Non-stealth revive: the scene object goes back into the focus lists and
                    // m_deathPeopleObjDic, then the resurrect effect plays.
                    RemoveAutoAttackObj(playerData, playerData.m_gb);
                    (creature as CRTPVPPlayer).AddCountryResurrectFx();
                }
            }
        }

    }

    /// <summary>
    /// 自己复活
    /// <paramref name="type">
    /// 复活类型
    /// 1: 免费
    /// 2: 荣誉
    /// 3: 钻石
    /// 4: 归来模式复活
    /// 5：国境争锋回城
    /// 6：离线-国境争锋(原地满血复活)
    /// </paramref>
    /// </summary>
    protected virtual void HandleSelfRevive(double type, bool isStealth) {
        // Proceeds only when the mode matches and the local player is missing or dead; a null
        // m_player does not block the request. On ERRNO_NOT_DEADED while the in-place revive
        // window is open, the reply is treated as a free, non-stealth revive so the local state
        // still recovers.
        if (RealTimePVPSys.Instance.m_currentRTPTPType != PVPTtype) {
            return;
        }

        if (CPlayer.GetSelf().m_player != null &&
            CPlayer.GetSelf().m_player.CreatureState != Creature.CreatureGameState.CGS_Death) {
            return;
        }
        int invisible = isStealth ? 1 : 0;
        CSPackageBody req = new CSPackageBody();
        req.battleRelive = new CSBattleRelive();
        req.battleRelive.type = (int)type;
        req.battleRelive.invisible = invisible;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_BATTLE_RELIVE,
                                                req,
                                                (SCPackage msg) => {
                                                    HandleAliveCallBack((int)type, req.battleRelive.invisible == 1, msg.body.battleRelive);
                                                },
                                                (msg) => {
                                                    if (msg != null &&
                                                        msg.head != null &&
                                                        msg.head.errno == CS_ERRNO.ERRNO_NOT_DEADED &&
                                                        TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "country_resurgence_ui_window")) {
                                                        HandleAliveCallBack(1, false);
                                                    }
                                                });
    }

    /// <summary>
    /// Order matters: buffs are stripped before the revive-type buffs are added, so the new ones
    /// survive; revive data and death tracking are reset before the HP bar refresh, and the
    /// Transfering state is synced before stealth or the effect starts.
    /// </summary>
    protected virtual void HandleAliveCallBack(int type, bool isStealth = false, SCBattleRelive reliveMsg = null) {
        CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf());

        // 恢复正常模式
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);

        // 设置自己对象不受水晶影响
        RealTimePVPSys.Instance.m_canEffectMaxHpEffect = true;
        RealTimePVPSys.Instance.m_data.HandleRevive(CAccMgr.Instance.RID, type);
        RemoveDeathPeople(CAccMgr.Instance.RID);

        // 强制刷新血条
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);


        // 添加增加属性buff
        switch (type) {
            // Free and honor revives add their constant-table buffs only outside country border
            // mode; there they add nothing.
            case 1: // 免费复活
                if (PVPTtype != RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder) {
                    AddBuffLs(806042, 806051);
                }
                break;

            case 2: // 荣誉复活
                if (PVPTtype != RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder) {
                    AddBuffLs(806062, 806071);
                    DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_BattleFileGoldRelive);
                }
                break;

            // Outside country border the constant-table buffs apply; inside it, buff 11000 is
            // added directly.
            case 3: // 钻石复活
                if (PVPTtype != RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder) {
                    DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_BattleFileDiamondRelive);
                    AddBuffLs(806052, 806061);
                } else {
                    CBuffSys.Instance.AddBuffToBuffSys(11000, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), BuffCauseType.None, 0);
                }
                break;

            // Return mode adds no buff; it only raises the event for going back to the safe area.
            case 4: // 归来模式
                EventSys.Instance.AddEventNow(EEventType.RTBattle_ReliveBackToSafeArea, null);
                break;
                
            // Types 5 and 6 add their fixed buffs in every mode, and type 6 also reports the
            // diamond revive click.
            case 5:
                CBuffSys.Instance.AddBuffToBuffSys(11010, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), BuffCauseType.None, 0);
                break;
            case 6:
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_BattleFileDiamondRelive);
                CBuffSys.Instance.AddBuffToBuffSys(11000, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), BuffCauseType.None, 0);
                break;
        }

        // Closes the window tied to this mode's revive flow; other modes close nothing.
        if (PVPTtype == RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder) {
            // 关闭原地复活窗口
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, false, 0, "country_resurgence_ui_window");
        }
        else if (PVPTtype == RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben) {
            // 关闭复活网络错误窗口
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_time_ui_window, RessType.RT_CommonWindow, false);
        }

        RealTimePVPSys.Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);

        if (isStealth) {
            // Stealth starts StealthWaitFrame frames later rather than in the same call.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() => {
                RealTimePVPSys.Instance.m_player.OnPlayerInStealth();
            }, StealthWaitFrame);
        }
        else {
            RealTimePVPSys.Instance.m_player.AddCountryResurrectFx();
        }

    }

    /// <summary>
    /// Reads every constant key from begin to end, both ends included, so (806042, 806051) reads 10
    /// keys; each value is a buff id, and 0 means no buff for that key. The local creature is
    /// fetched again for each buff.
    /// </summary>
    public void AddBuffLs(int begin, int end) {
        for (int i = begin; i <= end; i++) {
            int buff = (int)ConstantsData.GetValue(i);
            if (buff != 0) {
                CBuffSys.Instance.AddBuffToBuffSys(buff, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), BuffCauseType.None, 0);
            }
        }
    }

    /// <summary>
    /// Starts level loading for the players already recorded.
    /// </summary>
    public void InitOtherPlayer() {
        RealTimePVPSys.Instance.m_data.UpdateLodingLevel(true);
    }

    /// <summary>
    /// Returns "" when the rid has no player data, even for the local rid; for the local player the
    /// account name is used instead of RoleName.
    /// </summary>
    string GetPlayerName(long rid) {
        string name = "";
        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
        if (playerData != null) {
            if (rid == CAccMgr.Instance.RID) {
                name = CAccMgr.Instance.Name;
            }
            else {
                name = playerData.RoleName;
            }
        }

        return name;
    }

    /// <summary>
    /// Empty here; subclasses fill it in.
    /// </summary>
    protected virtual void HandleCountryBorderKill(SCPackage msg) { 
        
    }

    /// <summary>
    /// Empty here; subclasses fill it in.
    /// </summary>
    protected virtual void HandleCountryBorderRTMonsterKill(SCPackage msg) {
        
    }

    /// <summary>
    /// Nothing is shown unless the killer has a score entry and a non-empty colored name. A combo
    /// tip (combo_kill 2 to 5) and a streak tip can both fire: combo_kill 3 with acc_kill 4 shows
    /// texts 182066 and 182070 and queues two sounds, which play one second apart. acc_kill 2 has
    /// no streak tip.
    /// </summary>
    protected void HandleKillNotice(SCBattleKillPush data) {
        string killerName = "";
        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(data.killer);

        if (playerData != null) {
            killerName = playerData.GetColorNameByTeam();
        }

        ChanllengeObjectScore killerScore = data.new_scores.Find((findValue) => {
            return findValue.rid == data.killer;
        });

        if (killerScore == null) {
            return;
        }

        if (!string.IsNullOrEmpty(killerName)) {
            switch (killerScore.combo_kill) {
                case 2: // Double Kill
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182065, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_2sha);
                    break;
                case 3: // Triple Kill
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182066, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_3sha);
                    break;
                case 4: // Quadra Kill
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182067, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_4ha);
                    break;
                case 5: // Penta Kill
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182068, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_5sha);
                    break;
            }
            // A first kill counts as first blood only when kill_num summed over all scores is
            // exactly 1; then the method returns.
            if (killerScore.acc_kill == 1) {

                // The sum stops as soon as it passes 1, since only "exactly 1" matters.
                int totalKillNum = 0;
                for (int i = 0; i < data.new_scores.Count; i++) {
                    totalKillNum += data.new_scores[i].kill_num;
                    if (totalKillNum > 1) {
                        break;
                    }
                }

                if (totalKillNum == 1) {
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182064, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_1xue);
                    return;
                }
            }
            else {
                // Ten or more uses the same text and sound as exactly ten.
                if (killerScore.acc_kill >= 10) {
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182123, killerName));
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_10lian);
                }
                else {
                    switch (killerScore.acc_kill) {
                        case 3:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182069, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_3lian);
                            break;
                        case 4:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182070, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_4lian);
                            break;
                        case 5:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182071, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_5lian);
                            break;
                        case 6:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182119, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_6lian);
                            break;
                        case 7:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182120, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_7lian);
                            break;
                        case 8:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182121, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_8lian);
                            break;
                        case 9:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182122, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_9lian);
                            break;
                        case 10:
                            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayComboKillTips, TextData.GetText(182123, killerName));
                            m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_10lian);
                            break;
                    }


                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the score list from the push's new_scores and raises it together with a kill info
    /// made from the same push; the mode and null checks come first, so the list is left unchanged
    /// for other modes.
    /// </summary>
    protected void UpdateBattleData(SCBattleKillPush data) {
        if (RealTimePVPSys.Instance.m_currentRTPTPType != PVPTtype) {
            return;
        }

        if (data == null) {
            return;
        }

        if (m_battleScoreDataLs == null) {
            m_battleScoreDataLs = new List<RealTimePvpSysPlayerUIInfo>();
        }
        else {
            m_battleScoreDataLs.Clear();
        }


        for (int i = 0; i < data.new_scores.Count; i++) {
            m_battleScoreDataLs.Add(new RealTimePvpSysPlayerUIInfo(data.new_scores[i]));
        }

        RealTimePvpSysKillUIInfo killUIInfo = new RealTimePvpSysKillUIInfo(data);
        EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayerEnter, m_battleScoreDataLs, killUIInfo);

    }

    // 战场死亡玩家处理
    List<long> m_needRemoveDeathPeopleKeyLs = new List<long>();
    /// <summary>
    /// Countdowns advance only in real-time PVP outside country border mode; there, entries wait
    /// for a revive or leave. Keys are collected first and removed after the foreach because
    /// changing a Dictionary while enumerating it throws InvalidOperationException.
    /// </summary>
    void UpdateDeathPeople() {
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState() && !RealTimePVPSys.Instance.CheckIsCountryBorder()) {
            m_needRemoveDeathPeopleKeyLs.Clear();

            foreach (var info in m_deathPeopleDic) {
                if (info.Value.CheckNeedDispear(Time.deltaTime)) {
                    m_needRemoveDeathPeopleKeyLs.Add(info.Key);
                }
            }

            for (int i = 0; i < m_needRemoveDeathPeopleKeyLs.Count; i++) {
                m_deathPeopleDic.Remove(m_needRemoveDeathPeopleKeyLs[i]);
            }
        }
    }

    /// <summary>
    /// An unknown rid is ignored.
    /// </summary>
    protected void RemoveDeathPeople(long rid) {
        if (m_deathPeopleDic.ContainsKey(rid)) {
            m_deathPeopleDic.Remove(rid);
        }
    }

    /// <summary>
    /// Drops all countdowns without touching the focus lists or m_deathPeopleObjDic.
    /// </summary>
    public void RemoveAllDeathPeople() {
        m_deathPeopleDic.Clear();
    }

    /// <summary>
    /// 添加死亡对象
    /// </summary>
    /// <param name="rid"></param>
    protected void AddDeathPeople(long rid) {
        // A rid already tracked is ignored, so death handling runs once per death. The countdown
        // is added before the creature lookup, so it runs even when no creature exists; for the
        // local player the HP bar is refreshed and open windows are closed.
        if (!m_deathPeopleDic.ContainsKey(rid)) {
            m_deathPeopleDic.Add(rid, new CDeathPeople(rid));
            Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
            if (creature == null) {
                return;
            }
            creature.HandleDeath();
            creature.m_creatureData.m_currentHP = 0;
            if (rid == CAccMgr.Instance.RID) {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                TortaDorWindowMgr.Instance.CloseOpenedWindow();
            }
            CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
            // The list is chosen by plain group equality, the same rule RemoveLevelObj uses.
            if (m_deathPeopleObjDic.ContainsKey(rid) && playerData != null) {
                GameObject go = m_deathPeopleObjDic[rid];
                if (playerData.m_group == RealTimePVPSys.Instance.m_data.m_selfGroup) {
                    CAutoFocusTarget.m_friendTarget.Remove(go);
                }
                else {
                    CAutoFocusTarget.m_monsterTarget.Remove(go);
                }
                m_deathPeopleObjDic.Remove(rid);
            }
        }
    }

    /// <summary>
    /// The loop always breaks after the first item, so at most one sound, the one at index 0, plays
    /// per frame. Example: queue [a, b] with the timer at 1.2 plays a and resets to 0, and b plays
    /// once at least one more second has passed.
    /// </summary>
    void UpdateKillSouds() {
        if (m_needPlayKillSoundsLs != null) {
            m_killSoudsPlayDeltaTime += Time.deltaTime;
            for (int i = 0; i < m_needPlayKillSoundsLs.Count; i++) {
                if (m_killSoudsPlayDeltaTime >= M_KILL_SOUNDS_PLAY_OFFSET_TIME) {
                    SoundManager.instance.PlaySound(m_needPlayKillSoundsLs[i]);
                    m_needPlayKillSoundsLs.RemoveAt(i);
                    m_killSoudsPlayDeltaTime = 0;
                }
                break;
            }
        }
    }

    /// <summary>
    /// 获取战场奖励道具
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public List<Item> GetBattlePriceItem(int rank, int rid) {
        // Looks up the prize row by rank with type 2; each item count is num + efficient × level,
        // so 10 + 2 × 30 = 70. The level is the local account's unless rid names another known
        // player; a missing row gives an empty list.
        BattlePrizeID key = new BattlePrizeID();
        key.rank = rank;
        key.type = 2;
        List<Item> ls = new List<Item>();
        var tb = (ResBattlePrize)ResourceSys.Instance.GetEntry<ResBattlePrizeList>(key);
        if (!NullUtil.IsNull(tb)) {
            for (int i = 0; i < tb.prizeitem.Count; i++) {
                int level = CAccMgr.Instance.Level;
                if (rid != CAccMgr.Instance.RID) {
                    CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
                    if (player != null) {
                        level = player.Level;
                    }
                }

                var res = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(tb.prizeitem[i].id);
                var count = tb.prizeitem[i].num + tb.prizeitem[i].efficient * level;
                ls.Add(new Item(count, res));
            }
        }
        return ls;
    }

    /// <summary>
    /// The connection is closed only in the quit callback, after the server side has handled the
    /// quit.
    /// </summary>
    protected virtual void ExiteGame() {
        RealTimePVPSys.Instance.SendPVPQuit(() => {
            RealTimePVPSys.Instance.CloseConnect();
        });
    }

    /// <summary>
    /// In country border mode, a country border system enters portal 4003 instead of quitting;
    /// otherwise the quit is sent only while the battle is not over.
    /// </summary>
    protected virtual void HandleExitGame() {

        if (!RealTimePVPSys.Instance.CheckIsRTPVPState() ||
             PVPTtype != RealTimePVPSys.Instance.m_currentRTPTPType) {
            return;
        }

        if (this is CCountryBorderPVPSys && RealTimePVPSys.Instance.CheckIsCountryBorder()) {
            CCountryBorderPVPSys.Instance.EnterPortal(4003, false);
            return;
        }

        if (!m_GameOver) {
            ExiteGame();
        }
    }

    #endregion
    #endregion

    #region 类

    /// <summary>
    /// Countdown for one death; player data is looked up once at construction and may be null.
    /// </summary>
    public class CDeathPeople {
        public CRTPVPPlayerData m_rtpd { get; private set; }
        public float m_leftTime { get; private set; }

        public CDeathPeople(long rid) {
            m_rtpd = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
            // The start value is read from constant 806022 and counted down with Time.deltaTime,
            // so it is in seconds.
            m_leftTime = ConstantsData.GetValue(806022);
        }

        /// <summary>
        /// 是否需要直接显示
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool CheckNeedDispear(float time) {
            // When there is no player data or scene object, the entry is dropped at once.
            if (m_rtpd == null || m_rtpd.m_gb == null) {
                return true;
            }
            // Example: 3 seconds left at 0.02 per frame expires after about 150 frames;
            // HandleToZero then runs on the player component and the entry is removed.
            m_leftTime -= time;
            if (m_leftTime < 0) { // 时间到，显示
                CRTPVPPlayer cRTPVPPlayer = m_rtpd.m_gb.GetComponent<CRTPVPPlayer>();
                if (cRTPVPPlayer != null) {
                    cRTPVPPlayer.HandleToZero();
                }

                return true;
            }

            return false;
        }
    }
    #endregion
}
