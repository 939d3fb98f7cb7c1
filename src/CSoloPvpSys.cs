/*
 * Runs the one-on-one real-time PVP challenge flow: sending an invite, answering or auto-declining
 * incoming invites, starting the fight once either side accepts, and ending it on a result, a quit
 * or a failed ready check. Init registers event-system handlers and the main invite pushes once.
 * The result push and pet pushes are registered through RealTimePVPSys.CreateConnect each time a
 * fight connects. Invite state is kept in m_curInviteName, m_curInviteRID and m_curInviteZid and
 * is matched against accepted and rejected pushes, while m_isWaitState and m_isInFight decide
 * whether a new invite may be shown. Dialogs use the shared static fields of HandleErrorWindow, so
 * each step rewrites its text, OK/No callbacks and countdown around opening the error window.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class CSoloPvpSys : ISystem 
{
	/// <summary>
	/// Set in Init; other code reaches this system through it.
	/// </summary>
	public static CSoloPvpSys Instance;
    /// <summary>
    /// Name, RID and zone of the current invite partner, meaning the opponent of an outgoing invite
    /// or the sender of an incoming one. Accepted and rejected pushes are dropped unless their rid
    /// matches m_curInviteRID. m_curInviteZid is only filled from an incoming push.
    /// </summary>
    public string m_curInviteName;
    public long m_curInviteRID;
    public int m_curInviteZid;
    /// <summary>
    /// True from StartSingleChallenge until FinishFight or a failed connect. HandleResult acts only
    /// while it is set, and CheckCanAcceptSingleChallenge refuses invites while it is set.
    /// </summary>
    public bool m_isInFight;
    /// <summary>
    /// True while an invite dialog is pending in either direction, which makes
    /// CheckCanAcceptSingleChallenge decline further invites. It is cleared by the No button, the
    /// reply's parameterless callback, StartSingleChallenge, FinishFight or Reset.
    /// </summary>
    bool m_isWaitState;
    /// <summary>
    /// Set by the RTPVP_BattleBegin event and cleared when a new challenge starts and on Reset.
    /// </summary>
    public bool m_isBattleBegin;

	public override void Init() 
	{
		Instance = this;
        m_isInFight = false;
		base.Init ();
		// Event handlers and the main invite pushes are registered once here. The result push is
		// registered per connection through RegPvpNetMsg.
		SetEventListener ();
		RegMainNetMsg();
	}

	void SetEventListener()
	{ 
		// Exiting the game during a solo fight sends a quit before the fight is finished.
		EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, delegate(EEventType eventID, object p1, object p2) {
			HandleExitGame();
		});
        EventSys.Instance.AddHander(EEventType.RTPVP_BattleBegin, delegate(EEventType eventID, object p1, object p2)
        {
            m_isBattleBegin = true;
        });
        // Ready success and failure events carry the server package in p1. Their handlers ignore
        // them unless the current real-time PVP type is solo.
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, delegate(EEventType eventid, object p1, object p2)
        {
            OnReqSingleChallengeReady((SCPackage)p1);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadFail, delegate(EEventType eventid, object p1, object p2)
        {
            OnReqSingleChallengeReadyFail((SCPackage)p1);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_EnemyReadyDone, delegate(EEventType eventid, object p1, object p2)
        {
            HandleEnemyReadyDone();
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, delegate(EEventType eventid, object p1, object p2)
        {
            HandleEnemyQuit((SCPackage)p1);
        });
	}

	void RegMainNetMsg()
	{
        // These three pushes stay registered for the whole session, so invites can arrive at any
        // time and are filtered by CheckCanAcceptSingleChallenge.
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH, OnSingleChallengePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED, OnSingleChallengeInviteAccepted);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED, OnSingleChallengeInviteRejected);
	}

	void RegPvpNetMsg()
	{
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_RESULT,HandleResult);
        PetSys.Instance.RegisterNetPush(); // the other's pet (its change, moves, inputs), as the country areas do
	}

	void HandleResult(SCPackage msg)
	{
		// FinishFight below clears m_isInFight, so a second result push for the same fight does
		// nothing.
		if(m_isInFight)
		{
            //先关游戏内聊天
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.chat_ui_window, false, 0, "");
			EventSys.Instance.AddEventNow (EEventType.RTPVP_CloseConnect,null,null);
			// The connection is closed before any window opens. The branches below only show
			// windows or play a death.
			FinishFight (false);

			var data = msg.body.chanllengeResult;

            TortaDorTools.PvpDebug("比赛结果win uid:" + data.winner + ",reason:" + data.reason);
			// winner is compared with the own RID: the first switch handles a win, the second a
			// loss. On a loss, a reason other than 1, 2 or 3 opens no window.
			if(data.winner == CAccMgr.Instance.RID)
			{
				switch(data.reason)
				{
					case 2:
						{
                            // On reason 2 the first creature in the enemy list plays its death
                            // instead of the end window opening here. An empty list or a null
                            // first entry skips it.
                            List<Creature> ls = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(true);
                            if (ls.Count > 0)
                            {
                                Creature creature = ls[0];
                                if (creature != null)
                                    creature.HandleDeath();
                            }
						}
						break;
					default:
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window,RessType.RT_FightWindow, true, 1, "", null);
						TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.play_ui_window, false, 0, "");
						break;
				}
			}
			else
			{
				switch(data.reason)
				{
					case 1:
						// Reason 1 on a loss first shows a message box. The lose window opens only
						// when its OK is pressed.
						HandleErrorWindow.m_contentStr = TextData.GetText(173010);
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true, 0, "", null);
						
						HandleErrorWindow.m_noCallBack = null;
						HandleErrorWindow.m_okCallBack = delegate(object p1,object p2) {
							TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window,RessType.RT_FightWindow, true, 0, "", null);
							TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.play_ui_window, false, 0, "");
						};
						break;
					case 2:
						{
                            // Reason 2 on a loss plays the local player's death, if a player
                            // exists.
                            Creature player = RealTimePVPSys.Instance.m_player;
                            if (player != null)
								player.HandleDeath();
						}
						break;
					case 3:
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window,RessType.RT_FightWindow, true, 0, "", null);
						TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.play_ui_window, false, 0, "");
						break;
				}
			}
		}
	}

    public override void Reset()
    {
        // Only the three flags are cleared; the invite name and RIDs keep their values.
        base.Reset();
        m_isWaitState = false;
        m_isInFight = false;
        m_isBattleBegin = false;
    }

	public override void SysUpdate()
	{
        base.SysUpdate();
	}

    public int GetSingleChallengeTime()
    {
        // The cast to int truncates a fractional constant.
        return (int)ConstantsData.GetValue(805003);
    }


    //发起pvp挑战
    public void ReqSingleChallengeInvite(int opponentRID, string name, int zid = 0, NetMsgCallBack onSend = null)
    {
        // A self-invite is rejected with a tip before any state changes.
        if (opponentRID == CAccMgr.Instance.RID)
        {
            WindowRoot.ShowTips(173001);
            return;
        }

        if (!CheckCanRequestSingleChallenge())
            return;

        // Stored before sending, so accepted or rejected pushes for this opponent can be matched
        // by RID.
        m_curInviteName = name;
        m_curInviteRID = opponentRID;

        CSPackageBody package = new CSPackageBody();
		package.PVPChanllengeReq = new CSPVPChanllengeReq();
        package.PVPChanllengeReq.rid = opponentRID;
        package.PVPChanllengeReq.zid = (zid == CNetSys.Instance.getCurZoneNode().sid) ? 0 : zid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE, package,
        (msg) =>
        {
            // This callback runs on the server's answer; only then does the waiting dialog open
            // and m_isWaitState get set.
            if (onSend != null)
                onSend(msg);
            //屏蔽
            m_isWaitState = true;
            HandleErrorWindow.m_contentStr = TextData.GetText(173007, new string[] { m_curInviteName, HandleErrorWindow.m_countdown.ToString() });
            // The RID at send time is captured, so pressing No clears m_curInviteRID only if no
            // newer invite has replaced it. Once cleared, a later accepted push no longer matches.
            long curInviteRIDRecord = m_curInviteRID;
            HandleErrorWindow.m_noCallBack = delegate(object o1, object o2)
            {
                if (curInviteRIDRecord == m_curInviteRID)
                {
                    m_curInviteRID = 0;
                }
                HandleErrorWindow.m_contentStr = TextData.GetText(173008);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true, 0, "", null);
                m_isWaitState = false;
            };
            HandleErrorWindow.m_okCallBack = null;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true, 2, "", null);

            // The countdown is set after the window opens. On each tick the callback rebuilds the
            // text with the remaining count and raises UI_Msg_RefreshErrorContent.
            HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(805000);
            HandleErrorWindow.m_CountDownCB = delegate(object o1, object o2)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(173007, new string[] { m_curInviteName, HandleErrorWindow.m_countdown.ToString() });
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshErrorContent, null, null);
            };

        },true,
        (msg) =>
        {
            // If the send fails, a tip is shown with the text looked up by the response's error
            // number.
            WindowRoot.ShowTips(TextData.GetText((int)msg.head.errno));
        });
		
    }

    //收到挑战邀请
    void OnSingleChallengePush(SCPackage msg)
    {
        //判断是否可以弹框
        if (CheckCanAcceptSingleChallenge())
        {
            // An incoming invite gets half the countdown constant, truncated to int: a constant of
            // 25 gives 12.
            int timeout = (int)(ConstantsData.GetValue(805000) / 2);
            HandleErrorWindow.m_contentStr = TextData.GetText(173002, new string[] { msg.body.PVPChanllengePush.name,msg.body.PVPChanllengePush.name,msg.body.PVPChanllengePush.level.ToString(),msg.body.PVPChanllengePush.fight.ToString(),timeout.ToString()});
            // The sender replaces any earlier invite partner, so later accepted and rejected
            // pushes are matched against this sender.
            m_curInviteName = msg.body.PVPChanllengePush.name;
            m_curInviteRID = msg.body.PVPChanllengePush.rid;
            m_curInviteZid = msg.body.PVPChanllengePush.zid;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true, 1, "",null);

            m_isWaitState = true;

            // OK sends reply 1. m_isWaitState stays set until the reply's send callback starts the
            // challenge or its parameterless callback clears the flag.
            HandleErrorWindow.m_okCallBack = delegate(object o1, object o2)
            {
                ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid,1,msg.body.PVPChanllengePush.zid);
                
            };
            // No closes the dialog, sends reply 2 and clears the wait state at once.
            HandleErrorWindow.m_noCallBack = delegate(object o1, object o2)
            {

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,false,0,"");

                ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid,2,msg.body.PVPChanllengePush.zid);
                m_isWaitState = false;
                
            };

            HandleErrorWindow.m_countdown = timeout;
            HandleErrorWindow.m_CountDownCB = delegate(object o1, object o2)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(173002, new string[] { msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.level.ToString(), msg.body.PVPChanllengePush.fight.ToString(), HandleErrorWindow.m_countdown.ToString() });

                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshErrorContent, null, null);
            };
        }
        else
        {
            // An invite that cannot be shown is answered automatically with reply 3.
            // OnSingleChallengeInviteRejected on the inviting client shows text 173008 for it.
            ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid, 3, msg.body.PVPChanllengePush.zid); 
        }
    }

    //邀请响应部分
    public void ReqSingleChallengeInviteReply(long rid, int reply, int zid = 0, NetMsgCallBack onSend = null)
    {
        // Only a reply of 1 continues into the fight from the send callback. For replies 2 and 3
        // that callback does nothing, and onSend is never called. The parameterless callback
        // clears m_isWaitState.
        CSPackageBody package = new CSPackageBody();
        package.PVPChanllengeReply = new CSPVPChanllengeReply();
        package.PVPChanllengeReply.accept = reply;
        package.PVPChanllengeReply.rid = rid;
        package.PVPChanllengeReply.zid = zid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY, package,
        (msg) =>
        {
            if (reply == 1)
            {
                OnReqSingleChallengeInviteReply(msg);
                if (onSend != null)
                    onSend(msg);
            }
        },
            () =>
            {
                m_isWaitState = false;
            },true,
            false, null, true);
    }

    //挑战被接受
    public void OnSingleChallengeInviteAccepted(SCPackage msg)
    {
        // An acceptance for any RID other than the current invite's is ignored, including one
        // arriving after No set it to 0.
        if (m_curInviteRID != msg.body.PVPChanllengeAccepted.basicInfo.rid)
            return; 

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,false,0,"");

        // The value true marks this client as the inviter, which chooses the side numbers in
        // StartFight.
        StartSingleChallenge(msg.body.PVPChanllengeAccepted.basicInfo, msg.body.PVPChanllengeAccepted.detailInfo, msg.body.PVPChanllengeAccepted.ip, msg.body.PVPChanllengeAccepted.port, true);
    }

    //挑战被拒绝
    public void OnSingleChallengeInviteRejected(SCPackage msg)
    {
        // Same RID guard as for acceptance, so a rejection for a cancelled or replaced invite
        // shows nothing.
        if (m_curInviteRID != msg.body.PVPChanllengeReject.rid)
            return;

        // Replies 2 and 3 clear both callbacks and pick different texts. Any other reply value
        // reopens the window with whatever text and callbacks were left from before.
        if (msg.body.PVPChanllengeReject.reply == 2)
        {
            HandleErrorWindow.m_okCallBack = null;
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_contentStr = TextData.GetText(173003, new string[] { m_curInviteName });
        }
        else if (msg.body.PVPChanllengeReject.reply == 3)
        {
            HandleErrorWindow.m_okCallBack = null;
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_contentStr = TextData.GetText(173008, new string[] { m_curInviteName });
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true, 0, "",null);
    }

    //自己首先接受挑战
    void OnReqSingleChallengeInviteReply(SCPackage msg)
    {
        // The value false marks this client as the invited side.
        StartSingleChallenge(msg.body.PVPChanllengeReply.basicInfo, msg.body.PVPChanllengeReply.detailInfo, msg.body.PVPChanllengeReply.ip, msg.body.PVPChanllengeReply.port, false);
    }

    //开始真正挑战
    void StartSingleChallenge(Opponent bi,DetailInfo di,string ip,int port, bool selfInviter)
    {
        // The flags are set before connecting, so new invites are refused while the connection is
        // pending.
        m_isInFight = true;
        m_isWaitState = false;
        m_isBattleBegin = false;
        // The result handler is registered through the connect call. StartFight runs only when the
        // connection succeeds; on failure m_isInFight is cleared again.
        RealTimePVPSys.Instance.CreateConnect(ip, port, delegate(bool isConnected)
            {
                if (isConnected)
                {
                    StartFight(bi, di, selfInviter);
                }
                else
                {
                    m_isInFight = false;
                }
            }, RegPvpNetMsg);
    }

    void HandleEnemyQuit(SCPackage msg)
    {
        // Ignored unless the current real-time PVP type is solo. The opponent leaving shows the
        // same end window as a win.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
          
            FinishFight(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 1, "", null);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
        }
    }

    //开始战斗
    void StartFight(Opponent bi, DetailInfo di, bool seftInviter)
    {
        // The first delegate scales the enemy's HP from the enemy data it receives, and the second
        // scales the local player's. Both pass the opponent's fight value and level.
        RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_Solo, delegate(object enemyData)
        {
            CreatureData enemyCdata = enemyData as CreatureData;
            HandleHPScale(bi.fight, bi.level, enemyCdata, false);
        },
        delegate()
        {
            CreatureData selfCdata = CPlayer.GetSelf();
            HandleHPScale(bi.fight, bi.level, selfCdata, true);
        });
        // The inviter takes side 1 with 1001 and gives the opponent side 2 with 2001. The invited
        // client takes the opposite pair.
        RealTimePVPSys.Instance.m_data.AddSelf(seftInviter ? 1 : 2, seftInviter ? 1001 : 2001);
        RealTimePVPSys.Instance.m_data.AddPlayer(bi, di, seftInviter ? 2 : 1, seftInviter ? 2001 : 1001, 0, null, bi.name);
        RealTimePVPSys.Instance.InitOtherPlayer(bi.rid);
        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1.0f);
        LoadingState.IsNeedStopBg = true;
        // The scene left is recorded (as the arena's start does), so the result windows' return leads back to it.
        EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
        // Switches to the game state on the map chosen for solo PVP.
        EventSys.Instance.AddEvent (EEventType.ChangeGameState,JalvoLiaStateType.GameState,RealTimePVPSys.Instance.m_data.GetMapNameByType (RealTimePVPSys.EnumRTPVPType.ERPT_Solo));
		GameRoot.GetGameSystem<CFightInfoSys> ().setFightType (FightType.TYPE_RTPVP);

        // The ids of the combat cards in use are collected and sent as the current fight cards.
        List<CCardSys.CCard> usingcard = CCardSys.Instance.GetCombatUseCardLs();
        List<int> sendSv = new List<int>();
        //combat
        for (int i = 0; i < usingcard.Count; i++)
        {
            sendSv.Add(usingcard[i].m_id);
        }
        CCardSys.Instance.UpdateCurrentFightCard(sendSv);

        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DateEye_PVP_Ex);
    }

    /// <summary>
    /// The score always comes from the local player's combat values against enemyCP, whichever
    /// creature is scaled. Only the direction differs: own MaxHP is multiplied by the score, the
    /// enemy's is divided by it.
    /// </summary>
    void HandleHPScale(int enemyCP, int lv,CreatureData cdata, bool self)
    {
        //1v1战斗力要相抵消， 用selfData.affAttribute.AttackCP- selfData.currentCost最大攻击力的战斗力总和与selfData.affAttribute.currentCost卡组战斗力的差值
        //as(最大攻击力的战斗力总和-卡组战斗力+卡组真实力)/对手战斗力
        float score = (CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat()) * 1.0f / enemyCP;
        // The ratio is clamped between the 805006 and 805005 constants, then raised to the 805004
        // power. For example, totals of 1200 − 200 + 300 against an enemy CP of 1000 give 1.3; if
        // the bounds and power keep 1.3 and the coefficient is 1, own scale is 1.3 and the enemy's
        // about 0.77. A positive total over an enemyCP of 0 is infinity, which the upper clamp
        // cuts to the 805005 constant.
        score = Mathf.Max(ConstantsData.GetValue(805006), score);
        score = Mathf.Min(ConstantsData.GetValue(805005), score);
        score = Mathf.Pow(score, ConstantsData.GetValue(805004));
        float lvParam = 1;
        // The level row is the higher of the opponent's and own level, capped at 100. Levels 45
        // and 60 use row 60, and level 120 uses row 100.
        int lv2 = Mathf.Min(Mathf.Max(lv, CAccMgr.Instance.Level), 100);
        ResScoreSuppress resScore = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(lv2) as ResScoreSuppress;
        lvParam = resScore.Hpcoef;
        if (self)
        {
            cdata.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, lvParam * score, AttrChangeType.None);
        }
        else { cdata.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, lvParam / score, AttrChangeType.None);
        }
        // Current HP is refilled to the new maximum, so the fight begins at full health.
        cdata.m_currentHP = (long)cdata.m_maxHP;
    }

    void HandleExitGame()
    {
        // Outside solo PVP this returns without sending a quit.
        if (!RealTimePVPSys.Instance.CheckIsSolo())
            return;

        RealTimePVPSys.Instance.SendPVPQuit(delegate()
        {
            FinishFight(false);
        });
    }

	
	/// <summary>
	/// Common end of a fight, used by the result, enemy-quit, game-exit and failed-ready paths. It
	/// clears both flags and closes the PVP connection.
	/// </summary>
	public void FinishFight( bool result )
	{
        m_isInFight = false;
        m_isWaitState = false;
        RealTimePVPSys.Instance.CloseConnect();
	}

    //检查自己的玩家当前的情况，以判断是否可以申请单人挑战
    public bool CheckCanRequestSingleChallenge()
    {
        // When the Lua flag reports a PVP room, a tip is shown and the invite is not sent.
        if(SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
        {
            WindowRoot.ShowTips(182144);
            return false;
        }
        return true;
    }


    void OnReqSingleChallengeReady(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            // A null body or null chanllengeReady counts as not ready and takes the waiting
            // branch.
            if (msg.body != null && msg.body.chanllengeReady != null && msg.body.chanllengeReady.can_fight)
            {
                TortaDorTools.PvpDebug("can fight");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null, null);
            }
            else
            {
                TortaDorTools.PvpDebug("wait enemy");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_SelfReadyDone, null, null);
            }
        }
    }

    void OnReqSingleChallengeReadyFail(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            // Also ignored outside the real-time PVP state. The fight is finished only when the
            // lose dialog's OK is pressed.
            if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
                return;
            HandleErrorWindow.m_contentStr = TextData.GetText(173010);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true, 0, "", null);

            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window,RessType.RT_FightWindow, true, 0, "", null);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
                FinishFight(false);
            };

            TortaDorTools.PvpDebug("ready fail");
        }
    }

    void HandleEnemyReadyDone()
    {
        // Forwards the generic enemy-ready event as the solo one, only in solo mode.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null, null);
        }
    }

    /// <summary>
    /// Any failing check returns false, and OnSingleChallengePush then auto-replies 3. Invites are
    /// accepted only in the main city and outside team-dungeon preparation, with no lottery result
    /// or fishing window open, outside a PVP room, and while no invite is pending and no fight is
    /// running.
    /// </summary>
    bool CheckCanAcceptSingleChallenge()
    { 
        //判断主界面
            //主界面
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState)
            return false;

        if (CTeamFuBenSys.Instance.CheckIsPrepareTime())
            return false;

            //get reward
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lotteryResult_ui_window, ""))
            return false;
            //钓鱼
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window, ""))
            return false;
        //判断房间状态
            //房间中
        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
            return false;
        // This Lua flag must be true for invite dialogs to be shown at all.
        if (!SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"))
            return false;

        //屏蔽
        if (m_isWaitState)
            return false;

        //战斗中
        if (m_isInFight)
            return false;
        //钓鱼
        if (DradeRaZhuangWindow.m_fishlook == 1)
            return false;
        //在房间中
        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
        {
            WindowRoot.ShowTips(182145);
            return false;
        }
        return true;
    }
}
