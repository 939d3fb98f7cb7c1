/*
 * Shows the detail panel for the single activity level picked in the second window and starts its
 * fight. On open, a coroutine shows the static root, waits a frame and shows the normal root. It
 * then reads the selected type and level from CMoneyActivitySys into m_activityInfo and fills the
 * labels from it. The fight button checks remaining fights, stamina, team state, support-card
 * availability and whether a fight is already running, in that order. Only then does it call
 * sendStartFightReq. The response of that request configures the fight systems and raises the
 * scene-change events.
 */
using UnityEngine;
using System.Collections;
using tortador;

public class ProtectGirlActivityThirdWindow : WindowRoot
{
    int m_activityLevel = 1;
    System.Action restartReq;
    ActivityType m_activityType;

    /// <summary>
    /// Set only after the open coroutine finishes; the button handler and the request read it.
    /// </summary>
    CMoneyActivitySys.CMoneyActivityItem m_activityInfo;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            // Assigned on every open.
            restartReq = sendStartFightReq;
            InitWindowDetail();
        }
    }

    public override void CloseWindowDelayProcess()
    {
        // Hiding both roots on close means the next open starts hidden until the coroutine shows
        // them.
        SetActive(GetTrans("static_root"), false);
        SetActive(GetTrans("normal_root"), false);
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    
    // 窗口创建函数，窗口第一次打开时调用
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    // 按钮点击处理事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
            return;

        base.HandleWidgetClick(gb);

        string btnName = gb.name;
        // 关闭按钮事件处理
        if (btnName == "bg_btn" ||
            btnName == "btn_close")
        {
            InitWindow(false);
        }
        else if (btnName == "btn_fight")
        {
            // With no fights left, the error window is shown instead.
            if (GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime() > 0)
            {
                // When stamina is below the level's cost, a resource guide window opens and the
                // fight is not started.
                if (PhysicalPower.CreateInstance().getPhysical() < m_activityInfo.m_consume)
                {
                    ShowResGuideWindow(100010);
                    return;
                }

                //检查组队
                if (TeamSys.Instance.IsInTeam())
                {
                    // The activity ID is captured so the retry can check that the same level is
                    // still shown.
                    int mapId = m_activityInfo.m_ID;
                    TeamSys.Instance.ShowInvalidTeamAreaTips(
                    delegate (bool suc)
                    {
                        if (suc)
                        {
                            // After a successful team check, the click is replayed 8 frames later,
                            // rerunning every check, but only if the window is still open on the
                            // same level.
                            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate ()
                            {
                                if (m_open && mapId == this.m_activityInfo.m_ID)
                                {
                                    HandleWidgetClick(gb);
                                }
                            }, 8);
                        }
                    });
                    return;
                }

                //检查是否可以选择助战
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                        // Confirming in the card-selection window starts the fight directly.
                        HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
                        int cardWindowType = 4;
                        // Activity type 3 → window type 4, 4 → 8, 5 → 9, 7 → 14; any other type
                        // keeps the default 4.
                        switch(m_activityInfo.m_type)
                        {
                            case 3:
                                cardWindowType = 4;
                                break;
                            case 4:
                                cardWindowType = 8;
                                break;
                            case 5:
                                cardWindowType = 9;
                                break;
                            case 7:
                                cardWindowType = 14;
                                break;
                        }
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, cardWindowType);
                    return;
                }

                // Only reached when no support card can be selected; a running fight blocks the
                // start with a tip.
                if (SceneManager.Instance.IsInFighttStatus())
                {
                    WindowRoot.ShowTips(TextData.GetText(58));
                    return;
                }

                sendStartFightReq();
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

    void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }

    IEnumerator DelayShowWindow()
    {
        SetActive(GetTrans("static_root"), true);
        // The one-frame gap means the static frame appears before the detailed content is built.
        yield return new WaitForSeconds(Time.deltaTime);
        SetActive(GetTrans("normal_root"), true);

        InitWindowPara();
    }

    void InitWindowPara()
    {
        // Level and type must be read before they are used to look up the activity item.
        m_activityLevel = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityLevel();
        m_activityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)m_activityType, m_activityLevel);
        setCommonPara();
    }

    void setCommonPara()
    {
        SetLabel(GetTrans("txt_remain_time"), "[d5e6fd]" + TextData.GetText(400244) + "[05ef37]" + GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime() + "/" + m_activityInfo.m_totalTime);

        SetLabel(GetTrans("txt_title"), m_activityInfo.m_name);

        // Fills rows bg_left_item01 to bg_left_item03 from the first three level conditions, which
        // must exist.
        for (int i = 1; i <= 3; i++)
        {
            Transform side_btn_root_controller = GetTrans("bg_left_item0" + i);
            SetLabel(GetTrans(side_btn_root_controller, "txt_info"), m_activityInfo.m_levelCondition[i - 1].information);
            zenrelin.ResItem itemInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_activityInfo.m_levelCondition[i - 1].id) as zenrelin.ResItem;
            Transform item = GetTrans(side_btn_root_controller, "ico_money");
            // icon1 is used when non-empty; otherwise the item's plain icon is used.
            string icon = itemInfo.icon1.Length > 0 ? itemInfo.icon1 : itemInfo.icon;
            SetSprite(item, icon);
            SetLabel(GetTrans(side_btn_root_controller, "txt_num"), "×" + m_activityInfo.m_levelCondition[i - 1].num);
            
            // The quality frame is shown unless the item ID is in the fuben system's no-frame
            // list.
            if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(itemInfo.ID))
            {
                SetActive(GetTrans(item, "frame"), true);
                SetItemQulity(GetTrans(item, "frame"), itemInfo);
            }
            else
            {
                SetActive(GetTrans(item, "frame"), false);
            }
        }

        // This text is replaced further down when a gold-order item is found.
        SetLabel(GetTrans("txt_get_gold"), TextData.GetText(3307));

        // It stays hidden, though its number label is still filled below.
        SetActive(GetTrans("txt_finish_pass"), false);
        zenrelin.Activity resActivity = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResActivityList>(m_activityInfo.m_ID) as zenrelin.Activity;
        zenrelin.ResItem tmpItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(resActivity.item[resActivity.item.Count - 1].id) as zenrelin.ResItem;
        // Power suppression for this fight type is set from the level's combat requirement and the
        // player's current total attack combat.
        GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Protect_Girl, m_activityInfo.m_CP, CombatValue.GetCurrentTotalAttackCombat());

        SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), m_activityInfo.m_totalBatch);
        SetLabel(GetTrans(GetTrans("txt_power_consum"), "txt_num"), m_activityInfo.m_consume);

        SetLabel(GetTrans("txt_my_power"), TextData.GetText(590100));
        SetLabel(GetTrans(GetTrans("txt_my_power"), "txt_num"), CAccMgr.Instance.Level);

          SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(590095));
        string color = "";
        // At player level 30, a recommended level of 25 or lower uses the first color, 35 or
        // higher the second, and 26 to 34 the third.
        if (resActivity.reclv <= CAccMgr.Instance.Level - 5)
        {
            color = "[19d42b]";
        }
        else if (resActivity.reclv >= CAccMgr.Instance.Level + 5)
        {
            color = "[f51414]";
        }
        else
        {
            color = "[fabb25]";
        }
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), color + resActivity.reclv);
        // show gold order data
        zenrelin.ResItem goldOrderItemInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_activityInfo.m_levelCondition[2].id) as zenrelin.ResItem;
        if (goldOrderItemInfo != null)
        {
            SetActive(GetTrans("txt_get_gold"), true);
            SetLabel(GetTrans("txt_get_gold"), TextData.GetText(400648) + goldOrderItemInfo.name);
            GetTrans("txt_get_gold").GetComponent<UILabel>().spacingY = 10;

            SetActive(GetTrans("bg_frame"), true);
            SetSprite(GetTrans(GetTrans("bg_frame"), "icon"), goldOrderItemInfo.icon);
        }
        else
        {
            SetActive(GetTrans("bg_frame"), false);
            SetActive(GetTrans("txt_get_gold"), false);
        }
    }


    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    private void sendStartFightReq()
    {
        CSPackageBody msgInfo = new CSPackageBody();
        CSActivityStartReq startReq = new CSActivityStartReq();
        // The activity ID doubles as the map ID sent to the server.
        startReq.mapID = m_activityInfo.m_ID;
        msgInfo.activityStartReq = startReq;

        // Everything in the callback runs only after the start response arrives.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_START, msgInfo, delegate(SCPackage msg)
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);

            // The pre-fight player level is saved before the fight state is set up.
            GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();

            // Equip activities get their own fight type; every other type uses the protect-girl
            // fight type.
            if(m_activityType == ActivityType.Activity_Equip)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Equip);
            }
            else
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Protect_Girl);
            }
            
            // The server's random value seeds both the drop manager and the fight info system.
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.activityStartRsp.random);
            GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.activityStartRsp.hideMonsters);

            // Finish and account data from any earlier fight are reset before the new one.
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();

            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.activityStartRsp.random);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_jiumei_Ex);

            // The window closes before the scene-change events are queued.
            InitWindow(false);
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            if (null != eventSys)
            {
                // Events run in this order: leave the scene, switch to the game state with the map
                // name, then begin the level at once with the map ID.
                eventSys.AddEvent(EEventType.SelfLeaveScene);
                eventSys.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, m_activityInfo.m_mapName);
                eventSys.AddEventNow(EEventType.LevelBegin, startReq.mapID, DataEyeSys.EnumLevelType.ELT_Activity);
            }
        }, null, true, false, true);
    }
}
