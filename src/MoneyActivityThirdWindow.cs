/*
 * Shows one money-activity level in detail and starts its fight. On open, a coroutine reveals the
 * roots in two steps. Then InitWindowPara reads the selected type and level from CMoneyActivitySys
 * and loads that level's data into m_activityInfo. setCommonPara then fills in the conditions,
 * reward icon, recommended level and cost, and registers power suppression for the fight type. The
 * fight button runs a chain of checks (remaining tries, physical power, team, card selection,
 * current fight) before sendStartFightReq, whose response handler prepares fight info and drop
 * seeds and queues the scene change events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class MoneyActivityThirdWindow : WindowRoot
{
    private System.Action restartReq;
    private int m_activityLevel = 1;
    private ActivityType m_activityType = ActivityType.Activity_Gold;
    /// <summary>
    /// Data of the selected level, set in InitWindowPara. Every display step and the fight checks
    /// read it, so it must be loaded before the fight button is used.
    /// </summary>
    private CMoneyActivitySys.CMoneyActivityItem m_activityInfo;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            restartReq = sendStartFightReq;
            InitWindowDetail();
        }
    }
    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("static_root"), false);
        SetActive(GetTrans("normal_root"), false);
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name == "bg_btn" || name == "btn_close")
        {
            InitWindow(false);
            return;
        }
        else if(name=="btn_fight")
        {
            // With no remaining tries for the current activity, an error window is shown instead.
            if (GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime() > 0)
            {
                // If physical power is below this level's cost, the resource guide opens and the
                // start stops here.
                if (PhysicalPower.CreateInstance().getPhysical() < m_activityInfo.m_consume)
                {
                    ShowResGuideWindow(100010);
                    return;
                }
                if (TeamSys.Instance.IsInTeam())
                {
                    // Captured now so the delayed retry can tell whether the shown activity
                    // changed in the meantime.
                    int mapId = m_activityInfo.m_ID;
                    TeamSys.Instance.ShowInvalidTeamAreaTips((bool suc) =>
                    {
                        if (suc)
                        {
                            // After the team tips succeed, the click is replayed 8 frames later
                            // and reruns every check, but only if the window is still open on the
                            // same activity.
                            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                            {
                                if (m_open && mapId == m_activityInfo.m_ID)
                                {
                                    HandleWidgetClick(gb);
                                }
                            }, 8);
                        }
                    });
                    return;
                }

                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    // The card window calls sendStartFightReq through this static hook. It is
                    // opened with state 2 for gold and 3 for experience; any other type opens
                    // nothing.
                    HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Gold)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 2);
                    }
                    else if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Exp)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 3);
                    }
                }
                else
                {
                    // A fight already in progress blocks the start and shows text 58.
                    if (SceneManager.Instance.IsInFighttStatus())
                    {
                        ShowTips(TextData.GetText(58));
                        return;
                    }
                    else
                    {
                        sendStartFightReq();
                    }
                }
                
            }
            else
            {
                HandleErrorWindow.m_titleStr = TextData.GetText(400010);
                HandleErrorWindow.m_contentStr = TextData.GetText(400222);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
            }
            

        }
        
    }
    private void OnFalutCallBack(object param1 = null, object param2 = null)
    {

    }

    #region DelayShowWindow
    private void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }
    IEnumerator DelayShowWindow()
    {
        // The static root appears first; the normal root and its data follow after a delay of
        // about one frame.
        SetActive(GetTrans("static_root"), true);
        yield return new WaitForSeconds(Time.deltaTime);
        SetActive(GetTrans("normal_root"), true);
        InitWindowPara();
    }


    #endregion
    private void InitWindowPara()
    {
        // Type and level must be read before getActivityItem, which takes both.
        m_activityLevel = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityLevel();
        m_activityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)m_activityType, m_activityLevel);
        setCommonPara();
    }

    private void setCommonPara()
    {
        SetLabel(GetTrans("txt_title"), m_activityInfo.m_name);
        // Fills exactly three condition rows, bg_left_item01 to 03, from m_levelCondition[0..2],
        // so the level needs at least three conditions.
        for (int i = 1; i <= 3; i++)
        {
            SetLabel(GetTrans(GetTrans("bg_left_item0"+i), "txt_info"), m_activityInfo.m_levelCondition[i - 1].information);
            ResItem curResItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_activityInfo.m_levelCondition[i - 1].id) as ResItem;
            SetSprite(GetTrans(GetTrans("bg_left_item0"+i), "ico_money"), curResItem.icon1);
            SetLabel(GetTrans(GetTrans("bg_left_item0"+i), "txt_num"), "×" + GetShowNumber(m_activityInfo.m_levelCondition[i - 1].num,1000000));
        }
        string moneyNum = "";
        ResItem icon = null;
        // Each known type picks its reward icon and text and registers power suppression,
        // comparing the level's CP against the player's total attack combat. Any other type leaves
        // the label empty and the icon unchanged.
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
                icon = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100000) as ResItem;
                moneyNum = TextData.GetText(400223);
                GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Money,m_activityInfo.m_CP,CombatValue.GetCurrentTotalAttackCombat());
                break;
            case ActivityType.Activity_Exp:
                icon = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100040) as ResItem;
                moneyNum = TextData.GetText(400224);
                GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Exp, m_activityInfo.m_CP, CombatValue.GetCurrentTotalAttackCombat());
                break;
        }
        SetLabel(GetTrans("txt_get_gold"), moneyNum);
        if (icon != null)
        {
            SetSprite(GetTrans(GetTrans("bg_frame"),"icon"), icon.icon);
        }
        SetLabel(GetTrans("txt_my_power"), TextData.GetText(590100));
        // The power row shows the account level.
        SetLabel(GetTrans(GetTrans("txt_my_power"),"txt_num"), CAccMgr.Instance.Level);
        SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(590095));
        Activity curItem = ResourceSys.Instance.GetEntry<ResActivityList>(m_activityInfo.m_ID) as Activity;
        string colorStr = "";
        // Picks the recommended-level color relative to the player. At player level 30, reclv 25
        // or lower uses the first tag, 35 or higher the second, and 26 to 34 the third.
        if (curItem.reclv <= CAccMgr.Instance.Level - 5)
        {
            colorStr = "[19d42b]";
        }
        else if (curItem.reclv >= CAccMgr.Instance.Level + 5)
        {
            colorStr = "[f51414]";
        }
        else
        {
            colorStr = "[fabb25]";
        }
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), colorStr + curItem.reclv);
        // The finished-pass row is hidden, but its number is still set.
        SetActive(GetTrans("txt_finish_pass"),false);
        SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), m_activityInfo.m_totalBatch);
        SetLabel(GetTrans(GetTrans("txt_power_consum"), "txt_num"), m_activityInfo.m_consume);

    }
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    private void sendStartFightReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSActivityStartReq startReq = new CSActivityStartReq();
        // The map ID is the level's activity ID; the response handler reuses it for the LevelBegin
        // event.
        startReq.mapID = m_activityInfo.m_ID;
        body.activityStartReq = startReq;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_START, body, delegate(SCPackage msg)
		{
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1f);
			LoadingState.IsNeedStopBg = true;
            // Fight type follows the window's activity type; other types leave it unchanged.
            if (m_activityType == ActivityType.Activity_Gold)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Money);
            }
            else if (m_activityType == ActivityType.Activity_Exp)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Exp);
            }

            GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();
            // The drop manager and the fight info both receive the same server-supplied seed.
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.activityStartRsp.random);

            GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.activityStartRsp.hideMonsters);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.activityStartRsp.random);

            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_nanzhengbeizhan_Ex);

			EventSys m_eventSys = GameRoot.GetGameSystem<EventSys>();
			if (null != m_eventSys)
			{
				// Leaving the current scene is raised immediately and the state change to the
				// activity's map is queued. The level start is then raised immediately as well.
				m_eventSys.AddEventNow(EEventType.SelfLeaveScene, null, null);
				m_eventSys.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, m_activityInfo.m_mapName);

                m_eventSys.AddEventNow(EEventType.LevelBegin, startReq.mapID, DataEyeSys.EnumLevelType.ELT_Activity);
			}

        }, null, true, false,true);
    }
}
