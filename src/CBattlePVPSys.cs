/// <summary>
/// 战场pvpSys
/// </summary>
using System.Collections.Generic;
using tortador;
using UnityEngine;

/// <summary>
/// Battlefield mode of the multiplayer PvP system. The begin event carries the server address, a
/// successful connection leads into EnterBattle, and the registered pushes drive the countdown and
/// the kills.
/// </summary>
public class CBattlePVPSys : MultiPlayerPVPBaseSys
{
    static public CBattlePVPSys Instance { get; private set; }

    /// <summary>
    /// HandleKill compares the live real-time type with PVPTtype and ignores kill pushes from any
    /// other mode.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        PVPTtype = RealTimePVPSys.EnumRTPVPType.ERPT_BattleField;
        base.Init();
    }

    protected override void SetEvtListener()
    {
        // The battle's revive, leave and exit events, as each multiplayer PvP system's.
        base.SetEvtListener();
        // p1 must hold the server IP as a string and p2 the port as a boxed double; otherwise the
        // casts throw InvalidCastException.
        EventSys.Instance.AddHander(EEventType.RTBattle_Begin, delegate(EEventType eventid, object p1, object p2)
        {

            TortaDorTools.PvpDebug(p1, p1.GetType(), p2, p2.GetType());
            StartBattle((string)p1, (double)p2);
        });
    }

    /// <summary>
    /// The port arrives as a double and is truncated to int. EnterBattle runs only if the
    /// connection reports success, and RegPvpNetMsg is handed to CreateConnect along with the
    /// result callback.
    /// </summary>
    void StartBattle(string ip,double port)
    {
        TortaDorTools.PvpDebug("ip",ip,"port",port);
        RealTimePVPSys.Instance.CreateConnect(ip, (int)port, delegate(bool isConnected) 
        {
            if(isConnected)
            {
                EnterBattle();
            }
        },RegPvpNetMsg);
    }

    protected override void EnterBattle()
    {
        // Any result from an earlier battle is cleared before the enter request is sent.
        m_BattleResult = null;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_BATTLE_ENTER, null, delegate(SCPackage msg) 
        {     
            if(msg.body != null && msg.body.battleEnter != null)
            {
                // The first callback applies HandleHPScale to each CreatureData that StartNewPVP
                // passes; the second applies it to the local player.
                RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_BattleField, (cdata) =>
                {
                    HandleHPScale((CreatureData)cdata);
                }, () =>
                {
                    HandleHPScale(CPlayer.GetSelf());
                });

                // Every unit, the local player included, is added to the fight data with its team,
                // index and status; only units whose rid differs from the account's are set up as
                // other players.
                if (msg.body.battleEnter.units != null)
                {
                    for (int i = 0; i < msg.body.battleEnter.units.Count; i++)
                    {
                        UnitDetailInfo unitInfo = msg.body.battleEnter.units[i];
                        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.AddPlayer(unitInfo.basicInfo, unitInfo.detailInfo, unitInfo.team, unitInfo.index, 1, unitInfo.status, unitInfo.zname, 0, false, CRTPVPPlayerData.EnumPlayerType.EPG_Player);
                        RealTimePVPSys.Instance.SetPlayerFXControllerFlag(playerData);
                        // The other fighters are shown once this side is ready (as the solo fight's opponent).
                        if (unitInfo.basicInfo.rid != CAccMgr.Instance.RID)
                        {
                            RealTimePVPSys.Instance.InitOtherPlayer(unitInfo.basicInfo.rid);
                        }
                    }
                }

                // The card team stored under key 19, when present, becomes the current fight card
                // team.
                if (CCardSys.Instance.m_cardTeamList.ContainsKey(19))
                {
                    CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[19]);
                }

                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1f);
                LoadingState.IsNeedStopBg = true;
                // The scene left is recorded (as the arena's start does), so leaving the battlefield returns to it.
                EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
                EventSys.Instance.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, RealTimePVPSys.Instance.m_data.GetMapNameByType(RealTimePVPSys.EnumRTPVPType.ERPT_BattleField));
                // A real-time fight, as the duel's: no dungeon finish for it (the fallen fighter's death timer).
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_RTPVP);

                DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Battle_PVP, 10601);

            }
            // These two steps run even when the reply has no battleEnter body, so the base
            // instance points at this system and the score info is requested either way.
            MultiPlayerPVPBaseSys.Instance = this;
            //请求战场积分信息（开局拉取
            RealTimePVPSys.Instance.ReqSingleChallengeWarInfo(true);

        });
    }

    /// <summary>
    /// Adds the battlefield countdown and kill pushes on top of the base registrations.
    /// </summary>
    protected override void RegPvpNetMsg()
    {
        base.RegPvpNetMsg();
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_PVP_CMD_BATTLE_COUNT_DOWN, HandlePvpEndTimeOut);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_PVP_CMD_BATTLE_KILL, HandleKill);
    }

    #region event handle

    /// <summary>
    /// Acts only while the battlefield war is current and the push carries a positive end time.
    /// </summary>
    void HandlePvpEndTimeOut(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.CheckIsBattleWar() && msg != null && msg.body != null && msg.body.battleCountDown != null)
        {
            if (msg.body.battleCountDown.time > 0)
            {
                // The end time minus the current time is rounded to whole seconds, then held
                // between 1 and the configured limit. For example, 1000.3 − 990.0 = 10.3, and
                // adding 0.5 gives 10.8, which truncates to 10. A past end time giving −2.0
                // becomes (int)(−1.5) = −1, which is raised to 1.
                int leftTime = (int)((float)(msg.body.battleCountDown.time - TimerSys.Instance.GetCurrentDoubleTime()) + 0.5f);
                leftTime = Mathf.Max(1, leftTime);
                leftTime = Mathf.Min(leftTime, (int)ConstantsData.GetValue(806101));
                EventSys.Instance.AddEventNow(EEventType.RTBattle_WarEnd, leftTime.ToString());
            }
        }
    }

    void HandleKill(SCPackage msg)
    {
        // 死亡丶复活
        if (RealTimePVPSys.Instance.m_currentRTPTPType == PVPTtype)
        {
            if (msg != null && msg.body != null && msg.body.battleKillPush != null)
            {

                // Local death handling and the revive step wait for m_seftReady; the score, notice
                // and honor updates below run either way.
                if (RealTimePVPSys.Instance.m_seftReady)
                {
                    RealTimePVPSys.Instance.m_data.GetCreatureByRid(msg.body.battleKillPush.be_kill).HandleDeath();
                }
                // Only the local player's own death leads to SetFreeRevive; deaths of others go to
                // the death list instead.
                if (msg.body.battleKillPush.be_kill == CAccMgr.Instance.RID)
                {
                    if (RealTimePVPSys.Instance.m_seftReady)
                    {
                        SetFreeRevive(msg.body.battleKillPush);
                    }
                }
                else
                {
                    // Any death entry already kept for that fighter is removed before
                    // AddDeathPeople is called for them again.
                    if (m_deathPeopleDic.ContainsKey(msg.body.battleKillPush.be_kill))
                    {
                        m_deathPeopleDic.Remove(msg.body.battleKillPush.be_kill);
                    }
                    AddDeathPeople(msg.body.battleKillPush.be_kill);
                }
                UpdateBattleData(msg.body.battleKillPush);
                HandleKillNotice(msg.body.battleKillPush);
                HandleHonor(msg.body.battleKillPush);

            }
        }
    }
    #endregion
}
