/*
 * Shows the guild dungeon chapters as slots named "Level1" to "LevelN" under "level_boss". Each
 * slot is painted in one of four states from the chapter list that GuildSys returns: locked by
 * guild level, unlocked, under attack, or finished. Opening the window checks guild membership,
 * paints the grid, and schedules the scroll-view camera setup for the next frame. Clicks either
 * request that a city be opened, open the chapter detail window, or offer to buy fight times.
 * Server pushes reach this window through handlers registered in CreateWindow and repaint single
 * slots or the whole grid. m_gridlayer is shared by initScrollView and OnDisable, and -1 means the
 * camera layer must be assigned again.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildFuBenWindow : TopBarRoot
{
    /// <summary>
    /// -1 means no render layer is assigned yet; initScrollView sets it once and OnDisable puts it
    /// back to -1.
    /// </summary>
    int m_gridlayer = -1;
    Transform m_chaptersTrans;
    Transform m_draggableCamera;
    Transform m_scrollViewRoot;
    GuildSys m_guildSys;
    Rect m_dragBox;
    Vector3 m_dragCameraStartPos;
    Transform m_scrollBarTrans;
    float m_totalScrollViewHeight;
    Vector3 m_dragCameraVisibleSize;
    /// <summary>
    /// Entry i is drawn in slot "Level(i+1)". The whole list is replaced from GuildSys on opening
    /// and on each open-level refresh push.
    /// </summary>
    List<GuildSys.CGuildFuBenChapter> m_chapterList = new List<GuildSys.CGuildFuBenChapter>();

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);

        if (open)
        {
            // Without a guild the window closes itself through the else branch, which also removes
            // the draggable camera component, and then returns before any detail setup runs.
            if (GuildSys.Instance.CheckHasJoinGuild() == false)
            {
                InitWindow(false, 0);
                return;
            }
            InitWindowDetail(state);
        }
        else
        {
            GameObject.Destroy(m_cameraStruct.m_camera.GetComponent<UIDraggableCamera>());
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_chaptersTrans = GetTrans(transform, "level_boss");
        m_guildSys = GameRoot.GetGameSystem<GuildSys>();
        m_draggableCamera = GetTrans("draggablecamera");
        m_scrollViewRoot = GetTrans("scrollview");

        EventSys tmpEventSys = GameRoot.GetGameSystem<EventSys>();
        // All three handlers act only while a GameObject named "guild_fuben_ui_window" exists and
        // is active, so pushes that arrive while the window is hidden are dropped. p1 is unboxed
        // to int, so these events must carry an int city index.
        tmpEventSys.AddHander(EEventType.UI_Msg_GuildFuBenOpenCityPush, delegate (EEventType eventId, object p1, object p2)
        {
            if (GameObject.Find("guild_fuben_ui_window") != null && GameObject.Find("guild_fuben_ui_window").activeSelf == true)
            {
                HandleGuildFuBenOpenCityPush((int)p1);
            }
        });
        tmpEventSys.AddHander(EEventType.UI_Msg_GuildFubenOpenLevelRefresh, delegate (EEventType eventId, object p1, object p2)
        {
            if (GameObject.Find("guild_fuben_ui_window") != null && GameObject.Find("guild_fuben_ui_window").activeSelf == true)
            {
                HandleGuildFubenOpenLevelRefreshPush();
            }
        });
        tmpEventSys.AddHander(EEventType.UI_Msg_GuildFuBenLevelFresh, delegate (EEventType eventId, object p1, object p2)
        {
            if (GameObject.Find("guild_fuben_ui_window") != null && GameObject.Find("guild_fuben_ui_window").activeSelf == true)
            {
                HandleGuildFuBenRefreshPush((int)p1);
            }
        });
    }

    void InitWindowDetail(int state)
    {
        // initScrollView runs one frame later through TimerSys, after InitTopBar and
        // initWindowPara have already run in this frame.
        TimerSys.Instance.AddFrameEvtByLeftFrame(new TimerSys.CallBack(initScrollView), 1);
        InitTopBar();
        initWindowPara();
    }

    #region ScrollView Init

    void initScrollView()
    {
        // Runs only while no layer is assigned. The draggable camera is placed one depth below the
        // window camera and moved to a free layer from the window manager, together with the
        // scroll view objects. It then renders and takes input only from that layer; for example,
        // layer 9 gives mask 1 << 9 = 512. Its viewport copies the window camera's rect.
        if (m_gridlayer < 0)
        {
            Camera tmpDraggableCam = m_draggableCamera.GetComponent<Camera>();
            UICamera tmpUICam = m_draggableCamera.GetComponent<UICamera>();
            TortaDorTools.SetCameraDepth(m_draggableCamera.camera, m_cameraStruct.m_depth - 1);
            m_gridlayer = TortaDorWindowMgr.Instance.getUnusedLayer(2, transform);
            WindowRoot.SetLayer(m_scrollViewRoot.gameObject, m_gridlayer);
            m_draggableCamera.camera.cullingMask = (1 << m_gridlayer);
            m_draggableCamera.camera.rect = m_cameraStruct.m_camera.rect;
            tmpUICam.eventReceiverMask = (LayerMask)(1 << m_gridlayer);
        }
    }

    #endregion

    #region Window Para

    void initWindowPara()
    {
        m_chapterList = m_guildSys.getAllChapterList();
        InitGridPara();
        CheckOpenAttackCity();
    }

    /// <summary>
    /// Walks the chapters in order and stops at the first missing slot. The guild level check comes
    /// first, so a chapter above the guild's level is shown locked whatever its status. Otherwise
    /// m_levelStatusList[0] picks the state: 1 is attack, 2 is finished, and any other value is
    /// unlocked. With bOnlyUnlock the loop ends after painting the first locked chapter. Example:
    /// guild level 3 and limits 1, 2, 5 give chapters 1 and 2 by status, and chapter 3 locked,
    /// where the loop stops.
    /// </summary>
    public void InitGridPara(bool bOnlyUnlock = false)
    {
        for (int i = 0; i < m_chapterList.Count; i++)
        {
            Transform tmpTrans = GetTrans(m_chaptersTrans, "Level" + (i + 1).ToString());
            if (tmpTrans == null)
            {
                return;
            }
            SetLabel(GetTrans(tmpTrans, "order_laber"), (i + 1).ToString());

            if (m_guildSys.getGuildInfo().level < m_chapterList[i].m_limitLevel)//chapter is locked
            {
                SetChapterItemLock(tmpTrans, i);
                if (bOnlyUnlock)
                {
                    return;
                }
            }
            else if (m_chapterList[i].m_levelStatusList[0] == 1)//chapter is in attack
            {
                SetChapterItemAttack(tmpTrans, i);
            }
            else if (m_chapterList[i].m_levelStatusList[0] == 2)//chapter is finished
            {
                SetChapterlItemPass(tmpTrans, i);
            }
            else//chapter is unlock
            {
                SetChapterItemUnlock(tmpTrans, i);
            }
        }
    }

    /// <summary>
    /// Hides the icon, name and progress, and shows the blank icon and "unwritten" text. Connector
    /// "line{index}" is looked up from the window root and links this slot to the previous one, so
    /// slot 0 has none. Only the SetGray arguments differ from SetChapterItemUnlock.
    /// </summary>
    void SetChapterItemLock(Transform chapterTrans, int index)
    {
        SetActive(GetTrans(chapterTrans, "label_accomplish"), false);
        SetActive(GetTrans(chapterTrans, "strip"), false);
        SetActive(GetTrans(chapterTrans, "ico_head"), false);
        SetActive(GetTrans(chapterTrans, "ico_blk"), true);
        SetActive(GetTrans(chapterTrans, "hint"), false);
        SetActive(GetTrans(chapterTrans, "name"), false);
        SetActive(GetTrans(chapterTrans, "unwritten"), true);
        SetActive(GetTrans(chapterTrans, "order_laber"), false);
        SetActive(GetTrans(chapterTrans, "addition"), false);

        if (index > 0)
        {
            SetActive(GetTrans("line" + index.ToString()), false);
        }
        SetGray(chapterTrans, true, false);
    }

    /// <summary>
    /// Draws stage 1 of the chapter's first city. A finish percent of 37.5 sets the slider to 0.375
    /// and the label to "37.50%".
    /// </summary>
    void SetChapterItemAttack(Transform chapterTrans, int index)
    {
        GuildSys.CGuildFuBenLevel tmpLevelData = m_guildSys.getLevelByCityAndStage(m_chapterList[index].m_cityIndexList[0], 1);

        Transform tmpProgress = GetTrans(chapterTrans, "label_schedule");
        Transform tmpProgressBarTrans = GetTrans(chapterTrans, "strip");
        SetActive(tmpProgressBarTrans, true);
        tmpProgressBarTrans.GetComponent<UISlider>().value = tmpLevelData.m_curFinishPercent * 0.01f;
        SetLabel(tmpProgress, string.Format("{0}{1:0.00}%", "[f9f8ec]", tmpLevelData.m_curFinishPercent));
        SetActive(GetTrans(chapterTrans, "label_accomplish"), false);

        Transform tmpHeadIconTrans = GetTrans(chapterTrans, "ico_head");
        SetActive(tmpHeadIconTrans, true);
        SetActive(GetTrans(chapterTrans, "ico_blk"), false);
        LoadIcon(tmpHeadIconTrans, tmpLevelData.m_icon);
        SetActive(GetTrans(chapterTrans, "hint"), false);
        Transform tmp = GetTrans(chapterTrans, "name");
        SetActive(GetTrans(chapterTrans, "order_laber"), true);
        SetActive(tmp, true);
        SetLabel(tmp, tmpLevelData.m_name);
        SetActive(GetTrans(chapterTrans, "unwritten"), false);

        Transform tmpAdditionTrans = GetTrans(chapterTrans, "addition");
        // The buff badge shows only above 0.0001 and is rounded to a whole percent, so 12.6 shows
        // "13%".
        float tmpGuildBuff = m_guildSys.GetBuffEffectValue(index + 1, 1);
        if (tmpGuildBuff > 0.0001f)
        {
            SetActive(tmpAdditionTrans, true);
            SetLabel(GetTrans(tmpAdditionTrans, "shuzhi"), string.Format("{0:0}%", tmpGuildBuff));
        }
        else
        {
            SetActive(tmpAdditionTrans, false);
        }

        if (index > 0)
        {
            SetActive(GetTrans("line" + index.ToString()), true);
        }
        SetGray(chapterTrans, false, true);
    }

    /// <summary>
    /// The bar is forced full and the label set to "100%". The hint stays visible until the stage 1
    /// award of the first city has been received.
    /// </summary>
    void SetChapterlItemPass(Transform chapterTrans, int index)
    {
        GuildSys.CGuildFuBenLevel tmpLevelData = m_guildSys.getLevelByCityAndStage(m_chapterList[index].m_cityIndexList[0], 1);

        Transform tmpProgressBarTrans = GetTrans(chapterTrans, "strip");
        Transform tmpProgress = GetTrans(chapterTrans, "label_schedule");
        SetActive(tmpProgressBarTrans, true);
        tmpProgressBarTrans.GetComponent<UISlider>().value = 1.0f;
        SetLabel(tmpProgress, "100%");
        SetActive(GetTrans(chapterTrans, "label_accomplish"), true);

        Transform tmpHeadIconTrans = GetTrans(chapterTrans, "ico_head");
        SetActive(tmpHeadIconTrans, true);
        SetActive(GetTrans(chapterTrans, "ico_blk"), false);
        LoadIcon(tmpHeadIconTrans, tmpLevelData.m_icon);

        if (tmpLevelData.m_isReceivedAward)
        {
            SetActive(GetTrans(chapterTrans, "hint"), false);
        }
        else
        {
            SetActive(GetTrans(chapterTrans, "hint"), true);
        }
        Transform tmpOrderTrans = GetTrans(chapterTrans, "order_laber");
        Transform tmpNameTrans = GetTrans(chapterTrans, "name");
        SetActive(tmpOrderTrans, true);
        SetActive(tmpNameTrans, true);
        SetLabel(tmpNameTrans, tmpLevelData.m_name);
        SetActive(GetTrans(chapterTrans, "unwritten"), false);
        SetActive(GetTrans(chapterTrans, "addition"), false);

        if (index > 0)
        {
            SetActive(GetTrans("line" + index.ToString()), true);
        }
        SetGray(chapterTrans, false, true);
    }

    void SetChapterItemUnlock(Transform chapterTrans, int index)
    {
        SetActive(GetTrans(chapterTrans, "label_accomplish"), false);
        SetActive(GetTrans(chapterTrans, "strip"), false);
        SetActive(GetTrans(chapterTrans, "ico_head"), false);
        SetActive(GetTrans(chapterTrans, "ico_blk"), true);
        SetActive(GetTrans(chapterTrans, "hint"), false);
        SetActive(GetTrans(chapterTrans, "name"), false);
        SetActive(GetTrans(chapterTrans, "unwritten"), true);
        SetActive(GetTrans(chapterTrans, "order_laber"), false);
        SetActive(GetTrans(chapterTrans, "addition"), false);

        if (index > 0)
        {
            SetActive(GetTrans("line" + index.ToString()), false);
        }
        SetGray(chapterTrans, false, true);
    }

    /// <summary>
    /// CheckNeedOpenChapter returns a zero-based chapter index, or a negative value when none
    /// should open. The matching slot is "Level(index+1)", and it is repainted as attacking only
    /// while m_open is true.
    /// </summary>
    void CheckOpenAttackCity()
    {
        int tmpShowIndex = m_guildSys.CheckNeedOpenChapter();
        if (tmpShowIndex >= 0)
        {
            Transform tmpOpenTrans = GetTrans(m_chaptersTrans, "Level" + (tmpShowIndex + 1));
            if (m_open == true)
            {
                SetChapterItemAttack(tmpOpenTrans, tmpShowIndex);
            }
        }
    }

    #endregion

    #region Events

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        // The back button posts the guild menu event before base handling runs.
        if (gb.name == "back_btn")
        { 
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_OpenGuildMenuWindow);
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string tmpBtnName = gb.name;
        int tmpChapterIndex = -1;
        if (tmpBtnName.Contains("Level"))
        {
            // Text after the five-letter "Level" prefix is taken as a one-based slot number, so
            // "Level3" gives chapter index 2.
            tmpChapterIndex = int.Parse(tmpBtnName.Substring(5)) - 1;
            tmpBtnName = "Level";
        }
        if (tmpBtnName == "Level")
        {
            if (tmpChapterIndex >= 0)
            {
                OnChapterBtnClick(tmpChapterIndex);
            }
            return;
        }
        else if (tmpBtnName == "btn_add_time")
        {
            // HandleErrorWindow is set up through its static fields before it is shown: text
            // 100382 is filled with constant 220012 cast to int, and OK buys one fight time.
            HandleErrorWindow.m_contentStr = TextData.GetText(100382,new string[]{((int)ConstantsData.GetValue(220012)).ToString()});
            HandleErrorWindow.m_okCallBack = OnBuyCallBack;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
            return;
        }
    }

    /// <summary>
    /// The guild level is checked first, and a tip with the required level is shown. For status 0
    /// the chapter opened is the one GuildSys names, which may differ from the clicked one. The
    /// empty reply handler leaves the UI update to the open-city push. For status 1 or 2, the
    /// chapter, its first city and stage 1 are stored in GuildSys before the detail window opens.
    /// </summary>
    void OnChapterBtnClick(int chapterIndex)
    {
        GuildSys.CGuildFuBenChapter tmpChapter = m_chapterList[chapterIndex];
        if (m_guildSys.getGuildInfo().level < tmpChapter.m_limitLevel)
        {
            WindowRoot.ShowTips(TextData.GetText(2000014, new string[]{tmpChapter.m_limitLevel.ToString()}));
            return;
        }

        if (tmpChapter.m_levelStatusList[0] == 0)//chapter is locked, open this chapter firstly
        {
            int tmpOpenChapterIndex = m_guildSys.CheckNeedOpenChapter();
            if (tmpOpenChapterIndex < 0)
            {
                WindowRoot.ShowTips(TextData.GetText(100498));
                return;
            }
            sendOpenCityReq(m_chapterList[tmpOpenChapterIndex].m_cityIndexList[0]);
        }
        else if (tmpChapter.m_levelStatusList[0] == 1 || tmpChapter.m_levelStatusList[0] == 2)//chapter is selectable, show next window
        {
            m_guildSys.setMainWindowTouchedChapterIndex(chapterIndex);
            m_guildSys.setMainWindowTouchedCityIndex(tmpChapter.m_cityIndexList[0]);
            m_guildSys.setSelectStage(1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_specific_ui_window, true, 0);
        }
    }

    void OnBuyCallBack(object param1 = null, object param2 = null)
    {
        sendBuyFightTimeReq(1);
    }

    void sendBuyFightTimeReq(int time)
    {
        CSPackageBody tmpBody = new CSPackageBody();
        CSGuildPworldBuytimesReq tmpReq = new CSGuildPworldBuytimesReq();
        tmpReq.times = time;
        tmpBody.guildPworldBuytimesReq = tmpReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, tmpBody, delegate (SCPackage msg)
        {
            // The purchased count is added locally only when the server replies.
            GameRoot.GetGameSystem<GuildSys>().AddTodayFightTime(time);
        });
    }

    void sendOpenCityReq(int cityID)
    {
        CSPackageBody tmpBody = new CSPackageBody();
        CSGuildPworldOpencityReq tmpReq = new CSGuildPworldOpencityReq();
        tmpReq.cityID = cityID;
        tmpBody.guildPworldOpencityReq = tmpReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY, tmpBody, delegate (SCPackage msg) { });
    }

    /// <summary>
    /// The chapter number from getChapterByCityIndex is used here as one-based: chapter 2 paints
    /// slot "Level2" with list index 1. The slot is searched from the window root, not from
    /// m_chaptersTrans.
    /// </summary>
    void HandleGuildFuBenOpenCityPush(int cityID)
    {
        int tmpOpenChapterIndex = m_guildSys.getChapterByCityIndex(cityID);
        Transform chapterTrans = GetTrans("Level" + tmpOpenChapterIndex);
        SetChapterItemAttack(chapterTrans, tmpOpenChapterIndex - 1);
    }

    /// <summary>
    /// Reloads the list, repaints up to the first locked chapter, and then reapplies the attack
    /// state to the chapter GuildSys wants opened.
    /// </summary>
    void HandleGuildFubenOpenLevelRefreshPush()
    {
        m_chapterList = m_guildSys.getAllChapterList();
        InitGridPara(true);
        CheckOpenAttackCity();
    }

    /// <summary>
    /// Uses the same one-based chapter number as the open-city push and returns if no slot matches.
    /// Status 1 only refreshes progress; any other status paints the slot finished and then checks
    /// whether a next chapter should open.
    /// </summary>
    void HandleGuildFuBenRefreshPush(int cityIndex)
    {
        int tmpRefreshChapter = m_guildSys.getChapterByCityIndex(cityIndex);
        Transform tmpChapterTrans = GetTrans(m_chaptersTrans, "Level" + tmpRefreshChapter);
        if (tmpChapterTrans == null)
        {
            return;
        }
        if (m_chapterList[tmpRefreshChapter - 1].m_levelStatusList[0] == 1)
        {
            SetChapterItemAttack(tmpChapterTrans, tmpRefreshChapter - 1);
        }
        else
        {
            SetChapterlItemPass(tmpChapterTrans, tmpRefreshChapter - 1);
            CheckOpenAttackCity();
        }
    }

    #endregion

    #region ScrollBarPara

    void initScrollBarPara()
    {
        m_totalScrollViewHeight = 0.0f;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
    }

    /// <summary>
    /// The bar shows only when the content is taller than the visible area. The drag box starts at
    /// the camera start position, has negative visible width, and has height equal to the overflow:
    /// total 1200 and visible 640 give a height of 560.
    /// </summary>
    void updateScrollBarPara(int idx,int RowNum)
    {
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }

        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }

    #endregion

    protected override void OnDisable()
    {
        base.OnDisable();
        // Clearing the layer makes initScrollView set up the camera again the next time the window
        // opens.
        m_gridlayer = - 1;
    }
}
