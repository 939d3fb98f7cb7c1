/*
 * Runs the constellation upgrade window: each constellation is a totem page in a horizontally
 * scrolling grid, and the player can zoom into an unlocked one to refine it or unlock the next.
 * CreateWindow builds one totem per constellation, and InitWindowDetail fills them and centers the
 * grid on the last levelled page. A click on a totem or an arrow goes through
 * ShowToUpgradeConstellation, which stores the zoom state (m_currZoomIndex, m_currZoomTrans,
 * m_currZoomCons) and calls StartScaleAnim; StopScaleAnim runs after the tween and either shows
 * the detail view or clears that state. SendLvUp's server callback starts fly effects that feed
 * AddExpupEffect, and Update moves fly effects, the exp-bar fill and the money countdown forward
 * each frame. Three flags block input while these animations run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class HandleConstellationMainWindow : WindowRoot
{
    /// <summary>
    /// Width of one page in the scroll grid. Totem x positions, the grid cell width and every page
    /// index read back from the scroll root's x all depend on it; for example an x of -2500 gives
    /// page 2, the third constellation.
    /// </summary>
    private const int m_pageWidth = 1250;

    /// <summary>
    /// One-based index of the zoomed constellation, and 0 when none is zoomed; back_btn,
    /// btn_next_con, totem clicks and SetStarPosition all branch on this 0.
    /// </summary>
    private int m_currZoomIndex = 0;

    private Transform m_currZoomTrans = null;

    private Constellation m_currZoomCons = null;

    private bool m_disableBtnFlag = false;

    /// <summary>
    /// Direction of the latest scale tween (true means zoom in). StopScaleAnim reads it to choose
    /// which UI to restore, and InitWindowDetail replays a zoom-in when it is still true on reopen.
    /// </summary>
    private bool zoom_in_or_out = false;

    /// <summary>
    /// Set by btn_next_con so that StopScaleAnim sends one arrow2 click after the zoom-out tween
    /// ends.
    /// </summary>
    private bool m_bShouldTurnNextCon = false;

    /// <summary>
    /// Render layer taken in InitWindowDetail for the 3D models; the model camera's culling mask is
    /// set to this layer alone.
    /// </summary>
    private int m_modelLayer = 0;

    /// <summary>
    /// Seconds that ExpUpUpdate takes to move the exp position from its start value to its end
    /// value.
    /// </summary>
    private const float m_expUpTime = 1f;
    /// <summary>
    /// Game time at which the current exp fill began; any value above 0 means a fill is running,
    /// which blocks btn_quality_up and makes SetExpSlider return early.
    /// </summary>
    private float m_expUpStartTime;
    /// <summary>
    /// Exp positions are counted in stars within the current ten-level step: the integer part is
    /// the number of lit stars and the fraction is the progress along the next bar, so 3.5 means
    /// three stars lit and bar 3 half full.
    /// </summary>
    private float m_expUpStartExpLv;
    private float m_expUpCurrExpLv;
    private float m_expUpEndExpLv;
    private float m_expUpPrevExpLv;
    /// <summary>
    /// Star glow and bar spark effects; AddExpupEffect creates them only when they are null, and
    /// ExpUpUpdate hides and nulls them when a fill ends.
    /// </summary>
    private Transform m_shinnyFx;
    private Transform m_sparkFx;

    private const float Fly_time = 1f;
    private const float Deviate_speed = 1f;
    /// <summary>
    /// True while fly effects or an exp fill are running; it blocks back_btn and btn_next_con so
    /// the zoom state is not torn down mid-animation.
    /// </summary>
    private bool m_disableBackBtn;

    /// <summary>
    /// The money label counts from m_moneyCDStartMoney to m_moneyCDEndMoney over this many seconds;
    /// a start time above 0 means a countdown is running.
    /// </summary>
    private const float m_moneyCDTime = 1f;
    private float m_moneyCDStartTime;
    private int m_moneyCDStartMoney;
    private int m_moneyCDCurrMoney;
    private int m_moneyCDEndMoney;
    /// <summary>
    /// Backing field for the lazily resolved m_num_label property.
    /// </summary>
    private Transform _m_num_label;

    private Transform m_expTipRoot;
    /// <summary>
    /// True for the 3.4 seconds of the unlock effect; while set, HandleWidgetClick ignores every
    /// click.
    /// </summary>
    private bool m_disableBtnFlagUnlock;
    /// <summary>
    /// ActiveNeighbour refreshes the constellation after the zoomed one only while this is true,
    /// and then clears it.
    /// </summary>
    private bool show_next;

    /// <summary>
    /// Profession read from CAccMgr in CreateWindow; it selects the model prefab in GetModelName
    /// and is passed to every SetTargetPose call.
    /// </summary>
    private int m_profession = 1;
    /// <summary>
    /// Duration of the zoom tween, and also the Invoke delay before StopScaleAnim, so the two stay
    /// in step.
    /// </summary>
    private float scale_time = 0.5f;
    /// <summary>
    /// Running fly animations; Update calls each one's update delegate, and FlyEffectEnd removes an
    /// entry when its flight is over.
    /// </summary>
    private List<TortadorFlyAnim> m_flyEffectList = new List<TortadorFlyAnim>();
    /// <summary>
    /// Counts fly effects spawned by the one-key InvokeRepeating; -1 means no count is running, and
    /// reaching 10 cancels the repeat.
    /// </summary>
    private int m_oneKeyAddEffectNum = -1;

    /// <summary>
    /// The camera is set up before the base call on both open and close. On open, scroll dragging
    /// is turned off, so pages move only through the arrows and centering. On close, an event is
    /// queued to refresh the constellation tips.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module50);
            SetScrollViewActive(false);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys> ().AddEvent (EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, null);
        }
    }

    /// <summary>
    /// Registers two event handlers: a change of refining stone casts both payloads to int and
    /// animates the money label from the old count to the new one, and a money change redraws the
    /// top gold label. It then instantiates one totem for each index from 1 to the constellation
    /// count.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        GameRoot.GetGameSystem<EventSys> ().AddHander (EEventType.UI_Msg_ChangeRefiningStone, (eventId, p1, p2) => {
            AddMoneyCountDown((int)p1, (int)p2);
        });
        GameRoot.GetGameSystem<EventSys> ().AddHander (EEventType.UI_Msg_ConstellationMoneyChange, (eventId, p1, p2) => {
            RefreshTopMoney();
        });
        m_profession = CAccMgr.Instance.Profession;
        for (int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); ++i)
        {
            GenTotem(i);
        }
        // UIGrid.Reposition lays children out at this cell width, which matches the x that
        // GenTotem gives each totem.
        GetTrans("scroll_view_grid").GetComponent<UIGrid>().cellWidth = m_pageWidth;
    }

    /// <summary>
    /// Builds the window once when it has not been created yet, turning the object on around
    /// CreateWindow and off again afterwards so the window stays hidden.
    /// </summary>
    public override void InitDic()
    {
        if (!m_hasCreated)
        {
            NGUITools.SetActive(this.transform.gameObject, true);
            CreateWindow();
            NGUITools.SetActive(this.transform.gameObject, false);
        }
    }

    /// <summary>
    /// Looks up gold_num_label under moneyGold and writes the player's money to it in display
    /// format; it does nothing when the label is missing.
    /// </summary>
    private void RefreshTopMoney()
    {
        Transform gold_num_trans = GetTrans("moneyGold");
        gold_num_trans = GetTrans(gold_num_trans, "gold_num_label");
        if (null != gold_num_trans)
        {
            SetLabel(gold_num_trans, GetShowNumber(PackSys.CreateInstance().GetMoney()));
        }
    }

    /// <summary>
    /// Routes every click. The checks run in this order: CheckBtnCanClick, then the two
    /// animation-lock flags, then the base handler, and a rejected click changes nothing. Most
    /// buttons act on the zoomed constellation in m_currZoomCons.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        if (m_disableBtnFlag || m_disableBtnFlagUnlock)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        Transform main_panel = GetTrans("scroll_view_root");
        UICenterOnChild centerOnChild = GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>();
        // Current page, zero-based, taken from the scroll root position and truncated toward zero;
        // an x of -3750 gives 3, meaning constellation_4.
        int curr_ctl_ind = (int)(-main_panel.localPosition.x / m_pageWidth);
        switch (gb.name)
        {
            case "back_btn":
                if (m_disableBackBtn)
                {
                    return;
                }
                // While zoomed, back first shrinks the totem; the window closes only from the
                // unzoomed view.
                if (m_currZoomIndex != 0)
                {
                    StartScaleAnim(m_currZoomTrans, false);
                }
                else
                {
                    InitWindow(false);
                }
                break;
            case "btn_quality_up":
                // A refine click is ignored while the previous exp fill is still animating.
                if (m_expUpStartTime > 0)
                {
                    return;
                }
                if (!shengwangisEnough())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window,true,100120,"");               
                    return;
                }
                SendLvUp();
                break;
            case "btn_ten_times":
                if (!shengwangisEnough())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window,true,100120,"");               
                    return;
                }
                // The one-key request; the response spawns ten fly effects instead of one.
                SendLvUp (true);
                break;
            case "btn_once":
                if (!shengwangisEnough())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window,true,100120,"");               
                    return;
                }
                SendLvUp ();
                break;
            case "btn_unlock":
                HandleUnlockBtn (gb);
                break;
            case "money_add_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window,true,0,"");  
                break;
            case "more_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiangbro_tips_ui_window,true,2,"");                
                break;
            case "printPos":
                PrintStarPos();
                break;
            case "arrow1":
                // Arrow buttons step one page and center on that child; child names are one-based,
                // hence the +1.
                if (curr_ctl_ind <= 0)
                {
                    break;
                }
                curr_ctl_ind--;
                centerOnChild.CenterOn(GetTrans("constellation_" + (curr_ctl_ind + 1)));
                break;
            case "arrow2":
                if (curr_ctl_ind + 1 >= ConstellationSys.Instance.GetConstellationNum())
                {
                    break;
                }
                curr_ctl_ind++;
                centerOnChild.CenterOn(GetTrans("constellation_" + (curr_ctl_ind + 1)));
                // After paging right, the new page is zoomed into at once if the player has
                // already unlocked it (level above 0).
                if (curr_ctl_ind < ConstellationSys.Instance.m_constellationList.Count && ConstellationSys.Instance.m_constellationList[curr_ctl_ind].level > 0)
                {
                    ShowToUpgradeConstellation (GetTrans("constellation_" + (curr_ctl_ind+1)).gameObject, "constellation_" + (curr_ctl_ind+1));
                }
                break;
            case "btn_next_con":
                if (m_disableBackBtn)
                {
                    return;
                }
                // While zoomed, the next-constellation button shrinks the current totem and sets a
                // flag, so StopScaleAnim sends the arrow2 click only after the tween ends.
                if (m_currZoomIndex != 0)
                {
                    m_bShouldTurnNextCon = true;
                    StartScaleAnim(m_currZoomTrans, false);
                }
                else
                {
                    InitWindow(false);
                }
                break;
            default:
                break;
        }

        if (gb == null)
        {
            return;
        }

        // A click on a totem itself (a grid child whose name contains "constellation") zooms into
        // it only when nothing is zoomed yet.
        if (gb.transform.parent.name == "scroll_view_grid" && gb.name.Contains("constellation"))
        {
            if (m_currZoomIndex != 0)
            {
                return;
            }
            else
            {
                ShowToUpgradeConstellation(gb, gb.name);
            }
        }
    }

    /// <summary>
    /// Parses the number after the underscore ("constellation_3" gives 3) and zooms in only when
    /// that list entry has a level above 0. It stores the zoom state, publishes it as
    /// ConstellationSys.currentConstellation, and seeds m_expUpCurrExpLv with the displayed exp
    /// position so the next fill starts from where the bar stands.
    /// </summary>
    private void ShowToUpgradeConstellation(GameObject gb, string clickName)
    {
        int index = -1;
        index = int.Parse(clickName.Split(new char[] { '_' })[1]);
        if (index == 1 || (index > 1 && index <= ConstellationSys.Instance.m_constellationList.Count))
        {
            if (ConstellationSys.Instance.m_constellationList[index - 1].level > 0)
            {
                m_currZoomIndex = index;
                m_currZoomTrans = gb.transform;
                m_currZoomCons = ConstellationSys.Instance.m_constellationList[index - 1];
                ConstellationSys.Instance.currentConstellation = m_currZoomCons;
                m_expUpCurrExpLv = GetEndExpLv();

                StartScaleAnim(m_currZoomTrans, true);
            }
        }
    }
    /// <summary>
    /// Scans the zoomed constellation's cost list; for each entry whose id is 100120 it compares
    /// the player's count of item 100120 with the amount in the first cost entry, and returns false
    /// when the count is lower. When no entry uses that id it returns true. m_currZoomCons must be
    /// set.
    /// </summary>
    private bool shengwangisEnough()
    {
        for(int i=0;i<m_currZoomCons.cost.Count;i++)
        {
            if(m_currZoomCons.cost[i].id==100120)
            {
                if(PackSys.CreateInstance().GetItemByID(100120).num<m_currZoomCons.cost[0].num)
                {
                    return false;
                }
            }
        }
        return true;
    }

    private void HandleUnlockBtn(GameObject gb)
    {
        int index = -1;
        // The unlock button sits two levels below its totem, so the index comes from the
        // grandparent's name; "constellation_4" gives 4.
        index = int.Parse(gb.transform.parent.parent.name.Split(new char[] { '_' })[1]);
        long curMoney = PackSys.CreateInstance().GetItemByID(100120).num;
        Constellation cs = ConstellationSys.Instance.m_constellationList[index - 1];
        // When the player has less of item 100120 than the first cost, the resource guide opens
        // and no request is sent.
        if (curMoney < cs.cost[0].num)
        {
            ShowResGuideWindow(100120);
            return;
        }
        if (index == 1 || (index > 1 && index <= ConstellationSys.Instance.m_constellationList.Count))
        {
            PlayUISound(EnumUISounds.UI_shengshou_unlock);
            SendLvUp(false,index);
        }
        // While the level is still 0 this call does not zoom; the zoom for a fresh unlock happens
        // in SendLvUp's response callback.
        ShowToUpgradeConstellation(gb, "constellation_"+index);
    }

    /// <summary>
    /// Turns the zero-based page into a one-based number and fills text 4229 with that number
    /// twice, followed by the total constellation count.
    /// </summary>
    private void RefreshArrowStatus(int tScrInd)
    {
        Transform notice_tran = GetTrans(GetTrans("information_bar"),"note");
        tScrInd = tScrInd + 1;
        SetLabel(notice_tran, TextData.GetText(4229, new string[] { tScrInd.ToString(), tScrInd.ToString(), ConstellationSys.Instance.GetConstellationNum().ToString() }));
    }

    /// <summary>
    /// Reads star1 through star10 of the zoomed totem and joins their local x and y into one
    /// comma-separated string; m_currZoomTrans must be set.
    /// </summary>
    private void PrintStarPos()
    {
        Transform t = null;
        string tstr = "";
        for (int i = 1; i <= 10; ++i)
        {
            t = GetTrans(m_currZoomTrans, "star" + i);
            tstr += t.localPosition.x + "," + t.localPosition.y + ",";
        }
    }

    private void SetScrollViewActive(bool active)
    {
        this.GetTrans("scroll_view_root").GetComponent<UIScrollView>().enabled = active;
    }

    /// <summary>
    /// 开始星座变大变小动画.
    /// </summary>
    /// <param name="trans">当前要变大或者变小的星座物件.</param>
    /// <param name="isZoomOut">变大为 true 变小为 false.</param>
    private void StartScaleAnim(Transform trans, bool isZoomOut)
    {
        // Buttons stay blocked until StopScaleAnim runs scale_time later. Invoke looks
        // StopScaleAnim up by its name string, so renaming that method would quietly stop the
        // unlock.
        m_disableBtnFlag = true;

        TweenScale.Begin(trans.gameObject, scale_time, isZoomOut ? Vector3.one * 1.2f : Vector3.one);
        this.zoom_in_or_out = isZoomOut;
        Invoke("StopScaleAnim", scale_time);
        // Zooming in hides the overview name, the info bar and the title, and disables the totem's
        // own click so a click on the enlarged totem cannot zoom again.
        if (zoom_in_or_out)
        {
            SetActive(GetTrans(m_currZoomTrans, "firstName"), false);
            SetActive(GetTrans("information_bar"), false);
            SetActive(this.GetTrans(this.GetTrans("background_ui_root"), "title"), false);
            m_currZoomTrans.GetComponent<UIButtonMessage>().enabled = false;
        }
        else
        {
            // Zooming out hides the detail view's name, star attributes and detail panel before
            // the shrink starts.
            SetActive(GetTrans(this.GetTrans(GetTrans("animation_ui_root_tmp"), "main_container"), "secondName"), false);
            SetAttrLabelActive(m_currZoomTrans, false);
            SetActive(GetTrans("detail_info"), false);
        }
    }

    private void StopScaleAnim()
    {
        // The zoom-out end restores the overview UI and redraws this totem. SetConstellationInfo
        // has to run while m_currZoomIndex still holds the index, before the zoom state is cleared
        // below.
        if (!zoom_in_or_out)
        {
            Transform firstName = GetTrans(m_currZoomTrans, "firstName");
            Transform secondName = GetTrans(this.GetTrans(GetTrans("animation_ui_root_tmp"), "main_container"),"secondName");

            SetActive(firstName, true);
            SetActive(GetTrans("information_bar"), true);
            SetActive(GetTrans(GetTrans("background_ui_root"), "title"), true);
            SetTotalAttrInfo();
            SetConstellationInfo(m_currZoomIndex);
            m_currZoomTrans.GetComponent<UIButtonMessage>().enabled = true;
            m_currZoomIndex = 0;
            m_currZoomTrans = null;
            m_currZoomCons = null;
            ConstellationSys.Instance.currentConstellation = null;
        }
        else
        {
            Transform firstName = GetTrans(m_currZoomTrans, "firstName");
            Transform secondName = GetTrans(GetTrans(GetTrans("animation_ui_root_tmp"), "main_container"),"secondName");
            SetActive(secondName, true);
            SetAttrLabelActive(m_currZoomTrans, true);
            SetActive(GetTrans("detail_info"), true);
            SetWhenStepUp();
        }
        m_disableBtnFlag = false;
        // The pending next-page click is sent only after m_disableBtnFlag is cleared; otherwise
        // HandleWidgetClick would reject it.
        if (m_bShouldTurnNextCon)
        {
            m_bShouldTurnNextCon = false;
            HandleWidgetClick(GetTrans("arrow2").gameObject);
        }
    }

    /// <summary>
    /// Shows or hides one totem by index, ignoring indices outside 1 to the count. When the shown
    /// totem comes right after the zoomed one and show_next is set, its info is refreshed once.
    /// </summary>
    private void ActiveNeighbour(int index, bool active)
    {
        if (index < 1 || index > ConstellationSys.Instance.GetConstellationNum())
        {
            return;
        }
        if (index == 1 || (index > 1 && index <= ConstellationSys.Instance.m_constellationList.Count))
        {
            Transform trans = GetTrans("constellation_" + index);
            SetActive(trans, active);
            if (active)
            {
                if (index == m_currZoomIndex + 1)
                {
                    if (show_next)
                    {
                        SetConstellationInfo(index);
                        show_next = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each frame it advances the fly effects, then the exp-bar fill, then the money label
    /// countdown.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < m_flyEffectList.Count; ++i)
        {
            m_flyEffectList[i].m_update(m_flyEffectList[i]);
        }
        ExpUpUpdate();
        UpdateMoneyCountDown();
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();        
        RefreshGoldCountColor();
    }

    /// <summary>
    /// Redraws the gold cost labels once a second so their color follows the player's money.
    /// </summary>
    private void RefreshGoldCountColor()
    {
        SetGoldLabelColor(GetTrans(GetTrans("btn_once_root"),"GNum"));
        SetGoldLabelColor(GetTrans(GetTrans("btn_quality_root"),"GNum"));
    }

    private void SetGoldLabelColor(Transform trans)
    {
        if (null == trans)
        {
            return;
        }
        // The label text has the form "[rrggbb]x" followed by the number, as written here and in
        // SetBtns, so skipping 9 characters leaves the number; "[48b4f2]x250" gives 250.
        int curGoldCount = int.Parse(trans.GetComponent<UILabel>().text.Substring(9));
        long playGoldCount = PackSys.CreateInstance().GetMoney();
        // Red when the shown cost is above the player's money, blue otherwise.
        string str_color = curGoldCount > playGoldCount ? "[f51414]" : "[48b4f2]";
        SetLabel(trans, str_color + "x" + curGoldCount);
    }

    private void InitWindowDetail()
    {
        // The model camera draws one depth below the window camera and culls everything except the
        // reserved model layer.
        Camera tempCamera = GetTrans("model_camera").GetComponent<Camera>();
        m_modelLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3,m_currentTrans);
        TortaDorTools.SetCameraDepth(tempCamera, m_cameraStruct.m_depth - 1);
        tempCamera.cullingMask = 1 << m_modelLayer;
        WindowRoot.SetLayer(GetTrans("background_ui_root").gameObject, m_modelLayer);
        // Totem models get the layer after the end of the frame in WaitForSetCameraLayer.
        StartCoroutine(WaitForSetCameraLayer());
        GetTrans("scroll_view_grid").GetComponent<UIGrid>().Reposition();
        // Both the clip offset and the position are shifted by one page width per constellation
        // after the first, in opposite directions, so the last page is visible at the start; with
        // 5 constellations the root sits at x -5000.
        GetTrans("scroll_view_root").GetComponent<UIPanel>().clipOffset = new Vector2(m_pageWidth, 0) * (ConstellationSys.Instance.m_constellationList.Count - 1);
        GetTrans("scroll_view_root").localPosition = -new Vector3(m_pageWidth, 0, 0) * (ConstellationSys.Instance.m_constellationList.Count - 1);
        UICenterOnChild centerOnChild = GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>();
        // When centering finishes, the page note is updated; when a child is centered,
        // ScrollViewOnCenter can redirect the view.
        centerOnChild.onFinished = ScrollViewMoveEnd;
        centerOnChild.onCenter = ScrollViewOnCenter;

        SetActive(GetTrans("information_bar"), true);
        SetActive(GetTrans("detail_info"), false);

        ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100120);
        if (item != null)
        {
            SetSprite(GetTrans(GetTrans("money"), "icon"), item.icon);
        }
        SetLabel(GetTrans(GetTrans("money"), "num_label"), GetShowNumber(PackSys.CreateInstance().GetItemByID(100120).num));

        SetTotalAttrInfo();
        SetAllConstellationInfo();
        RefreshTopMoney();
        SetActive(GetTrans("turnpage"), false);

        // Finds the highest list index whose level is between 1 and 100, and stays 0 when none is
        // found. Levels [100, 35, 0] give 1, so the grid centers on constellation_2; indices above
        // 9 fall back to Recenter.
        int last_lv_pos = 0;
        for (int i = 0; i < ConstellationSys.Instance.m_constellationList.Count; ++i)
        {
            Constellation cs = ConstellationSys.Instance.m_constellationList[i];
            if (cs.level > 0 && cs.level <= 100)
            {
                last_lv_pos = i;
            }
        }
        if (last_lv_pos >= 0 && last_lv_pos <= 9)
        {
            centerOnChild.CenterOn(GetTrans("constellation_" + (last_lv_pos + 1)));
        }
        else
        {
            centerOnChild.Recenter();
        }
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        // A zoom-in that was still in effect when the window last closed is replayed on the stored
        // totem.
        if (zoom_in_or_out)
        {
            StartScaleAnim(m_currZoomTrans, zoom_in_or_out);
        }
        InitSysLabel();
    }

    /// <summary>
    /// Waits for the end of the frame, then moves each totem's "model" child onto the reserved
    /// model layer.
    /// </summary>
    private IEnumerator WaitForSetCameraLayer()
    {
        yield return new WaitForEndOfFrame();
        for(int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); i++)
        {
            WindowRoot.SetLayer(GetTrans(GetTrans("constellation_"+i), "model").gameObject, m_modelLayer);
        }
    }

    /// <summary>
    /// Sets the top-left system label to the display name registered for this window's enum name.
    /// </summary>
    private void InitSysLabel()
    {
        Transform trans = GetTrans(GetTrans("top_left"), "bg");
        Transform sys_label_trans = GetTrans(trans, "label_system");
        if (sys_label_trans != null)
        {
            sys_label_trans.GetComponent<UILabel>().text = WindowDisplayNameSys.Instance.GetDisplayName(this.m_currentWindowEnum.ToString());
        }
    }

    /// <summary>
    /// Works out the zero-based page from the scroll root position once centering finishes, and
    /// updates the page note.
    /// </summary>
    private void ScrollViewMoveEnd()
    {
        int t_ind = (int)(-GetTrans("scroll_view_root").localPosition.x / m_pageWidth);
        RefreshArrowStatus(t_ind);
    }

    private void ScrollViewOnCenter(GameObject gb)
    {
        // "constellation_" is 14 characters long, so the remainder is the number. When that number
        // is beyond the player's list, centering moves back one page; with 3 entries, centering on
        // 4 moves to 3.
        int t_n = int.Parse(gb.name.Substring(14));
        if (t_n > 0 && t_n > ConstellationSys.Instance.m_constellationList.Count)
        {
            GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>().CenterOn(GetTrans("constellation_" + (t_n - 1)));
        }
    }

    private string GetStarAttrStr(int index)
    {
        // The model table key is the star number plus the step base; at level 25 the base is
        // (24/10)*10 = 20, so star 3 reads entry 23. Values of zero or below become -1 so
        // GenAttrStr leaves them out. m_currZoomCons must be set.
        ResConstellationModel info = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationModelList>(index + ((m_currZoomCons.level - 1) / 10) * 10);
        return GenAttrStr("", "", (info.attack <= 0 ? -1 : info.attack), (info.maxHP <= 0 ? -1 : info.maxHP), (info.defense <= 0 ? -1 : info.defense), (info.magicDefense <= 0 ? -1 : info.magicDefense));
    }

    /// <summary>
    /// Appends each stat that is 0 or above as name color, stat name text, value color, "+" and the
    /// value, with no separator between stats; a stat left at -1 is skipped.
    /// </summary>
    private string GenAttrStr(string name_color = "", string value_color = "",
                               int attack = -1, int maxHP = -1, int defense = -1, int magic_defense = -1)
    {
        string attrStr = "";
        if (attack >= 0)
        {
            attrStr += name_color + TextData.GetText(400054) + value_color + "+" + attack;

        }
        if (maxHP >= 0)
        {
            attrStr += name_color + TextData.GetText(400055) + value_color + "+" + maxHP;

        }
        if (defense >= 0)
        {
            attrStr += name_color + TextData.GetText(400056) + value_color + "+" + defense;

        }
        if (magic_defense >= 0)
        {
            attrStr += name_color + TextData.GetText(400057) + value_color + "+" + magic_defense;
        }
        return attrStr;
    }

    /// <summary>
    /// Writes the attribute text under each of the ten stars of the zoomed totem, and does nothing
    /// when nothing is zoomed.
    /// </summary>
    private void SetAttrBelowStars()
    {
        if (m_currZoomTrans != null)
        {
            Transform star_trans = null;
            for (int i = 1; i <= 10; ++i)
            {
                star_trans = GetTrans(m_currZoomTrans, "star" + i);
                SetLabel(GetTrans(star_trans, "attr"), GetStarAttrStr(i));
            }
        }
    }

    /// <summary>
    /// Full refresh used after a zoom-in or a step change: star layout, names and buttons, then the
    /// exp bar.
    /// </summary>
    private void SetWhenStepUp()
    {
        SetStarPosition(m_currZoomTrans, m_currZoomCons, m_currZoomIndex);
        SetSingleConsAttrInfo();
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }

    /// <summary>
    /// Refresh used when a star lights during a fill: star states, names and buttons, then the exp
    /// bar.
    /// </summary>
    private void SetWhenLvUp()
    {
        SetStarActive();
        SetSingleConsAttrInfo();
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }

    private void SetWhenExpUp()
    {
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }

    /// <summary>
    /// Three button layouts. At level 100 no upgrade button is shown, and "next" appears only when
    /// the current page is not the last. At a multiple of 10, level 0 included, only the step-up
    /// button shows. Otherwise the once and ten-times buttons show. Each cost label turns red when
    /// the player holds less than the cost, and cost[0] and cost[1] must both exist.
    /// </summary>
    private void SetBtns(Constellation use_cons)
    {
        if (use_cons.level == 100)
        {
            SetActive(GetTrans("btn_once_root"), false);
            SetActive(GetTrans("btn_ten_times_root"), false);
            SetActive(GetTrans("btn_quality_root"), false);
            // The page used for the next-button check comes from the scroll position, not from
            // m_currZoomIndex.
            int main_panel_ind = (int)(-GetTrans("scroll_view_root").localPosition.x / m_pageWidth);

            if ((main_panel_ind + 1) < ConstellationSys.Instance.GetConstellationNum())
            {
                SetActive(GetTrans("btn_next_con"), true);
            }
            else
            {
                SetActive(GetTrans("btn_next_con"), false);
            }
        }
        else if ((use_cons.level % 10) == 0)
        {
            SetActive(GetTrans("btn_once_root"), false);
            SetActive(GetTrans("btn_ten_times_root"), false);
            SetActive(GetTrans("btn_quality_root"), true);
            SetActive(GetTrans("btn_next_con"), false);
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "title"), TextData.GetText(4224));
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "label"), TextData.GetText(4214));

            ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[0].id);
            string str_color = "[48b4f2]";
            if (item != null)
            {
                SetSprite(GetTrans(GetTrans("btn_quality_root"), "ico"), item.icon1);
            }
            if (PackSys.CreateInstance().GetItemByID(use_cons.cost[0].id).num < use_cons.cost[0].num)
            {
                str_color = "[f51414]";
            }
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "num"), str_color + "x" + use_cons.cost[0].num);

            item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[1].id);
            str_color = "[48b4f2]";
            if (item != null)
            {
                SetSprite(GetTrans(GetTrans("btn_quality_root"), "GIco"), item.icon1);

            }
            if (PackSys.CreateInstance().GetItemByID(use_cons.cost[1].id).num < use_cons.cost[1].num)
            {
                str_color = "[f51414]";
            }
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "GNum"), str_color + "x" + use_cons.cost[1].num);
        }
        else
        {
            SetActive(GetTrans("btn_once_root"), true);
            SetActive(GetTrans("btn_ten_times_root"), true);
            SetActive(GetTrans("btn_quality_root"), false);
            SetActive(GetTrans("btn_next_con"), false);

            SetLabel(GetTrans(GetTrans("btn_once_root"), "title"), TextData.GetText(4223));
            SetLabel(GetTrans(GetTrans("btn_once_root"), "label"), TextData.GetText(4211));
            SetLabel(GetTrans(GetTrans("btn_ten_times_root"), "label"), TextData.GetText(4212));

            ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[0].id);
            string str_color = "[48b4f2]";
            if (item != null)
            {
                SetSprite(GetTrans(GetTrans("btn_once_root"), "ico"), item.icon1);
            }
            if (PackSys.CreateInstance().GetItemByID(use_cons.cost[0].id).num < use_cons.cost[0].num)
            {
                str_color = "[f51414]";
            }
            SetLabel(GetTrans(GetTrans("btn_once_root"), "num"), str_color + "x" + use_cons.cost[0].num);

            item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[1].id);
            str_color = "[48b4f2]";
            if (item != null)
            {
                SetSprite(GetTrans(GetTrans("btn_once_root"), "GIco"), item.icon1);
            }
            if (PackSys.CreateInstance().GetItemByID(use_cons.cost[1].id).num < use_cons.cost[1].num)
            {
                str_color = "[f51414]";
            }
            SetLabel(GetTrans(GetTrans("btn_once_root"), "GNum"), str_color + "x" + use_cons.cost[1].num);
        }
    }

    /// <summary>
    /// Maps a level to its ten-level step: 1 to 10 give 1, 11 to 20 give 2, 91 to 100 give 10, and
    /// level 0 is treated as step 1.
    /// </summary>
    private int GetStepLv(int level)
    {
        int cl = 0;
        if (level == 0)
        {
            cl = 1;
        }
        else
        {
            cl = (level - 1) / 10 + 1;
        }
        return cl;
    }

    /// <summary>
    /// Level 100 has its own text and level 0 has none; other levels use text 4200 plus the step,
    /// so level 45 reads text 4205.
    /// </summary>
    private string GetLvString(int level)
    {
        int step_lv = GetStepLv(level);
        if (level == 100)
        {
            return TextData.GetText(4220);
        }
        if (level == 0)
        {
            return "";
        }
        return TextData.GetText(4200 + step_lv);
    }

    /// <summary>
    /// Both the overview name and the detail name get the same colored text, which is the name
    /// followed by the level text when the level is above 0; then the description label and the
    /// buttons are refreshed.
    /// </summary>
    private void SetSingleConsAttrInfo()
    {
        Transform first_name = GetTrans(m_currZoomTrans, "firstName");
        Transform second_name = this.GetTrans(GetTrans("animation_ui_root_tmp"), "main_container"); second_name = GetTrans(second_name, "secondName");
        string lv_str = "";
        if (m_currZoomCons.level > 0)
        {
            lv_str = " " + GetLvString(m_currZoomCons.level);
        }
        SetLabel(GetTrans(first_name, "name"), GetNameColorByLevel(GetStepLv(m_currZoomCons.level)) + m_currZoomCons.name + lv_str);
        SetLabel(GetTrans(second_name, "name"), GetNameColorByLevel(GetStepLv(m_currZoomCons.level)) + m_currZoomCons.name + lv_str);

        SetLabel(GetTrans("single_att_label"), m_currZoomCons.getConstellationStr());
        SetBtns(m_currZoomCons);
    }
    /// <summary>
    /// Color tag by step: steps 3–4, 5–7 and 8–10 share a tag, and steps outside 1 to 10 get an
    /// empty string, so the name is not colored.
    /// </summary>
    private string GetNameColorByLevel(int level)
    {
        string rtStr = "";
        switch (level)
        {
            case 1:
                rtStr = "[f6f5ff]";
                break;
            case 2:
                rtStr = "[4be432]";
                break;
            case 3:
            case 4:
                rtStr = "[0eadef]";
                break;
            case 5:
            case 6:
            case 7:
                rtStr = "[d335d1]";
                break;
            case 8:
            case 9:
            case 10:
                rtStr = "[f6b202]";
                break;
            default:
                break;
        }
        return rtStr;
    }

    /// <summary>
    /// Each of the four totals goes through GenAttrStr alone, with the other stats at -1, and the
    /// pieces are joined with three spaces; the total score goes to total_zdl_label.
    /// </summary>
    private void SetTotalAttrInfo()
    {
        Transform info_bar = GetTrans("information_bar");
        string attr_str;
        string attr_str_value_color = "";
        string attr_str_name_color = "";
        attr_str = "";
        attr_str += "   " + GenAttrStr(attr_str_name_color, attr_str_value_color, ConstellationSys.Instance.attack);
        attr_str += "   " + GenAttrStr(attr_str_name_color, attr_str_value_color, -1, ConstellationSys.Instance.hp);
        attr_str += "   " + GenAttrStr(attr_str_name_color, attr_str_value_color, -1, -1, ConstellationSys.Instance.defense);
        attr_str += "   " + GenAttrStr(attr_str_name_color, attr_str_value_color, -1, -1, -1, ConstellationSys.Instance.magicDefense);
        SetLabel(GetTrans(info_bar, "detail_label"), attr_str);

        Transform zdl_tran = GetTrans(this.GetTrans("information_bar"), "centerCnt"); zdl_tran = GetTrans(this.GetTrans("information_bar"), "total_zdl_label");
        Transform zdl_title = GetTrans(this.GetTrans("information_bar"), "title");
        SetLabel(zdl_tran, ConstellationSys.Instance.score);
    }

    private void SetAttrLabelActive(Transform totem, bool show_flag)
    {
        Transform star_trans = null;
        for (int i = 1; i <= 10; ++i)
        {
            star_trans = GetTrans(totem, "star" + i);
            SetActive(GetTrans(star_trans, "attr"), show_flag);
        }
    }

    /// <summary>
    /// Builds a totem page from prefabs: the frame named "constellation_" plus the index at x =
    /// 1250*(index-1), the profession model on the model layer, ten stars each with a sparkle
    /// child, and nine bars between neighbouring stars. It returns null as soon as the table entry
    /// is missing or any prefab fails to instantiate.
    /// </summary>
    private Transform GenTotem(int index)
    {
        ResConstellation info = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationList>(index);
        if (info == null)
        {
            return null;
        }
        GameObject totem = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation", RessStorgeType.RST_Never, false, this) as GameObject;
        if (totem == null)
        {
            return null;
        }
        SetParentAndReset(totem.transform, GetTrans("scroll_view_grid"));
        totem.name = "constellation_" + index;
        totem.transform.localPosition = new Vector3(m_pageWidth * (index - 1), 0, 0);
        GameObject model = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, GetModelName(), RessStorgeType.RST_Never, true,this) as GameObject;
        if (model == null)
        {
            return null;
        }
        SetParentAndReset(model.transform, GetTrans(totem.transform, "model"));
        WindowRoot.SetLayer(model, m_modelLayer);
        Animator animator = model.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            // The frame controller gets the model name and constellation index so that SetPose can
            // later pick a pose for this totem.
            TortaDorTools.GetOrAddComponent<AnimFrameCtl>(animator.gameObject).Init(GetModelName(), index);
        }
        for (int q = 1; q <= 10; q++)
        {
            GameObject star = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_star", RessStorgeType.RST_Never, false, this) as GameObject;
            GameObject sparkle = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_xinzuo_dianliang", RessStorgeType.RST_Never, false, this) as GameObject;
            if (star == null || null == sparkle)
            {
                return null;
            }
            star.transform.name = "star" + q;
            sparkle.transform.parent = star.transform;
            sparkle.transform.localPosition = Vector3.zero;
            SetParentAndReset(star.transform, GetTrans(totem.transform, "star"));
            Animation anim = GetTrans(star.transform, "star").GetComponent<Animation>();
            // Odd and even stars get different twinkle clips.
            if (q % 2 == 1)
            {
                anim.clip = anim.GetClip("fx_xinzuo_shanshuo_01");
            }
            else
            {
                anim.clip = anim.GetClip("fx_xinzuo_shanshuo_02");
            }
            anim.Play();
            // Only nine bars are made, since bar q joins star q and star q+1.
            if (q <= 9)
            {
                GameObject bar = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_bar", RessStorgeType.RST_Never, false, this) as GameObject;
                if (bar == null)
                {
                    return null;
                }
                bar.transform.name = "bar" + q;
                SetParentAndReset(bar.transform, GetTrans(totem.transform, "progressbar"));
            }
        }
        return totem.transform;
    }

    /// <summary>
    /// Maps professions 1 to 4 to their model prefab names; any other value returns an empty name.
    /// </summary>
    private string GetModelName()
    {
        string name = "";
        switch (m_profession)
        {
            case 1:
                name = "jingmai_houzi";
                break;
            case 2:
                name = "jingmai_longnv";
                break;
            case 3:
                name = "jingmai_niumo";
                break;
            case 4:
                name = "jingmai_yuhu";
                break;
        }
        return name;
    }

    /// <summary>
    /// 修改或者生成的你星座根物件，上边包括模型，名字，星星。
    /// </summary>
    /// <param name="index"></param>
    private void SetConstellationInfo(int index)
    {
        int curr_ctl_ind = index - 1;
        Transform constellationTrans = GetTrans("constellation_" + (curr_ctl_ind + 1));
        // A totem that does not exist yet is built here on demand.
        if (constellationTrans == null)
        {
            constellationTrans = GenTotem(index);
        }
        if (constellationTrans != null)
        {
            SetActive(constellationTrans, true);
            AnimFrameCtl anim = constellationTrans.GetComponentInChildren<AnimFrameCtl>();
            // Indices inside the player's list show live data; later indices show a locked preview
            // built from the static table and are then hidden.
            if ((curr_ctl_ind == 0) || (curr_ctl_ind > 0 && curr_ctl_ind < ConstellationSys.Instance.m_constellationList.Count))
            {
                Constellation ctl_cons_info = ConstellationSys.Instance.m_constellationList[curr_ctl_ind];
                if (ctl_cons_info != null)
                {
                    SetStarPosition(constellationTrans, ctl_cons_info, curr_ctl_ind + 1);
                    Transform firstName = GetTrans(constellationTrans, "firstName");
                    Transform secondName = this.GetTrans(this.GetTrans("animation_ui_root_tmp"), "main_container"); secondName = GetTrans(secondName, "secondName");
                    SetActive(firstName, true);
                    SetActive(secondName, true);
                    string lv_str = "";
                    if (ctl_cons_info.level > 0)
                    {
                        lv_str = " " + GetLvString(ctl_cons_info.level);
                    }
                    SetLabel(GetTrans(firstName, "name"), GetNameColorByLevel(GetStepLv(ctl_cons_info.level)) + ctl_cons_info.name + lv_str);
                    SetLabel(GetTrans(secondName, "name"), GetNameColorByLevel(GetStepLv(ctl_cons_info.level)) + ctl_cons_info.name + lv_str);
                    // The detail name is filled here but hidden; StartScaleAnim and StopScaleAnim
                    // show it on zoom.
                    SetActive(secondName, false);

                    SetAttrLabelActive(constellationTrans, false);

                    SetActive(GetTrans(constellationTrans, "locked"), false);
                    if (ctl_cons_info.level == 0)
                    {
                        SetActive(GetTrans(constellationTrans, "btn_unlock_root"), true);
                        SetLabel(GetTrans(GetTrans(constellationTrans, "btn_unlock_root"), "label"), (ctl_cons_info.cost[0].num).ToString() + TextData.GetText(4213));

                        // 解锁星座消耗物品.
                        ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(ctl_cons_info.cost[0].id);
                        if (item != null)
                        {
                            SetSprite(GetTrans(GetTrans(constellationTrans, "btn_unlock_root"), "ico"), item.icon1);
                        }

                        // 解锁前，不要显示星星。
                        SetActive(GetTrans(constellationTrans, "star"), false);
                        SetActive(GetTrans(constellationTrans, "progressbar"), false);
                    }
                    else
                    {
                        SetActive(GetTrans(constellationTrans, "btn_unlock_root"), false);
                        SetActive(GetTrans(constellationTrans, "star"), true);
                        SetActive(GetTrans(constellationTrans, "progressbar"), true);
                    }
                    // Only unlocked totems take clicks, so a locked one can be acted on only
                    // through its unlock button.
                    constellationTrans.GetComponent<UIButtonMessage>().enabled = ctl_cons_info.level > 0;
                    SetPose(anim, ctl_cons_info);
                }
            }
            else
            {
                ResConstellation temp_para = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationList>(index);
                if (temp_para != null)
                {
                    Transform firstName = GetTrans(constellationTrans, "firstName");
                    Transform secondName = this.GetTrans(this.GetTrans("animation_ui_root_tmp"), "main_container"); secondName = GetTrans(secondName, "secondName");
                    SetActive(firstName, true);
                    SetActive(secondName, true);
                    // The preview uses the step-1 color, and the detail name adds the level text
                    // for level 1.
                    SetLabel(GetTrans(firstName, "name"), GetNameColorByLevel(GetStepLv(1)) + temp_para.name);
                    SetLabel(GetTrans(secondName, "name"), GetNameColorByLevel(GetStepLv(1)) + temp_para.name + " " + GetLvString(1));
                    SetActive(secondName, false);

                    SetActive(GetTrans(constellationTrans, "locked"), true);
                    SetActive(GetTrans(constellationTrans, "btn_unlock_root"), false);
                    SetAttrLabelActive(constellationTrans, false);
                    SetActive(GetTrans(constellationTrans, "star"), false);
                    SetActive(GetTrans(constellationTrans, "progressbar"), false);
                    constellationTrans.GetComponent<UIButtonMessage>().enabled = false;
                    SetPose(anim, null);
                    SetActive(constellationTrans, false);
                }
            }
        }
    }

    private void SetAllConstellationInfo()
    {
        for (int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); i++)
        {
            SetConstellationInfo(i);
        }
    }

    /// <summary>
    /// Places a bar halfway between two stars, stretches its 80-unit sprite along y to span their
    /// distance, and turns it to face from the first star to the second. For stars at (0,0) and
    /// (0,160) the length is 160, the y scale is 2 and the z angle is 0*-1+180 = 180. Vector3.Angle
    /// has no sign, so the x direction picks the sign.
    /// </summary>
    private void SetSliderRotate(Transform self, Transform prev_star, Transform next_star)
    {
        Vector3 forward = next_star.localPosition - prev_star.localPosition;
        float lenth = Vector3.Magnitude(forward);
        int sign = (forward.x >= 0 ? -1 : 1);
        UIWidget self_bg = GetTrans(self, "bg").GetComponent<UISprite>();
        self_bg.width = 80;
        self_bg.height = 14;
        UIWidget self_bar = GetTrans(self, "bar").GetComponent<UISprite>();
        self_bar.width = 80;
        self_bar.height = 12;
        self.localScale = new Vector3(1, lenth / 80, 1);
        self.localPosition = (next_star.localPosition + prev_star.localPosition) / 2;
        self.localEulerAngles = new Vector3(
            0,
            0,
            Vector3.Angle(Vector3.up, forward) * sign + 180);
    }

    private void SetExpSlider(Transform trans, Constellation info)
    {
        // Skipped while a fill is animating, so the fill's per-frame values are not overwritten.
        if (trans == null || m_expUpStartTime > 0)
        {
            return;
        }
        // Bar index within the step: at level 23 the value is 2, so bars 1 and 2 are full, bar 3
        // shows cur_exp/expupgrade and the rest are empty. At level 0, C# remainder gives -1 and
        // every bar is empty; at level 10 all nine bars are full.
        int _curLv = (info.level - 1) % 10;
        Transform _bar = null;
        for (int q = 1; q <= 9; q++)
        {
            _bar = GetTrans(trans, "bar" + q);
            Transform _lightPoint = GetTrans(_bar, "lightPoint");
            if (q - 1 < _curLv)
            {
                SetSlider(_bar, 1.0f);
                SetActive(_lightPoint, false);
            }
            else if (q - 1 == _curLv)
            {
                float expper = ConstellationSys.Instance.data.cur_exp / (float)info.expupgrade;
                SetSlider(_bar, expper);
                SetActive(_lightPoint, true);
                // The light point moves from y 40 at 0% to y -40 at 100%, and its scale is the
                // inverse of the bar's stretch so the point keeps its own size.
                _lightPoint.localPosition = new Vector3(_lightPoint.localPosition.x, 40 - expper * 80, _lightPoint.localPosition.z);
                _lightPoint.localScale = new Vector3(1 / _bar.localScale.x, 1 / _bar.localScale.y, 1 / _bar.localScale.z);
            }
            else
            {
                SetSlider(_bar, 0.0f);
                SetActive(_lightPoint, false);
            }
        }
    }

    private void SetStarActive()
    {
        if (m_currZoomCons == null)
        {
            return;
        }
        Transform _star = null;
        // Stars up to the floor of the animated exp position are lit, and the attribute labels of
        // the other stars are grayed with their colors removed.
        int _level = (int)Mathf.Floor(m_expUpCurrExpLv);
        for (int q = 1; q <= 10; q++)
        {
            _star = GetTrans(m_currZoomTrans, "star" + q);
            SetActive(GetTrans(_star, "star"), q <= _level);
            SetGray(GetTrans(_star, "attr"), q > _level);
            SetActive(GetTrans(_star, "fx_xinzuo_dianliang"), q <= _level);
            if (q <= _level)
            {
                SetLabel(GetTrans(_star, "attr"), GetStarAttrStr(q));
            }
            else
            {
                SetLabel(GetTrans(_star, "attr"), RemoveColorStr(GetStarAttrStr(q)));
            }
        }
    }

    /// <summary>
    /// 设置星座上星星的位置
    /// </summary>
    /// <param name="trans">星座的 root.</param>
    /// <param name="info">当前星座的基本信息.</param>
    /// <param name="index">星座序号.</param>
    private void SetStarPosition(Transform trans ,Constellation info, int index)
    {
        Transform star_trans = null;
        ResConstellationPos temp_info = null;
        ResourceSys temp_res = GameRoot.GetGameSystem<ResourceSys>();
        // One position entry per ten-level step of each constellation: ID 2 at level 25 gives 10 +
        // 2 + 1 = 13. Stars with i-1 <= (level-1)%10 are lit, so level 25 lights stars 1 to 5 and
        // level 0 lights none.
        int posIndex = (info.ID - 1) * 10 + (info.level - 1) / 10 + 1;
        int _level = (info.level - 1) % 10;
        for (int i = 1; i <= 10; i++)
        {
            star_trans = GetTrans(trans, "star" + i);
            SetActive(GetTrans(star_trans, "star"), i - 1 <= _level);
            SetActive(GetTrans(star_trans, "fx_xinzuo_dianliang"), i - 1 <= _level);
            // Star attribute labels are filled only while a constellation is zoomed.
            if (m_currZoomIndex != 0)
            {
                SetGray(GetTrans(star_trans, "attr"), i - 1 > _level);
                if (i - 1 <= _level)
                {
                    SetLabel(GetTrans(star_trans, "attr"), GetStarAttrStr(i));
                }
                else
                {
                    SetLabel(GetTrans(star_trans, "attr"), RemoveColorStr(GetStarAttrStr(i)));
                }
            }
            temp_info = temp_res.GetEntry<ResConstellationPosList>(posIndex);
            if (temp_info != null)
            {
                star_trans.localPosition = new Vector3(temp_info.x[i - 1], temp_info.y[i - 1], 0);
            }
        }
        Transform start = null;
        Transform end = null;
        // The bars are aligned again after the stars move, because each bar's place and angle come
        // from its two stars.
        for (int i = 1; i <= 9; i++)
        {
            star_trans = GetTrans(trans, "bar" + i);
            start = GetTrans(trans, "star" + i);
            end = GetTrans(trans, "star" + (i + 1));
            SetSliderRotate(star_trans, start, end);
        }
        SetExpSlider(trans, info);
    }

    /// <summary>
    /// Instantiates an effect under fx_root at a world position, with zero local rotation, unit
    /// scale and fx_root's layer.
    /// </summary>
    private Transform AddExpUpFx(Vector3 pos, string name)
    {
        GameObject fx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, name, RessStorgeType.RST_Never, false, this) as GameObject;
        SetActive(fx.transform, true);
        fx.transform.parent = GetTrans("fx_root");
        fx.transform.position = pos;
        fx.transform.localEulerAngles = Vector3.zero;
        fx.transform.localScale = Vector3.one;
        WindowRoot.SetLayer(fx, fx.transform.parent.gameObject.layer);
        return fx.transform;
    }

    /// <summary>
    /// Hides an effect after a delay; used for one-shot star-lighting effects.
    /// </summary>
    private IEnumerator DisableFx(Transform fx, float time)
    {
        yield return new WaitForSeconds(time);
        SetActive(fx, false);
    }

    /// <summary>
    /// Star that effects should aim at: the floor of the current exp position, or of the position
    /// saved before the last request when the current one is 0.
    /// </summary>
    private int GetPrevIndex()
    {
        if (m_expUpCurrExpLv > 0)
        {
            return (int)Mathf.Floor(m_expUpCurrExpLv);
        }
        else
        {
            return (int)Mathf.Floor(m_expUpPrevExpLv);
        }
    }

    /// <summary>
    /// Moves the fill visuals to m_expUpCurrExpLv. At 3.25 bar 3 is set to 25%, the spark sits a
    /// quarter of the way from star 3 to star 4, bar 3's light point is at y 20, and bars 1 and 2
    /// are full. At 10.0 there is no star11 or bar10, so the spark stays on star 10.
    /// </summary>
    private void SetExpUpSparkPos()
    {
        int _floor = (int)Mathf.Floor(m_expUpCurrExpLv);
        float _perLv = m_expUpCurrExpLv - _floor;
        Transform star = GetTrans(m_currZoomTrans, "star" + _floor);
        Transform next_star = GetTrans(m_currZoomTrans, "star" + (_floor + 1));
        Transform bar = GetTrans(m_currZoomTrans, "bar" + _floor);
        if (bar != null)
        {
            SetSlider(bar, (_perLv));
        }
        if (m_sparkFx != null && star != null)
        {
            if (next_star == null)
            {
                m_sparkFx.position = star.position;
            }
            else
            {
                m_sparkFx.position = star.position + (next_star.position - star.position) * _perLv;
            }
        }
        for (int q = 1; q <= 9; q++)
        {
            Transform _bar = GetTrans(m_currZoomTrans, "bar" + q);
            Transform _lightPoint = GetTrans(_bar, "lightPoint");
            if (q == _floor)
            {
                SetActive(_lightPoint, true);
                _lightPoint.localPosition = new Vector3(_lightPoint.localPosition.x, 40 - _perLv * 80, _lightPoint.localPosition.z);
                _lightPoint.localScale = new Vector3(1 / _bar.localScale.x, 1 / _bar.localScale.y, 1 / _bar.localScale.z);
            }
            else
            {
                SetActive(_lightPoint, false);
            }
            if (q < _floor)
            {
                Transform _bar2 = GetTrans(m_currZoomTrans, "bar" + q);
                SetSlider(_bar2, 1.0f);
            }
        }
    }
    /// <summary>
    /// Target exp position after the latest data: the level within the step plus the exp fraction,
    /// so level 23 with 50 of 200 exp gives 3.25. A level above 0 that is a multiple of 10 gives
    /// 10, all stars lit.
    /// </summary>
    private float GetEndExpLv()
    {
        float _curLv = m_currZoomCons.level % 10;
        if (m_currZoomCons.level != 100)                 // 判断，如果满级不可以经验增加
        {
            _curLv += ConstellationSys.Instance.data.cur_exp / (float)m_currZoomCons.expupgrade;
        }
        if (m_currZoomCons.level > 0 && m_currZoomCons.level % 10 == 0)
        {
            _curLv = 10.0f;
        }
        return _curLv;
    }

    /// <summary>
    /// Starts or restarts a fill from the current position to the latest target. When several fly
    /// effects land, each one restarts the timer from where the previous fill has reached, and the
    /// existing effects are reused.
    /// </summary>
    private void AddExpupEffect()
    {
        float end_lv = GetEndExpLv();
        m_expUpStartTime = GameRoot.m_gameTime;
        m_expUpEndExpLv = end_lv;
        m_expUpStartExpLv = m_expUpCurrExpLv;
        if (m_shinnyFx == null)
        {
            m_shinnyFx = AddExpUpFx(GetTrans(m_currZoomTrans, "star" + GetPrevIndex()).position, "fx_xinzuo_star");
        }
        if (m_sparkFx == null)
        {
            m_sparkFx = AddExpUpFx(Vector3.zero, "fx_xinzuo_jindutiao");
            SetExpUpSparkPos();
        }
    }

    /// <summary>
    /// Redraws the spark and bars from m_expUpCurrExpLv; the argument passed in is not read.
    /// </summary>
    private void SetExpUpEffect(float exp_lv)
    {
        SetExpUpSparkPos();
    }

    /// <summary>
    /// When the floor rises between two frames (2.9 to 3.1 gives 3), it lights that star with an
    /// effect that lasts one second, moves the glow there, refreshes stars, names and buttons,
    /// plays a sound and raises the combat-value change event. Each call handles the newest star
    /// only.
    /// </summary>
    private void CheckLightenStar(float _curr, float _next)
    {
        int _c_int = (int)Mathf.Floor(_curr);
        int _n_int = (int)Mathf.Floor(_next);
        if (_n_int > _c_int)
        {
            Transform light_fx = AddExpUpFx(GetTrans(m_currZoomTrans, "star" + (_n_int)).position, "fx_shenshou_dianliang_ui");
            StartCoroutine(DisableFx(light_fx, 1));
            m_shinnyFx.position = GetTrans(m_currZoomTrans, "star" + (_n_int)).position;
            SetWhenLvUp();
            PlayUISound(EnumUISounds.General_Fish_Perfect_1);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ConstellationSys);
        }
    }

    private void ExpUpUpdate()
    {
        if (m_expUpStartTime > 0)
        {
            // Linear interpolation over m_expUpTime: with start 2.5 and end 4.0, after 0.5 s the
            // position is 2.5 + 1.5*0.5 = 3.25.
            float _exp = m_expUpStartExpLv + (m_expUpEndExpLv - m_expUpStartExpLv) * (GameRoot.m_gameTime - m_expUpStartTime) / m_expUpTime;
            float _cur = m_expUpCurrExpLv;
            if (_exp < m_expUpEndExpLv)
            {
                m_expUpCurrExpLv = _exp;
                CheckLightenStar(_cur, _exp);
                SetExpUpEffect(_exp);
            }
            else if (_exp >= m_expUpEndExpLv)
            {
                // At the end the position is clamped to the target and a final star check runs
                // before the fill is marked finished.
                _exp = m_expUpEndExpLv;
                m_expUpCurrExpLv = _exp;
                CheckLightenStar(_cur, _exp);
                SetExpUpEffect(_exp);
                m_expUpStartTime = 0.0f;
                m_expUpCurrExpLv = m_expUpEndExpLv;
                // A full step (10) wraps to 0, so the next fill starts with an empty bar.
                if (m_expUpCurrExpLv >= 10)
                {
                    m_expUpCurrExpLv = 0.0f;
                }
                SetActive(m_shinnyFx, false);
                SetActive(m_sparkFx, false);
                m_shinnyFx = null;
                m_sparkFx = null;
                // The back button unlocks only once no fly effect is still in the air.
                if (m_flyEffectList.Count == 0)
                {
                    m_disableBackBtn = false;
                }
            }
        }
    }

    #region 经验飘移动画相关函数

    /// <summary>
    /// Position is the start point plus a drift of m_deviateSpeed times Deviate_speed times the
    /// elapsed time, then pulled toward the end by the fraction elapsed/Fly_time of the gap left,
    /// so it starts at the money icon and lands on the star at 1 s. After Fly_time the end delegate
    /// runs instead.
    /// </summary>
    private void FlyEffectUpdate(TortadorFlyAnim ob)
    {
        if ((GameRoot.m_gameTime - ob.m_startTime) <= Fly_time)
        {
            float time_per = GameRoot.m_gameTime - ob.m_startTime; // 已经过去时间
            ob.m_flyEffect.transform.position = ob.m_startPos.position + ob.m_deviateSpeed * Deviate_speed * time_per;
            ob.m_flyEffect.transform.position += (ob.m_endPos.position - ob.m_flyEffect.transform.position) * time_per / Fly_time;
        }
        else
        {
            ob.m_endFunc(ob);
        }
    }

    /// <summary>
    /// A landed effect is hidden and removed from the list, and its arrival starts or extends the
    /// exp fill.
    /// </summary>
    private void FlyEffectEnd(TortadorFlyAnim ob)
    {
        SetActive(ob.m_flyEffect, false);
        m_flyEffectList.Remove(ob);
        AddExpupEffect();
    }

    /// <summary>
    /// Flies an effect from the money icon to the star given by GetPrevIndex. It is kept only when
    /// the animation reports itself usable; otherwise it is hidden at once.
    /// </summary>
    private void AddFlyEffect()
    {
        Transform money = GetTrans("money");
        Transform star = GetTrans(m_currZoomTrans, "star" + GetPrevIndex());
        if (null == money || null == star)
        {
            return;
        }
        Transform fly_effect = AddExpUpFx(money.position, "fx_xinzuo_tuowei");
        TortadorFlyAnim ob = new TortadorFlyAnim(GameRoot.m_gameTime, money, star, fly_effect, FlyEffectUpdate, FlyEffectEnd);
        if (ob.m_availableFlag)
        {
            m_flyEffectList.Add(ob);
            m_disableBackBtn = true;
        }
        else
        {
            SetActive(fly_effect, false);
        }
        // During a one-key burst every call is counted, kept or not, and the tenth call cancels
        // the InvokeRepeating that runs this method by its name string.
        if (m_oneKeyAddEffectNum >= 0)
        {
            m_oneKeyAddEffectNum++;
            if (m_oneKeyAddEffectNum >= 10)
            {
                m_oneKeyAddEffectNum = -1;
                CancelInvoke("AddFlyEffect");
            }
        }
    }

    #endregion

    #region 精炼石消取倒记时函数

    /// <summary>
    /// A current value of 0 is read as no countdown running, so the count starts from the old
    /// amount; otherwise it continues from the value on screen toward the new end. From 500 to 300,
    /// the label shows 400 after 0.5 s.
    /// </summary>
    private void AddMoneyCountDown(int prev_num, int next_num)
    {
        if (m_moneyCDCurrMoney == 0)
        {
            m_moneyCDStartMoney = m_moneyCDCurrMoney = prev_num;
        }
        else
        {
            m_moneyCDStartMoney = m_moneyCDCurrMoney;
        }
        m_moneyCDStartTime = GameRoot.m_gameTime;
        m_moneyCDEndMoney = next_num;
    }

    /// <summary>
    /// Resolves the money num_label once and reuses it afterwards.
    /// </summary>
    private Transform m_num_label
    {
        get
        {
            if (_m_num_label == null)
            {
                _m_num_label = GetTrans(GetTrans("money"), "num_label");
            }
            return _m_num_label;
        }
    }

    private void UpdateMoneyCountDown()
    {
        if (m_moneyCDStartTime > 0)
        {
            float cd_pert = (GameRoot.m_gameTime - m_moneyCDStartTime) / m_moneyCDTime;
            if (cd_pert >= 1)
            {
                // On finishing it shows the exact end amount and zeroes every field, which
                // AddMoneyCountDown reads as idle.
                SetLabel(m_num_label, GetShowNumber(m_moneyCDEndMoney));
                m_moneyCDStartTime = 0;
                m_moneyCDStartMoney = 0;
                m_moneyCDCurrMoney = 0;
                m_moneyCDEndMoney = 0;
            }
            else
            {
                m_moneyCDCurrMoney = (int)((m_moneyCDEndMoney - m_moneyCDStartMoney) * cd_pert + m_moneyCDStartMoney);
                SetLabel(m_num_label, GetShowNumber(m_moneyCDCurrMoney));
            }
        }
    }

    #endregion

    #region 模型旋转相关

    /// <summary>
    /// Runs when a refine crosses into a new ten-level step: buttons are blocked, the flash plays,
    /// the model pose changes after 0.2 s, and the flash is hidden after 2 s through an Invoke by
    /// name. The block lifts in PlayProgressBarTween.
    /// </summary>
    private void AddModelRotateAnim(Constellation use_cons, Transform trans)
    {
        m_disableBtnFlag = true;
        SetActive(GetTrans("fx_ui_shengshou_shanguang"), true);
        StartCoroutine(ChangePose(use_cons));
        Invoke("SetFxHide", 2.0f);
    }

    private void SetFxHide()
    {
        SetActive(GetTrans("fx_ui_shengshou_shanguang"), false);
    }

    /// <summary>
    /// The new pose is applied to the zoomed totem's frame controller, then the stars and bars are
    /// replayed and a combat-value change is raised.
    /// </summary>
    private IEnumerator ChangePose(Constellation use_cons)
    {
        yield return new WaitForSeconds(0.2f);
        PlayUISound(EnumUISounds.ES_SkillUp);
        AnimFrameCtl frame = m_currZoomTrans.GetComponentInChildren<AnimFrameCtl>();
        SetPose(frame, use_cons);
        ModelRotateEnd();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ConstellationSys);
    }

    /// <summary>
    /// A null constellation selects pose (profession, 0, 0), which the locked preview uses.
    /// </summary>
    private void SetPose(AnimFrameCtl frameCtl, Constellation cons)
    {
        if (cons != null)
        {
            frameCtl.SetTargetPose(m_profession, cons.ID, cons.level);
        }
        else
        {
            frameCtl.SetTargetPose(m_profession, 0, 0);
        }
    }

    /// <summary>
    /// Shows the stars and plays their tweens, then after 1 s shows the progress bars, which also
    /// lifts the button block.
    /// </summary>
    private void ModelRotateEnd()
    {
        SetActive(GetTrans(m_currZoomTrans, "star"), true);
        SetWhenStepUp();
        PlayTweensInChildren(GetTrans(m_currZoomTrans, "star"));
        Invoke("PlayProgressBarTween", 1.0f);

    }

    private void PlayProgressBarTween()
    {
        SetActive(GetTrans(m_currZoomTrans, "progressbar"), true);
        PlayTweensInChildren(GetTrans(m_currZoomTrans, "progressbar"));
        m_disableBtnFlag = false;
    }

    #endregion
    #region 战力滚动提示

    /// <summary>
    /// Panel depth given to the next exp tip; it grows with each tip and goes back to 10 once every
    /// tip has finished.
    /// </summary>
    private int m_expTipsDepth = 10;
    /// <summary>
    /// Number of exp tips still animating.
    /// </summary>
    private int m_tipsTotalCount = 0;

    /// <summary>
    /// Must run before ConstellationLvUp applies the response, because use_exp subtracts the old
    /// cur_exp still held in ConstellationSys.
    /// </summary>
    private void AddExpTip(bool is_oneKey, tortador.SCArtifactRefiningRsp body)
    {
        if(m_expTipRoot == null)
        {   
            m_expTipRoot = GetTrans("exp_tip_root");
        }
        int use_exp = 0;
        int min_exp = 0;
        int gold_crit_num = body.two_crit;
        int red_crit_num = body.five_crit;
        int normal_num = 0;
        string str = "";
        int str_index = 0;
        use_exp = (int)ConstellationSys.Instance.GetEXP(m_currZoomCons.ID, m_currZoomCons.level, body.lev) + body.cur_exp - ConstellationSys.Instance.data.cur_exp;//当前要多消耗的经验
		min_exp = (int)m_currZoomCons.expper;//当前星座的每个物品的经验
        if (is_oneKey)
        {
            List<int> list = new List<int>();
            // Normal hits are whatever is left after taking the crits out. With use 1000, per-item
            // 100, one red and two gold: (1000-500-400)/100 = 1 normal hit.
            normal_num = Mathf.CeilToInt((use_exp - min_exp * 5 * red_crit_num - min_exp * 2 * gold_crit_num) / (float)min_exp);
            // Shuffles the hits by drawing a random kind each pass and taking it only while that
            // kind has some left; the loop ends when all three counts are used up.
            while (normal_num + gold_crit_num + red_crit_num > 0)
            {
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        if (normal_num > 0)
                        {
                            normal_num--;
                            list.Add(0);
                        }
                        break;
                    case 1:
                        if (gold_crit_num > 0)
                        {
                            gold_crit_num--;
                            list.Add(1);
                        }
                        break;
                    case 2:
                        if (red_crit_num > 0)
                        {
                            red_crit_num--;
                            list.Add(2);
                        }
                        break;
                }
            }
            StartCoroutine(DelayGenExpTip(min_exp, list));
        }
        else
        {
            // 显示的字段不同
            if (red_crit_num > 0)
                str_index = 4226;
            else if (gold_crit_num > 0)
                str_index = 4225;
            else
                str_index = 4222;
            // A single refine shows one tip with the whole exp gained; the text depends on whether
            // a red crit, a gold crit or no crit occurred.
            str = TextData.GetText(str_index, new string[] { use_exp.ToString() });
            GenExpTipGameObject(str);
        }
    }

    /// <summary>
    /// Shows one tip every 0.2 s, worth one, two or five times the per-item exp for normal, gold
    /// and red hits.
    /// </summary>
    private IEnumerator DelayGenExpTip(int exp_perTime, List<int> list)
    {
        string show_str = "";
        for (int i = 0; i < list.Count; i++)
        {
            switch (list[i])
            {
                case 0:
                    show_str = TextData.GetText(4222, new string[] { exp_perTime.ToString() });
                    break;
                case 1:
                    show_str = TextData.GetText(4225, new string[] { (exp_perTime * 2).ToString() });
                    break;
                case 2:
                    show_str = TextData.GetText(4226, new string[] { (exp_perTime * 5).ToString() });
                    break;
                default:
                    break;
            }
            GenExpTipGameObject(show_str);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Each tip is drawn above the earlier ones by a rising panel depth. The position tween's
    /// finish list is cleared before the new handler is added, so only this handler hides the tip
    /// and lowers the live count.
    /// </summary>
    private void GenExpTipGameObject(string tipText)
    {
        GameObject exp_tip = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_exp_tip", RessStorgeType.RST_Never, false,this) as GameObject;
        SetActive(exp_tip.transform, true);
        SetParentAndReset(exp_tip.transform, m_expTipRoot);
        SetLabel(GetTrans(exp_tip.transform, "valueLabel"), tipText);
        PlayTweensInChildren(exp_tip.transform);
        exp_tip.GetComponent<UIPanel>().depth = m_expTipsDepth++;
        m_tipsTotalCount++;
        UITweener tween = exp_tip.transform.GetComponent<TweenPosition>();
        tween.onFinished.Clear();
        tween.onFinished.Add(new EventDelegate(() =>
            {
                SetActive(exp_tip.transform, false);
                m_tipsTotalCount--;
                if(m_tipsTotalCount <= 0){
                    m_expTipsDepth = 10;     
                }
            }));
    }
    #endregion

    /// <summary>
    /// Blocks all clicks, hides the unlock button and plays the unlock effect at fx_root's origin;
    /// ShowUnlockFxEnd ends it after 3.4 s.
    /// </summary>
    private void ShowUnlockFx()
    {
        m_disableBtnFlagUnlock = true;
        SetActive(GetTrans(m_currZoomTrans, "btn_unlock_root"), false);
        GameObject go_unlock = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_xinzuo_jiesuo_ui", RessStorgeType.RST_Never, false,this) as GameObject;
        SetActive(go_unlock.transform, true);
        go_unlock.transform.parent = GetTrans("fx_root");
        go_unlock.transform.localPosition = Vector3.zero;
        go_unlock.transform.localEulerAngles = Vector3.zero;
        go_unlock.transform.localScale = Vector3.one;
        WindowRoot.SetLayer(go_unlock, go_unlock.transform.parent.gameObject.layer);
        StartCoroutine(ShowUnlockFxEnd(go_unlock.transform));
    }

    /// <summary>
    /// After the effect it shows the stars and bars, triggers the special guide with parameter 6 if
    /// it is waiting, lifts the click block and raises the combat-value change.
    /// </summary>
    private IEnumerator ShowUnlockFxEnd(Transform trans)
    {
        yield return new WaitForSeconds(3.4f);
        SetActive(trans, false);
        ModelRotateEnd();
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special,6.ToString());
        }
        m_disableBtnFlagUnlock = false;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ConstellationSys);
    }

    #region 提升星座相关

    /// <summary>
    /// An index of 0 refines the zoomed constellation; any other index is a one-based unlock target
    /// from the list. The request carries the constellation ID and the one-key flag.
    /// </summary>
    private void SendLvUp(bool is_oneKey = false, int index = 0)
    {
        Constellation use_constellation = (index == 0 ? m_currZoomCons : ConstellationSys.Instance.m_constellationList[index-1]);
        Transform use_transform = (index == 0 ? m_currZoomTrans : GetTrans("constellation_" + index));
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.artifactRefiningReq = new tortador.CSArtifactRefiningReq();
        body.artifactRefiningReq.id = use_constellation.ID;
        body.artifactRefiningReq.isonekey = is_oneKey;
        NetMsgCallBack callback = delegate (tortador.SCPackage msg)
        {
            if (msg.body != null && msg.body.artifactRefiningRsp != null)
            {
                // prev_lv and m_expUpPrevExpLv are read before ConstellationLvUp applies the
                // response, so they describe the state before the request.
                int prev_lv = (index == 0 ? use_constellation.level : ConstellationSys.Instance.m_constellationList[index - 1].level);
                int cur_lv = msg.body.artifactRefiningRsp.lev;
                m_expUpPrevExpLv = use_constellation.level % 10 + ConstellationSys.Instance.data.cur_exp / (float)use_constellation.expupgrade;
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_shenshou_Ex);
                // Inside a step, the exp gain is shown with fly effects (ten, 0.1 s apart, for
                // one-key) and tips. At a step boundary or an unlock there is no flight, and the
                // exp position is reset to one star when no fly effect or fill is running.
                if (prev_lv % 10 != 0)
                {
                    if (is_oneKey)
                    {
                        m_oneKeyAddEffectNum = 0;
                        CancelInvoke("AddFlyEffect");
                        InvokeRepeating("AddFlyEffect", 0.1f, 0.1f);
                    }
                    else
                    {
                        AddFlyEffect();
                    }
                    AddExpTip(is_oneKey, msg.body.artifactRefiningRsp);
                }
                else
                {
                    if (m_flyEffectList.Count == 0 || m_expUpStartTime == 0)
                    {
                        m_expUpCurrExpLv = 1.0f;
                    }
                }
                ConstellationSys.Instance.ConstellationLvUp(msg.body.artifactRefiningRsp);
                SetBtns(use_constellation);
                // Reaching level 100 redraws the last constellation and recenters the grid.
                if (cur_lv == 100)
                {
                    SetConstellationInfo(ConstellationSys.Instance.m_constellationList.Count);
                    GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>().Recenter();
                }
                else if ((cur_lv - 1) / 10 > (prev_lv - 1) / 10)
                {
                    AddModelRotateAnim(use_constellation, use_transform);
                }

                // A fresh unlock zooms into the unlocked totem, plays the unlock effect and tells
                // the main city to update its model.
                if (prev_lv == 0)
                {
                    m_currZoomIndex = index;
                    m_currZoomTrans = use_transform;
                    m_currZoomCons = use_constellation;
                    ConstellationSys.Instance.currentConstellation = use_constellation;
                    ShowUnlockFx();
                    StartScaleAnim(m_currZoomTrans, true);

                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeMainCityShenshouModel, null);
                }
            }
        };
        NetMsgSpecialFailCallBack start_fun = delegate (tortador.SCPackage msg)
        {
        };
        NetRequest(tortador.CS_CMD.CS_LOGIC_CMD_ARTIFACT_REFINING, body, callback, false, start_fun);
    }
    #endregion

    /// <summary>
    /// Besides the base behaviour, it turns dragging on or off on constellation_1's
    /// UIDragScrollView, and does nothing more when that totem does not exist.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        Transform scrollView = GetTrans("constellation_1");
        if(null == scrollView)
        {
            return;
        }
        scrollView.GetComponent<UIDragScrollView>().enabled = canDrag;
    }
}
