/*
 * Runs the wing upgrade screen. It lists every wing stage from CClothesSys's advance dictionary in
 * a horizontal scroll view and shows the selected stage's name, stars, attributes, cost material
 * and power. It sends strengthen requests and animates the experience bar frame by frame in
 * Update. When the window closes, it sends the local wear and hide choices back to the server. The
 * methods share the selection index (m_currentSelectIndex), the worn index (m_useWingScrollIndex),
 * the hide flag, m_bActive and the slider fields, and most of them read CClothesSys, so the order
 * of SaveStrongNetData against the redraws decides whether old or new values are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class WingMainWindow : TopBarRoot
{
    /// <summary>
    /// Name of the wing cell template under "items". Each built cell is also renamed with it as a
    /// suffix, for example "3_swing_item".
    /// </summary>
    private string m_prefabName = "swing_item";
    /// <summary>
    /// Cell size given to the horizontal wing scroll view.
    /// </summary>
    private Vector2 m_skillScale = new Vector2(172f, 85f);
    private TortaDorScollView m_scrollView;
    private GameObject m_wingPrefab;
    private string m_labelPrefabName = "wing_label_item";
    /// <summary>
    /// One cell size shared by both label kinds (attribute rows and buff rows) in the label scroll
    /// views.
    /// </summary>
    private Vector2 m_labelScale = new Vector2(300f, 25f);
    /// <summary>
    /// Attribute list shown when the selected stage is the player's current one and can still be
    /// upgraded (m_bActive). The Lock view below is shown otherwise. Both are built from the same
    /// construct list.
    /// </summary>
    private TortaDorScollView m_labelScrollView;
    private TortaDorScollView m_labelScrollViewLock;
    private GameObject m_labelPrefab;
    private GameObject m_buffLabelPrefab;

    /// <summary>
    /// Keyed by stage index from 0 to Count - 1. The same index is compared with
    /// CClothesSys.m_curWingOrder to decide whether a stage is unlocked.
    /// </summary>
    public Dictionary<int, ResWingItem> m_advanceWingDic;
    /// <summary>
    /// Cell transforms returned by the wing scroll view, indexed like m_advanceWingDic.
    /// </summary>
    private List<Transform> m_swingIcoTransList = new List<Transform>();
    /// <summary>
    /// Index of the highlighted stage. It keeps its last value until a SetCurrentShow timer fires,
    /// and ShowStrongWindow, ShowPower and RefreshLeftWing all read it.
    /// </summary>
    private int m_currentSelectIndex = 2;
    private int m_curSelfTap;
    private Transform m_currentSelectTrans;
    private bool m_autoCostDiamond;
    /// <summary>
    /// Frame-timer handles. -1 means none is pending. Closing removes both so their delegates do
    /// not run on a closed window.
    /// </summary>
    private int m_initTimer = -1;
    private int m_setTransformTimer = -1;
    /// <summary>
    /// m_noClick is set for the whole of PlayStrongFX and m_onAttAni while attribute fly labels
    /// play. HandleWidgetClick ignores every click while either one is true.
    /// </summary>
    private bool m_noClick;
    private bool m_onAttAni;
    private Transform m_skipAnim;
    private bool isSkipAnim;
    private Transform note3;
    private Transform m_bgLine3;    
    /// <summary>
    /// Stage the player wears in this window. It can differ from the server until closing, when its
    /// level is sent if it changed.
    /// </summary>
    private int m_useWingScrollIndex;
    private UIAnchor m_topRightAnchor;
    private ResItem costItem;
    private bool isWingLvUp;
    /// <summary>
    /// Number of selection callbacks still waiting on their two-frame timer. Only the last one to
    /// finish applies its selection.
    /// </summary>
    private int m_setCurrentShow;
    /// <summary>
    /// Per-step experience gains from the server reply. Update spends them one step at a time.
    /// </summary>
    private List<wing_Expinfo> m_sliderExps = new List<wing_Expinfo>();    
    /// <summary>
    /// Last step whose effect has played. -1 makes Update play the effect for step 0 on the first
    /// animated frame.
    /// </summary>
    private int m_sliderLastStep = -1;
    /// <summary>
    /// True when the selected stage equals the current order and a next item exists. It switches
    /// the detail window between upgrade mode and preview mode.
    /// </summary>
    private bool m_bActive = true;
    private bool m_bActiveAni;
    /// <summary>
    /// During the bar animation, m_curSliderWingItem is the level just left and
    /// m_curSliderExpWingItem is the level whose needexp the bar is filling toward.
    /// </summary>
    private ResWingItem m_curSliderWingItem;
    private ResWingItem m_curSliderExpWingItem;
    private int m_curSliderOrder;
    private Transform m_strongWindowTrans;
    /// <summary>
    /// m_sliderStep indexes m_sliderExps, m_stepUseExp is how much of that step has been added, and
    /// m_sliderCurrExp is the bar's experience inside the target level.
    /// </summary>
    private int m_sliderStep;
    private float m_sliderCurrExp = 0f;
    private float m_stepUseExp;
    private Transform m_fxTrans;
    private Transform m_expBarTrans;
    /// <summary>
    /// Handle of the pending delayed attribute refresh, so that a newer refresh can stop it.
    /// </summary>
    private Coroutine m_attrScrollViewCo;
    private GameObject lianHuaTaiGO;
    /// <summary>
    /// Ensures the name label is shifted left only once per window object, however often the window
    /// reopens.
    /// </summary>
    private bool m_nameCorrect = false;

    

    /// <summary>
    /// Opening builds the whole view. Closing sends the hide and wear choices only when they differ
    /// from the server's, then drops pending timers and coroutine state.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            isWingLvUp = false;
            InitWindowDetail();
        }
        else
        {
            if (m_hideSelfWing != CClothesSys.Instance.m_wingHide)
            {
                CClothesSys.Instance.SendWingHideReq(m_hideSelfWing);
            }
            // Compares the level of the item at the locally worn stage with the server's worn
            // wing, and sends that item's level when they differ.
            if (m_advanceWingDic[m_useWingScrollIndex].ID.level != CClothesSys.Instance.GetUseWing().level)
            {
                CClothesSys.Instance.SendUseWingReq(m_advanceWingDic[m_useWingScrollIndex].ID.level);
            }
            // Coroutines keep running only when both real-time memory clearing flags are on.
            // Otherwise they are stopped, together with any running bar or attribute refresh.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                StopAllCoroutines();
            }
            m_attrScrollViewCo = null;
            costItem = null;
            // isWingLvUp is set by any strengthen reply during this visit, so the rank request
            // goes out only after at least one upgrade.
            if (isWingLvUp)
            {
                RankSys.Instance.ReqWingsRankDataForAct(10);
            }

            m_onAttAni = false;
            TimerSys.Instance.RemoveFrameEvtByLeftFrame(m_initTimer);
            TimerSys.Instance.RemoveFrameEvtByLeftFrame(m_setTransformTimer);
            m_initTimer = -1;
            m_setTransformTimer = -1;
        }
    }

    /// <summary>
    /// Besides freeing the three scroll views, destroys every object under PlayerControl, the root
    /// that ShowPeople fills with the player model, wing and effects. Object.Destroy is deferred to
    /// the end of the frame, so childCount stays fixed while the loop runs.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }
        if (m_labelScrollView != null)
        {
            m_labelScrollView.ClearAndDestoryFromMemory();
        }
        if (m_labelScrollViewLock != null)
        {
            m_labelScrollViewLock.ClearAndDestoryFromMemory();
        }
        Transform playerTrans = GetTrans("PlayerControl");
        if (playerTrans != null)
        {
            for (int i = 0; i < playerTrans.childCount; i++)
            {
                Transform clildTrans = playerTrans.GetChild(i);
                if (clildTrans != null)
                {
                    UnityEngine.Object.Destroy(clildTrans.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Runs once, before any InitWindow. The "items" container only holds templates, so it is
    /// hidden, and the three prefabs are taken from it before any scroll view is built.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTrans();
        Transform itemsTrans = GetTrans("items");
        SetActive(itemsTrans, false);
        m_wingPrefab = GetTrans(itemsTrans, m_prefabName).gameObject;
        m_labelPrefab = GetTrans(itemsTrans, m_labelPrefabName).gameObject;
        m_buffLabelPrefab = GetTrans(itemsTrans, "buff_label_item").gameObject;

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp,
            delegate(EEventType eventId, object p1, object p2)
            {
            }
        );
        
        // The bar and the flame effect sit under detail_window. Update animates only while
        // m_expBarTrans was found.
        m_expBarTrans = GetTrans(GetTrans("detail_window"), "exp_progress_bar");
        m_fxTrans = GetTrans(GetTrans("detail_window"), "fx_chiban_jinyantiao");
        m_autoCostDiamond = false;
        // Check icon of the skip-animation box. DealSkipAnimBox toggles it together with
        // isSkipAnim.
        m_skipAnim = GetTrans(GetTrans(GetTrans(GetTrans("unlock_root"), "note_1"), "skipAnim"), "ico");
        SetLabel(GetTrans(GetTrans("step5"), "Label"), TextData.GetText(188001));
        // DelayShowAttributeScrollView waits while this anchor is still enabled before filling the
        // label lists.
        m_topRightAnchor = GetTrans("topright").GetComponent<UIAnchor>();
    }

    public void InitTrans()
    {
        note3 = GetTrans("note_3");
        m_bgLine3 = GetTrans("bg_line3");
    }

    /// <summary>
    /// InitData must run first because ItemShow and ShowStrongWindow read the worn index and hide
    /// flag. The advance dictionary must also be fetched before the scroll view is built from its
    /// Count.
    /// </summary>
    private void InitWindowDetail()
    {
        InitData();
        // Type 5 has no case and is excluded from the sound, so this call only turns all four
        // upgrade effects off.
        ShowFXEffect(5);
        m_advanceWingDic = GameRoot.GetGameSystem<CClothesSys>().GetWingAdvanceDic();
		// The step4 tab is shown only once the account level reaches the EquipSystem unlock level.
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
        {
            SetActive(GetTrans("step4"), false);
        }
        else
        {
            SetActive(GetTrans("step4"), true);
        }
        InitTopBar();
        ShowWingScrollView();
        // Runs with whatever m_currentSelectIndex holds until the scroll view's selection callback
        // applies the real selection.
        ShowStrongWindow();
        ShowPeople(GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName());
        ShowPower();
        SetPlayerWindowTabRedPoint();
        GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;

        // Three frames later, re-applies the wing scroll view depth, but only if the window is
        // still open (m_currentTrans set).
        m_initTimer = TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
        {
            if (m_currentTrans != null)
            {
                m_scrollView.SetDepth();
            }
            m_initTimer = -1;
        }, 3);
    }
    #region initData
    private void InitData()
    {
        m_useWingScrollIndex = CClothesSys.Instance.GetUseWingIndex();
        // Selection timers left from the last visit may have run after closing, so the count starts afresh.
        m_setCurrentShow = 0;
        // The local hide choice starts from the server's, which closing the window compares it with.
        m_hideSelfWing = CClothesSys.Instance.m_wingHide;
    }

    private void ShowHideWingBtn()
    {
        Transform btnHideWing = GetTrans("hideWing");
        SetActive(GetTrans(btnHideWing, "ico"), m_hideSelfWing);
    }
    #endregion
    #region wing scrollView region

    /// <summary>
    /// Builds the wing scroll view on first use and reuses it on later openings. It asks for one
    /// cell per dictionary entry, fills each cell with ItemShow, then scrolls to the player's
    /// current stage.
    /// </summary>
    private void InitWingScrollView(bool isRefresh = true)
    {
        m_noClick = false;
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(
                GetTrans("wing_scroll_view_root"),
                m_wingPrefab,
                m_skillScale,
                ScrollViewDirection.SVD_Horizontal, 1, new ItemShowCallBack(SetCurrentShow));
            m_scrollView.m_hasShowd = false;
            // Selection is not applied here; the view calls SetCurrentShow, given as its item
            // callback.
            m_scrollView.m_layerGetType = 3;            
        }
        m_scrollView.m_noClickWhileDrag = false;

        // The loop below relies on the returned list being in key order, so that cell i shows
        // m_advanceWingDic[i].
        m_swingIcoTransList = m_scrollView.GetScrollView(m_advanceWingDic.Count, true);
        for(int i = 0; i < m_swingIcoTransList.Count; i++)
        {
            ItemShow(m_swingIcoTransList[i], i);
        }
        switchWingSelect(CClothesSys.Instance.m_curWingOrder);
    }

    private void ShowWingScrollView()
    {
        InitWingScrollView();
    }

    /// <summary>
    /// Debounces selection. Each call adds 1 to m_setCurrentShow and schedules a two-frame timer,
    /// and each timer subtracts 1. Only the timer that brings the count to 0 applies its cell. For
    /// example, three quick calls leave 3: the first two timers drop it to 2 and 1 and return, and
    /// the third applies its own trans and index.
    /// </summary>
    public void SetCurrentShow(Transform trans, int key_index, int index)
    {
        ++m_setCurrentShow;
        m_setTransformTimer = TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
        {
            // If the window has closed, the timer returns without counting down. InitData resets
            // the count on the next opening.
            if (m_currentTrans == null)
            {
                return;
            }
            if (--m_setCurrentShow != 0)
            {
                m_setTransformTimer = -1;
                return;
            }
            // The new item is scaled up to 1.1 below; the old item's highlight and scale are reset here.
            if (m_currentSelectTrans != null)
            {
                SetActive(GetTrans(m_currentSelectTrans, "hight_light"), false);
                m_currentSelectTrans.localScale = Vector3.one;
            }
            m_currentSelectTrans = trans;
            m_currentSelectIndex = index;

            SetAllActive(GetTrans(trans, "hight_light"), true);
            trans.localScale = Vector3.one * 1.1f;
            // RefreshLeft and ShowPower read m_currentSelectIndex, so they must follow the
            // assignment above.
            RefreshLeft();
            ShowPower();

            // Selecting a locked stage, one above the current order, shows a tip built from its
            // quality + 1 and its colored name.
            if (index > CClothesSys.Instance.m_curWingOrder)
            {
                var item = m_advanceWingDic[index];
                string[] strs = new string[2];
                strs[0] = (item.quality + 1).ToString();
                strs[1] = WindowRoot.GetQualityColorByQuality(item.quality) + item.name;
                WindowRoot.ShowTips(TextData.GetText(2401, strs));
            }
            m_setTransformTimer = -1;
        }, 2);
    }

    /// <summary>
    /// Stages up to and including the current order are shown unlocked and in color. Higher stages
    /// get the lock and a gray icon. The txt_avaliable mark goes only on the worn stage, and only
    /// when the wing is not hidden.
    /// </summary>
    public void ItemShow(Transform trans, int index)
    {
        var item = m_advanceWingDic[index];

        SetSprite(GetTrans(trans, "ico"), item.icon);
        if (index <= CClothesSys.Instance.m_curWingOrder)
        {
            SetActive(GetTrans(trans, "lock"), false);
            SetGray(GetTrans(trans, "ico"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "lock"), true);
            SetGray(GetTrans(trans, "ico"), true);
        }
        SetActive(GetTrans(trans, "txt_avaliable"), !m_hideSelfWing && index == m_useWingScrollIndex);
        trans.name = index + "_" + m_prefabName;
    }

    /// <summary>
    /// Unlocks one cell in place after a stage advance, without rebuilding the list.
    /// </summary>
    public void UpdateWingLockStatus(int wingIndex)
    {
        SetActive(GetTrans(m_swingIcoTransList[wingIndex], "lock"), false);
        SetGray(GetTrans(m_swingIcoTransList[wingIndex], "ico"), false);
    }
    #endregion
    #region SliderRefresh
    /// <summary>
    /// Takes a snapshot of the wing state from before the reply is saved: PlayStrongFX calls this
    /// before SaveStrongNetData, so the bar starts at the old experience and fills toward the old
    /// next item's needexp.
    /// </summary>
    private void DoExpBarAddAni(List<wing_Expinfo> exps)
    {
        m_sliderCurrExp = CClothesSys.Instance.m_curWingExp;
        m_sliderExps = exps;
        m_curSliderWingItem = CClothesSys.Instance.GetCurrentWingItem();
        m_curSliderExpWingItem = CClothesSys.Instance.GetNextWingItem();
        m_curSliderOrder = CClothesSys.Instance.m_curWingOrder;
        m_sliderStep = 0;

        m_sliderLastStep = -1;
        m_bActiveAni = true;

        if (NullUtil.IsNull(m_strongWindowTrans))
        {
            m_strongWindowTrans = GetTrans("detail_window");
        }
    }

    /// <summary>
    /// Every frame this advances the wing scroll view. While m_bActiveAni is on, it also feeds the
    /// current step's experience into the bar, moving the target to the next level each time the
    /// bar overflows.
    /// </summary>
    void Update()
    {
        base.Update();
        if (m_scrollView != null)
        {
            m_scrollView.UpdateTransform();
        }
        if (m_expBarTrans != null && m_bActiveAni)
        {
            // The effect plays once per step, when the step index first rises: fx 4 when that
            // step's baoji is above 1, otherwise fx 1.
            if (m_sliderStep > m_sliderLastStep)
            {
                m_sliderLastStep = m_sliderStep;
                m_stepUseExp = 0f;
                if (m_sliderStep >= 0 && m_sliderStep < m_sliderExps.Count)
                {
                    if (m_sliderExps[m_sliderStep].baoji > 1)
                    {
                        ShowFXEffect(4);
                    }
                    else
                    {
                        ShowFXEffect(1);
                    }
                }
            }

            // The animation ends when the steps run out or no target level exists.
            if (m_sliderStep < 0 || m_sliderStep >= m_sliderExps.Count || m_curSliderExpWingItem == null)
            {
                m_bActiveAni = false;
                return;
            }
            float useTotalUseExp;
            // Each step is spread over 0.3 seconds. For example, exp 60 at a deltaTime of 0.02
            // adds 4 per frame, so it takes about 15 frames. On the last step with skip on, the
            // whole step is added at once.
            if (m_sliderStep == m_sliderExps.Count - 1 && isSkipAnim)
            {
                useTotalUseExp = m_sliderExps[m_sliderStep].exp;
            }
            else
            {
                useTotalUseExp = Time.deltaTime * m_sliderExps[m_sliderStep].exp / 0.3f;
            }
            // Clamps the frame's share so a step never adds more than its own exp. For example,
            // with exp 60 and 58 already used, a share of 4 becomes 2.
            if (m_stepUseExp + useTotalUseExp > m_sliderExps[m_sliderStep].exp)
            {
                useTotalUseExp = m_sliderExps[m_sliderStep].exp - m_stepUseExp;
            }
            m_stepUseExp += useTotalUseExp;
            m_sliderCurrExp += useTotalUseExp;
            // A ratio of 1 or less only moves the bar. With skip on, the bar is drawn only on the
            // last step.
            float ratio = m_sliderCurrExp / m_curSliderExpWingItem.needexp;
            if (ratio <= 1)
            {
                if (!isSkipAnim)
                {
                    SetSlider(m_expBarTrans, ratio);
                    SetExpSlider(ratio);
                }
                else
                {
                    if (m_sliderStep == m_sliderExps.Count - 1)
                    {
                        SetSlider(m_expBarTrans, ratio);
                        SetExpSlider(ratio);
                    }
                }
            }
            else
            {
                // Overflow: the target level's needexp is taken off, and the bar moves on to the
                // level after it.
                m_sliderCurrExp -= m_curSliderExpWingItem.needexp;
                ResWingItem nextItem = CClothesSys.Instance.GetNextWingItemByID(m_curSliderExpWingItem.ID.level, m_curSliderOrder);
                bool isEnd = false;
                if (nextItem != null)
                {
                    // A nonzero quality means the next item is a stage advance, where the bar
                    // stops. All remaining experience is collected into m_sliderCurrExp: what is
                    // left of this step plus every later step. For example, with need 100, curr
                    // 110, 10 left in the step and one later step of 25, curr becomes 10 + 10 + 25
                    // = 45.
                    if (nextItem.ID.quality != 0)
                    {
                        ++m_curSliderOrder;
                        m_sliderCurrExp += m_sliderExps[m_sliderStep].exp - m_stepUseExp;
                        for (int i = m_sliderStep + 1; i < m_sliderExps.Count; ++i)
                        {
                            m_sliderCurrExp += m_sliderExps[i].exp;
                        }
                        isEnd = true;
                    }
                    ratio = m_sliderCurrExp / nextItem.needexp;
                    CClothesSys.Instance.GetNextWingItemByID(nextItem.ID.level, m_curSliderOrder);

                    // Each level crossed refreshes the attribute list, the button label, the fly
                    // labels and the stars, unless skipping.
                    if (!isSkipAnim)
                    {                        
                        RefreshAtrributeScrollView(m_curSliderExpWingItem,nextItem);
                        ShowStrongButtonStatus(nextItem);
                        ShowAttLabelFly(m_curSliderWingItem, m_curSliderExpWingItem);
                        ShowStarAndOrder(m_strongWindowTrans, m_curSliderExpWingItem, m_curSliderOrder);
                    }
                    ShowPower(m_curSliderExpWingItem);

                    // Moves the level window forward: the old target becomes the level just left.
                    m_curSliderWingItem = m_curSliderExpWingItem;
                    m_curSliderExpWingItem = nextItem;
                }
                else
                {
                    // No next item means the last level was reached, so the bar is drawn full and
                    // the animation stops.
                    m_bActiveAni = false;
                    ratio = 1f;
                }

                if (isEnd)
                {
                    m_bActiveAni = false;
                }
                if (!isSkipAnim)
                {
                    SetSlider(m_expBarTrans, ratio);
                    SetExpSlider(ratio);
                }
                else
                {
                    if (m_sliderStep == m_sliderExps.Count - 1)
                    {
                        SetSlider(m_expBarTrans, ratio);
                        SetExpSlider(ratio);
                        ShowStarAndOrder(GetTrans(GetTrans("detail_window"), "txt_wing_name"));
                    }
                }
            }
            // The step advances only after its full exp has been added.
            if (m_stepUseExp >= m_sliderExps[m_sliderStep].exp)
            {
                ++m_sliderStep;
            }
            // With skip on, only one frame of the animation runs.
            if (isSkipAnim)
            {
                m_bActiveAni = false;
            }
        }
    }
    #endregion

    #region labelScrollView
    /// <summary>
    /// Fills either the attribute list or the lock list. It uses two construct kinds: 0 for
    /// attribute rows and 1 for buff rows. The entries are one row per attribute, then, when
    /// selectItem is given, one blank buff row followed by one row per buff id.
    /// </summary>
    private void InitLabelScrollView(List<CClothesSys.CAttributeLabelData> attrList, ResWingItem selectItem)
    {
        List<CScrollConstruct> itemList = new List<CScrollConstruct>();
        CScrollConstruct constructItem = new CScrollConstruct(m_labelPrefab.gameObject, m_labelScale, 1);
        itemList.Add(constructItem);
        CScrollConstruct buffConstructItem = new CScrollConstruct(m_buffLabelPrefab.gameObject, m_labelScale, 1);
        itemList.Add(buffConstructItem);
        if (m_labelScrollView == null)
        {
            m_labelScrollView = new TortaDorScollView(
                GetTrans("label_scroll_view_root"),
                itemList,
                ScrollViewDirection.SVD_Vertical, null, false);
            m_labelScrollView.m_hasShowd = false;
        }
        m_labelScrollView.m_noClickWhileDrag = false;
        if (m_labelScrollViewLock == null)
        {
            m_labelScrollViewLock = new TortaDorScollView(
                GetTrans("label_scroll_view_root_lock"),
                itemList,
                ScrollViewDirection.SVD_Vertical, null, false);
            m_labelScrollViewLock.m_hasShowd = false;
        }
        m_labelScrollViewLock.m_noClickWhileDrag = false;

        // Chooses the view that matches the root SetDetailWindow made visible for the same
        // m_bActive.
        TortaDorScollView labelScrollView = m_labelScrollView;
        if (m_bActive == false)
        {
            labelScrollView = m_labelScrollViewLock;
        }

        List<CScrollGet> scrollViewGetList = new List<CScrollGet>();
        scrollViewGetList.Add(new CScrollGet(0, attrList.Count,
            delegate(Transform trans, int transIndex)
            {
                AttributeItemShow(trans, attrList[transIndex]);
            }));
        if (selectItem != null)
        {
            scrollViewGetList.Add(new CScrollGet(1, 1, delegate(Transform trans, int transIndex)
            {
                SetLabel(GetTrans(trans, "value"), "");
            }));
            scrollViewGetList.Add(new CScrollGet(1, selectItem.buffid.Count, delegate(Transform trans, int transIndex)
            {
                // Each buff row shows that buff's remark in a fixed color. An id with no buff
                // entry gets an empty row.
                var buffItem = (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(selectItem.buffid[transIndex]);
                if (buffItem != null)
                {
                    SetLabel(GetTrans(trans, "value"), TortaDorString.LinkString("[26d4df]", buffItem.remark));
                }
                else
                {
                    SetLabel(GetTrans(trans, "value"), "");
                }
            }));
        }
        labelScrollView.GetScrollView(scrollViewGetList);
        labelScrollView.ResetScrollView(true);
    }

    /// <summary>
    /// "before" always shows "name:  current". The "after" value and the arrow appear only in
    /// upgrade mode and only when the next value is above 0.
    /// </summary>
    public void AttributeItemShow(Transform trans, CClothesSys.CAttributeLabelData labelData)
    {
        SetLabel(GetTrans(trans, "before"), TortaDorString.LinkString(labelData.m_attriName, ":  ", labelData.m_curValue));
        SetActive(GetTrans(trans, "after"), m_bActive);
        SetActive(GetTrans(trans, "arrow"), m_bActive);
        if (m_bActive)
        {
            if (labelData.m_nextValue > 0)
            {
                SetLabel(GetTrans(trans, "after"), TortaDorString.LinkString("[0eef48]", labelData.m_nextValue));
            }
            else
            {
                SetActive(GetTrans(trans, "after"), false);
                SetActive(GetTrans(trans, "arrow"), false);
            }
        }
    }

    /// <summary>
    /// Pairs each current attribute with the next item's value. A null curItem gives an empty list.
    /// A null nextItem is replaced by curItem, so before and after are equal. The hp, attack,
    /// defense, magicDefense, hit and dodge rows appear only when the current item's value is
    /// positive.
    /// </summary>
    private List<CClothesSys.CAttributeLabelData> GetAttributeLabelList(ResWingItem curItem,
        ResWingItem nextItem)
    {
        List<CClothesSys.CAttributeLabelData> retList = new List<CClothesSys.CAttributeLabelData>();
        if (curItem == null)
            return retList;
        if (nextItem == null)
            nextItem = curItem;
        if (curItem.hp > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2306), curItem.hp, nextItem.hp));
        }
        if (curItem.attack > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2307), curItem.attack, nextItem.attack));
        }
        if (curItem.defense > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2309), curItem.defense, nextItem.defense));
        }
        if (curItem.magicDefense > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2310), curItem.magicDefense, nextItem.magicDefense));
        }
        if (curItem.hit > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2311), curItem.hit, nextItem.hit));
        }
        if (curItem.dodge > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2312), curItem.dodge, nextItem.dodge));
        }
        if (nextItem.crit > 0)
        {
            retList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2313), curItem.crit, nextItem.crit));
        }
        return retList;
    }

    /// <summary>
    /// Stops any pending refresh first, so only the latest item pair is drawn.
    /// </summary>
    private void RefreshAtrributeScrollView(ResWingItem curItem, ResWingItem nextItem)
    {
        if (m_attrScrollViewCo != null)
        {
            StopCoroutine(m_attrScrollViewCo);
        }
        m_attrScrollViewCo = StartCoroutine(DelayShowAttributeScrollView(curItem, nextItem));
    }

    /// <summary>
    /// Waits, one end of frame at a time, until the top-right anchor is disabled, and only then
    /// builds the list.
    /// </summary>
    private IEnumerator DelayShowAttributeScrollView(ResWingItem curItem, ResWingItem nextItem)
    {
        while (m_topRightAnchor.enabled)
        {
            yield return new WaitForEndOfFrame();
        }

        if (nextItem.ID.quality > 0)//如果是进阶
        {
            // Looks up the item for the advance item's level + 1 with 0 as the second argument,
            // and compares against it instead of the advance item.
            nextItem = CClothesSys.Instance.GetWingItemInfo(nextItem.ID.level + 1, 0);
        }

        // The buff rows come from curItem, not from the next item.
        InitLabelScrollView(GetAttributeLabelList(curItem, nextItem), curItem);
        m_attrScrollViewCo = null;
    }
    #endregion
    #region left refresh
    private void RefreshLeft()
    {
        ShowStrongWindow();
        RefreshLeftWing();
    }

    /// <summary>
    /// The model shows the selected stage's wing only when the Wing function is unlocked for the
    /// account level and the wing is not hidden. Otherwise the model is left as it is.
    /// </summary>
    private void RefreshLeftWing()
    {
        ResWingItem item = m_advanceWingDic[m_currentSelectIndex];
		if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.Wing) && !m_hideSelfWing)
        {
            ShowWing(GetTrans("PlayerControl"), item, (float)CClothesSys.Instance.GetOwnWingScaleForSex(), true, -1, CAccMgr.Instance.Sex); 
        }
    }

    private void ShowAttributeTrans(bool isHide = true)
    {
        SetActive(GetTrans("btn_strong"), isHide);
        SetActive(GetTrans("unlock_root"), isHide);
        SetActive(GetTrans("label_scroll_view_root"), isHide);
    }

    /// <summary>
    /// Main redraw of the right panel. It sets preview or upgrade mode, name, stars, attributes,
    /// cost material, experience bar, diamond box and button label. The cost and experience always
    /// come from the server's next item, whatever stage is selected.
    /// </summary>
    private void ShowStrongWindow()
    {
        Transform detailTrans = GetTrans("detail_window");
        DisableStrongBtn(false);
        // A stage other than the current one is a preview: its own name and order number are
        // shown, and the upgrade controls are hidden.
        if (m_currentSelectIndex != CClothesSys.Instance.m_curWingOrder)
        {
            SetLabel(GetTrans(detailTrans, "txt_wing_name"),
                WindowRoot.GetQualityColorByQuality(m_advanceWingDic[m_currentSelectIndex].quality) + m_advanceWingDic[m_currentSelectIndex].name);
            SetLabel(GetTrans(detailTrans, "txt_order"), (m_currentSelectIndex + 1));
            m_bActive = false;
            SetActive(m_bgLine3, false);
        }
        else
        {
            m_bActive = true;
            SetActive(m_bgLine3, true);
        }
        SetActive(detailTrans, true);
        SetDetailWindow(m_bActive);
        
        // Level of a previewed stage: index 0 gives 10 and index 3 gives 40. This is passed with
        // the index as the advance, and for the current stage it is replaced by the real current
        // item.
        int curItemLevel = m_currentSelectIndex * 10 + 10;

        ResWingItem curWingItem = GameRoot.GetGameSystem<CClothesSys>().GetWingItemByIDAndAdv(curItemLevel, m_currentSelectIndex);
        if (m_currentSelectIndex == CClothesSys.Instance.m_curWingOrder)
        {
            curWingItem = GameRoot.GetGameSystem<CClothesSys>().GetCurrentWingItem();
        }
        // note3 is hidden when viewing a stage above the current one, unless the player is already
        // at wingMaxOrder.
        if (m_currentSelectIndex > CClothesSys.Instance.m_curWingOrder && CClothesSys.Instance.m_curWingOrder != CClothesSys.Instance.wingMaxOrder)
        {
            SetActive(note3, false);
        }
        else
        {
            SetActive(note3, true);
            SetActive(GetTrans(note3, "ico"), !m_hideSelfWing && m_currentSelectIndex == m_useWingScrollIndex);
        }

        ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        // With no next item (top level), the current item stands in and the window drops to
        // preview mode.
        if (nextWingItem == null)
        {
            nextWingItem = curWingItem;
            m_bActive = false;
            SetDetailWindow(m_bActive);
        }
        SetLabel(GetTrans(detailTrans, "txt_wing_name"), WindowRoot.GetQualityColorByQuality(curWingItem.quality) + curWingItem.name);

        RefreshAtrributeScrollView(curWingItem, nextWingItem);

        Transform unlockTrans = GetTrans("unlock_root");
        Transform materialTrans = GetTrans(unlockTrans, "material_root");
        // Cached so that a click on material_root can open this item's description.
        costItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextWingItem.costid);
        SetSprite(GetTrans(materialTrans, "ico"), costItem.icon);
        SetItemQulity(GetTrans(materialTrans, "quality"), costItem);
        string numStr;
        int haveNum = PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num;
        // Green when enough is owned, red otherwise. For example, 3 owned of 5 needed gives a red
        // "3/5".
        if (haveNum >= nextWingItem.neednum)
        {
            numStr = "[19d42b]" + haveNum + "[48b4f2]/" + nextWingItem.neednum;
        }
        else
        {
            numStr = "[f51414]" + haveNum + "[48b4f2]/" + nextWingItem.neednum;
        }
        SetLabel(GetTrans(materialTrans, "title"), "[48b4f2]" + costItem.name);
        SetLabel(GetTrans(materialTrans, "num"), numStr);

        ShowStarAndOrder(detailTrans);
        ShowExp(unlockTrans, nextWingItem);
        ShowCheckButton();

        ShowStrongButtonStatus(nextWingItem);
    }

    /// <summary>
    /// Repeats "fs" starNum times. 0 or a negative count gives an empty string.
    /// </summary>
    private string GetStarNumStr(int starNum)
    {
        string tmpStr = "";
        for (int i = 0; i < starNum; i++)
        {
            tmpStr += "fs";
        }
        return tmpStr;
    }

    /// <summary>
    /// Stars are the worn level mod 10. A multiple of 10 that is at least 10 shows 10, and preview
    /// mode always shows 10. For example, level 23 gives 3, level 30 gives 10 and level 5 gives 5.
    /// The order label uses the selected index + 1.
    /// </summary>
    private void ShowStarAndOrder(Transform rootTrans)
    {
        int starLevel = GameRoot.GetGameSystem<CClothesSys>().m_curWearWingID.level %10;
        GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();

        if ((starLevel == 0 && GameRoot.GetGameSystem<CClothesSys>().m_curWearWingID.level >= 10) || !m_bActive)
        {
            starLevel = 10;
        }

        SetLabel(GetTrans(rootTrans, "txt_order"), (m_currentSelectIndex + 1).ToString());

        SetLabel(GetTrans(rootTrans, "star_num"), GetStarNumStr(starLevel));
    }
    
    /// <summary>
    /// Same star rule, applied to a given item's level. The bar animation uses this overload for
    /// each level it crosses.
    /// </summary>
    private void ShowStarAndOrder(Transform rootTrans, ResWingItem wingItem, int order)
    {
        int starLevel = wingItem.ID.level % 10;
        GameRoot.GetGameSystem<CClothesSys>().GetNextWingItemByID(wingItem.ID.level, order);

        if ((starLevel == 0 && wingItem.ID.level >= 10) || !m_bActive)
        {
            starLevel = 10;
        }

        SetLabel(GetTrans(rootTrans, "txt_order"), (m_currentSelectIndex + 1).ToString());
        SetLabel(GetTrans(rootTrans, "star_num"), GetStarNumStr(starLevel));
    }

    /// <summary>
    /// Draws the server's experience against the given item's needexp. For example, 45 of 150 gives
    /// ratio 0.3 and the label "45/150".
    /// </summary>
    private void ShowExp(Transform rootTrans, ResWingItem wingItem)
    {
        int exp = GameRoot.GetGameSystem<CClothesSys>().m_curWingExp;
        float ratio = exp * 1.0f / wingItem.needexp;
        SetSlider(GetTrans(rootTrans, "exp_progress_bar"), ratio);
        Transform valueTrans = GetTrans(GetTrans(rootTrans, "exp_progress_bar"), "value");
        SetLabel(valueTrans, exp + "/" + wingItem.needexp);
        SetExpSlider(ratio);
    }

    /// <summary>
    /// Places the flame effect along the bar at x = -130 + 286 * ratio. Ratio 0 gives -130, 0.5
    /// gives 13 and 1 gives 156.
    /// </summary>
    private void SetExpSlider(float ratio)
    {
	    GetTrans(GetTrans("exp_progress_bar"), "value").GetComponent<UISprite>();
        float dstScare = 286f * (ratio);
        float dstPos = -130 + dstScare;
        m_fxTrans.localPosition = new Vector3(dstPos, 0f, 0f);
    }

    /// <summary>
    /// The diamond box appears only for VIP levels at or above the 80052 constant. Below that, the
    /// flag is forced off. When checked, it shows the diamond cost of the missing material: for
    /// example, 2 owned of 5 needed at value 10 gives 30, and any surplus gives 0.
    /// </summary>
    private void ShowCheckButton()
    {
        if (VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(80052))
        {
            SetActive(GetTrans(GetTrans("unlock_root"), "note"), true);
            Transform cb = GetTrans(GetTrans("unlock_root"), "checkbox");
            SetActive(GetTrans(cb, "checkico"), m_autoCostDiamond);
            if (!m_autoCostDiamond)
            {
                SetActive(GetTrans(cb, "num"), false);
                SetActive(GetTrans(cb, "ico"), false);
            }
            else
            {
                SetActive(GetTrans(cb, "num"), true);
                SetActive(GetTrans(cb, "ico"), true);
                ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
                if (nextWingItem == null)
                {
                    return;
                }
                ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextWingItem.costid);
                int numNew = PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num - nextWingItem.neednum;
                int newDiamond = 0;
                if (numNew < 0)
                {
                    newDiamond = -numNew * item.value;
                }
                SetLabel(GetTrans(cb, "num"), "[19d42b]" + newDiamond);
            }
        }
        else
        {
            m_autoCostDiamond = false;
            SetActive(GetTrans(GetTrans("unlock_root"), "note"), false);
        }
    }

    /// <summary>
    /// A next item with quality above 0 is a stage advance: the button takes text 400027 and the
    /// auto-star button is hidden. Otherwise the button takes text 400026, and auto-star is shown
    /// only in upgrade mode.
    /// </summary>
    private void ShowStrongButtonStatus(ResWingItem nextWing)
    {
        Transform btnTrans = GetTrans("btn_strong");
        if (nextWing.ID.quality > 0)
        {
            SetLabel(GetTrans(btnTrans, "btn_title"), TextData.GetText(400027));
            SetActive(GetTrans("btn_auto_tostar"), false);
        }
        else
        {
            SetLabel(GetTrans(btnTrans, "btn_title"), TextData.GetText(400026));
            SetActive(GetTrans("btn_auto_tostar"), m_bActive);
        }
    }

    #endregion

    #region clickEvent
    /// <summary>
    /// Every click is dropped while a strengthen animation or fly labels are playing. The rest are
    /// dispatched by the name of the clicked object.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (m_noClick || m_onAttAni)
        {
            return;
        }
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_strong":
                HandleBtnStrong();
                break;
            case "btn_auto_tostar":
                HandleBtnStrong(true);
                break;
            case "step1":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Equip);
                break;
            case "step2":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Avatar);
                break;
            case "step4":
                {
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Ornament);
                    break;
                }
            case "step5":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Title);
                break;
            case "checkbox":
                HandleCheckButton();
                break;
            case "skipAnim":
                DealSkipAnimBox();
                break;
            case "botBtn":
                // Moves the selection by one stage. switchWingSelect ignores out-of-range indices,
                // so the ends of the list do nothing.
                switchWingSelect(m_currentSelectIndex - 1);
                break;
            case "topBtn":
                switchWingSelect(m_currentSelectIndex + 1);
                break;
            case "hideWing":
                // Changes only the local flag and the model. The server receives it when the
                // window closes.
                m_hideSelfWing = !m_hideSelfWing;
                {
                    Transform btnHideWing = GetTrans("hideWing");
                    SetActive(GetTrans(btnHideWing, "ico"), m_hideSelfWing);
                }
                if (!m_hideSelfWing)
                {
                    ResWingItem item = m_advanceWingDic[m_currentSelectIndex];
                    ShowWing(GetTrans("PlayerControl"), item, (float)CClothesSys.Instance.GetOwnWingScaleForSex(), true, -1, CAccMgr.Instance.Sex);
                }
                else
                {
                    HideWing(GetTrans("PlayerControl"));
                }
                break;
            case "useWing":
                {
                    // On the worn stage this toggles hiding. On any other stage it makes that
                    // stage the worn one and clears hiding; the server is told on close.
                    if (m_useWingScrollIndex == m_currentSelectIndex)
                    {
                        m_hideSelfWing = !m_hideSelfWing;
                        SetActive(GetTrans(m_swingIcoTransList[m_useWingScrollIndex], "txt_avaliable"), !m_hideSelfWing);
                        SetActive(GetTrans(note3, "ico"), !m_hideSelfWing);
                        if (!m_hideSelfWing)
                        {
                            ResWingItem item = m_advanceWingDic[m_currentSelectIndex];
                            ShowWing(GetTrans("PlayerControl"), item, CClothesSys.Instance.GetOwnWingScaleForSex(), true, -1, CAccMgr.Instance.Sex);
                        }
                        else
                        {
                            HideWing(GetTrans("PlayerControl"));
                        }
                    }
                    else
                    {
                        m_hideSelfWing = false;
                        SetActive(GetTrans(m_swingIcoTransList[m_useWingScrollIndex], "txt_avaliable"), false);
                        m_useWingScrollIndex = m_currentSelectIndex;
                        SetActive(GetTrans(m_swingIcoTransList[m_useWingScrollIndex], "txt_avaliable"), true);
                        SetActive(GetTrans(note3, "ico"), true);
                        ResWingItem item = m_advanceWingDic[m_currentSelectIndex];
                        ShowWing(GetTrans("PlayerControl"), item, CClothesSys.Instance.GetOwnWingScaleForSex(), true, -1, CAccMgr.Instance.Sex);
                    }
                    break;
                }
            case "material_root":
                if (costItem != null)
                {
                    EquipDescribWindow.InitWindowByEquip(EquipType.JustShow, costItem);
                    EquipDescribWindow.SetIsNeedGetTargetNum(true);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0);
                }
                break;
        }
    }

    /// <summary>
    /// Checks run in this order: top level reached (tip 2410), then too little material without
    /// diamonds (2402), then, in diamond mode, the VIP requirement (64005). After that, auto-star
    /// or a single strengthen is sent, each behind CheckCanStrong.
    /// </summary>
    private void HandleBtnStrong(bool isToStar = false)
    {
        ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        if (nextWingItem == null)
        {
            WindowRoot.ShowTips(TextData.GetText(2410));
            return;
        }
        if (PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num < nextWingItem.neednum && !m_autoCostDiamond)
        {
            WindowRoot.ShowTips(TextData.GetText(2402));
            return;
        }
        if (m_autoCostDiamond)
        {
            if (VipSys.Instance.GetVipLv() < (int)ConstantsData.GetValue(80052))
            {
                WindowRoot.ShowTips(TextData.GetText(64005));
                return;
            }
            else
            {
                if (isToStar)
                {
                    HandleAutoStar(nextWingItem);
                }
                else
                {
                    if (CheckCanStrong(nextWingItem))
                    {
                        SelectSendStrongReq(nextWingItem);
                    }
                }
            }
        }
        else
        {
            if (isToStar)
            {
                HandleAutoStar(nextWingItem);
            }
            else
            {
                if (CheckCanStrong(nextWingItem))
                {
                    SelectSendStrongReq(nextWingItem);
                }
            }
        }
    }

    /// <summary>
    /// numNew is the material shortfall. In diamond mode it becomes a diamond cost and the
    /// shortfall is cleared. For example, with 5 needed, 2 owned and a value of 10, the cost is 30,
    /// which fails if fewer diamonds are owned. Without diamonds, any shortfall above 0 fails with
    /// tip 2402.
    /// </summary>
    private bool CheckCanStrong(ResWingItem nextLevelItem)
    {
        var nowNum = PackSys.CreateInstance().GetItemByID(nextLevelItem.costid).num;
        var item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(nextLevelItem.costid);
        int numNew = nextLevelItem.neednum - nowNum;
        int newDiamond = 0;
        if (m_autoCostDiamond)
        {
            newDiamond = numNew <= 0 ? 0 : numNew*item.value;
            numNew = 0;
        }
        if(newDiamond > PackSys.CreateInstance().GetDiamond(false))
        {
            WindowRoot.HandleDiamondNotEngough();
            return false;
        }

        if (numNew > 0)
        {
            WindowRoot.ShowTips(TextData.GetText(2402));
            return false;
        }
        return true;
    }

    private void HandleAutoStar(ResWingItem nextLevelItem)
    {
        if (CheckCanStrong(nextLevelItem))
        {
            sendStrongReq(StrongType.AutoStar, nextLevelItem, true);
        }
    }

    /// <summary>
    /// An advance item (quality above 0) is sent as LevelUP, otherwise as Common. The type only
    /// picks how the reply is shown.
    /// </summary>
    private void SelectSendStrongReq(ResWingItem nextLevelItem)
    {
        if (nextLevelItem.ID.quality > 0)
        {
            sendStrongReq(StrongType.LevelUP, nextLevelItem);
        }
        else
        {
            sendStrongReq(StrongType.Common, nextLevelItem);
        }
    }


    private void HandleCheckButton()
    {
        m_autoCostDiamond = !m_autoCostDiamond;
        ShowCheckButton();
    }

    private void DealSkipAnimBox()
    {
        isSkipAnim = !isSkipAnim;
        SetActive(m_skipAnim, isSkipAnim);
    }

    /// <summary>
    /// Out-of-range indices are ignored. Otherwise the scroll camera jumps to that cell, and the
    /// selection itself is applied by SetCurrentShow.
    /// </summary>
    private void switchWingSelect(int index)
    {
        if (index < 0 || index >= m_swingIcoTransList.Count)
        {
            return;
        }
        TortaDorDraggableCamera scrollView = m_scrollView.getDraggableCamera() as TortaDorDraggableCamera;
        scrollView.JumpTo(m_swingIcoTransList[index].gameObject);

    }
    #endregion

    /// <summary>
    /// Not sent to the server. The request carries only one_key and use_diamond, and this value
    /// picks the reply handler.
    /// </summary>
    public enum StrongType
    {
        Common,
        LevelUP,
        AutoStar,
    }

    /// <summary>
    /// All four effects are turned off first, so at most one is shown. The sound plays for every
    /// type except 5, and nothing plays or shows while skipping. Mapping: 1 qianghuachenggong, 2
    /// shengxingchenggong, 3 fxShengJie, 4 qianghuabaoji.
    /// </summary>
    private void ShowFXEffect(int fxType)
    {
        if (fxType != 5 && !isSkipAnim)
            PlayUISound(EnumUISounds.UI_zhenfa_qianghua);

        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_chiban_shengxingchenggong"), false);
        SetActive(GetTrans("fx_chiban_qianghuabaoji"), false);
        SetActive(GetTrans("fx_fxShengJie"), false);

        if (!isSkipAnim)
        {
            switch (fxType)
            {
                case 1:
                    SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);
                    break;
                case 2:
                    SetActive(GetTrans("fx_chiban_shengxingchenggong"), true);
                    break;
                case 3:
                    SetActive(GetTrans("fx_fxShengJie"), true);
                    break;
                case 4:
                    SetActive(GetTrans("fx_chiban_qianghuabaoji"), true);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the player display under PlayerControl in order: name and VIP, model prefab, selected
    /// wing, platform at scale 1.3, buff effect, stand pose, then suit and weapon effects chosen by
    /// the lowest star level across all equipment.
    /// </summary>
    private void ShowPeople(string prefabName)
    {
        SetNameAndVipInfo();
        ShowPeopleInitPrefab(prefabName);
        RefreshLeftWing();
        Transform playerModelTrans = GetTrans(GetTrans("PlayerControl"), prefabName);
        lianHuaTaiGO = ShowLianHuaTai(playerModelTrans, lianHuaTaiGO, 1.3f);
        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"));
        TortaDorUITools.ShowUIModelStand(playerModelTrans);

        int allEquipMinStarLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("PlayerControl").parent, playerModelTrans, allEquipMinStarLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(playerModelTrans, "weaponNodeLeft"), allEquipMinStarLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(playerModelTrans, "weaponNodeRight"), allEquipMinStarLevel);
    }

    private void SetNameAndVipInfo()
    {
        Transform nameRootTrans = GetTrans("name_root");
        Transform nameLabelTrans = GetTrans(nameRootTrans, "name");
        // The label reads "Name Lv.N" followed by the guild string.
        SetLabel(nameLabelTrans, CAccMgr.Instance.Name + " Lv." + CAccMgr.Instance.Level + GetFormatGuildNameStr());
        Transform vipRootTrans = GetTrans(GetTrans(nameRootTrans, "vip"), "VIPRoot");
        SetVipTrans(vipRootTrans, VipSys.Instance.GetVipLv(), true);
        SetSpriteFromSelfAtlas(GetTrans(nameRootTrans, "country_ico"), GetCountryIcon(CAccMgr.Instance.CountryType));

        // When the VIP root is inactive, the name moves 20 units left. m_nameCorrect keeps this to
        // a single shift.
        if (!m_nameCorrect && nameLabelTrans != null && vipRootTrans != null && vipRootTrans.gameObject != null && !vipRootTrans.gameObject.activeSelf)
        {
            nameLabelTrans.localPosition = new Vector3(nameLabelTrans.localPosition.x - 20, nameLabelTrans.localPosition.y, nameLabelTrans.localPosition.z);
            m_nameCorrect = true;
        }
    }
    #region util
    /// <summary>
    /// The current stage shows the server's wing power. Any other stage shows the score of its
    /// preview item, found with the same index * 10 + 10 level rule as ShowStrongWindow.
    /// </summary>
    private void ShowPower()
    {
        int score = GameRoot.GetGameSystem<CClothesSys>().GetWingAddPower();

        if (m_currentSelectIndex != CClothesSys.Instance.m_curWingOrder)
        {
            ResWingItem nextWing = GameRoot.GetGameSystem<CClothesSys>().GetWingItemByIDAndAdv(m_currentSelectIndex * 10 + 10, m_currentSelectIndex);
            score = nextWing.score;
        }
        SetLabel(GetTrans(GetTrans("zdl"), "value"), score);
    }

    private void ShowPower(ResWingItem item)
    {
        SetLabel(GetTrans(GetTrans("zdl"), "value"), item.score);
    }
    #endregion
    #region sendServer

    /// <summary>
    /// Sends one strengthen request. The reply grays both buttons and marks isWingLvUp, which
    /// triggers the rank request on close. It then hands off by strongType, but only when the
    /// reply's avatar type matches the request's. ShowStrongWindow later un-grays the buttons.
    /// </summary>
    private void sendStrongReq(StrongType strongType, ResWingItem nextWingItem, bool one_key = false)
    {
        CSPackageBody body = new CSPackageBody();
        CSAvatarStrengthReq strongReq = new CSAvatarStrengthReq();

        strongReq.avatar_type = (int)AVATAR_TYPE.Avatar_Wing;
        strongReq.one_key = one_key;
        strongReq.use_diamond = m_autoCostDiamond;
        body.avatarStrengthReq = strongReq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_AVATAR_STRENGTH, body, delegate(SCPackage msg)
        {
            isWingLvUp = true;
            DisableStrongBtn(true);
            SCAvatarStrengthRsp rsp = msg.body.avatarStrengthRsp;
            if (rsp.avatar_type == strongReq.avatar_type)
            {
                switch (strongType)
                {
                    case StrongType.Common:                        
                        showStrongCommon(rsp, nextWingItem);
                        break;
                    case StrongType.LevelUP:
                        showStrongLevelUP(rsp, nextWingItem);
                        break;
                    case StrongType.AutoStar:
                        ShowAutoStarProgress(rsp, nextWingItem);
                        break;
                }
            }
            SetPlayerWindowTabRedPoint();
        });
    }

    private void showStrongCommon(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        StartCoroutine(PlayStrongFX(rsp, nextWingItem, StrongType.Common));
    }

    /// <summary>
    /// A stage advance has no bar animation. The old current item is read before SaveStrongNetData
    /// so the fly labels can show the gain. The new stage index is taken from
    /// nextWingItem.ID.quality, and the worn mark, lock, scroll position and panel all move to it.
    /// </summary>
    private void showStrongLevelUP(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        DisableStrongBtn(false);
        ResWingItem curWingItem = CClothesSys.Instance.GetCurrentWingItem();
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 3);
        SaveStrongNetData(rsp);
        ShowPower();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.WingSys);
        SetActive(GetTrans(m_swingIcoTransList[m_useWingScrollIndex], "txt_avaliable"), false);
        m_useWingScrollIndex = nextWingItem.ID.quality;
        SetActive(GetTrans(m_swingIcoTransList[m_useWingScrollIndex], "txt_avaliable"), true);
        m_hideSelfWing = false;
        UpdateWingLockStatus(nextWingItem.ID.quality);
        switchWingSelect(nextWingItem.ID.quality);
        ShowStrongWindow();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);
        ResWingItem curNewItem = CClothesSys.Instance.GetCurrentWingItem();
        ShowAttLabelFly(curWingItem, curNewItem);
    }

    private void ShowAutoStarProgress(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        StartCoroutine(PlayStrongFX(rsp, nextWingItem, StrongType.AutoStar));
    }

    /// <summary>
    /// Writes the reply into CClothesSys. Every redraw after this reads the new experience, order
    /// and level.
    /// </summary>
    private void SaveStrongNetData(SCAvatarStrengthRsp rsp)
    {
        GameRoot.GetGameSystem<CClothesSys>().m_curWingExp = rsp.wing_exp;
        GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder = rsp.wing_adv;
        GameRoot.GetGameSystem<CClothesSys>().SetWingCurrentLevel(rsp.wing_lev);
    }

    /// <summary>
    /// true grays both upgrade buttons and false restores them.
    /// </summary>
    private void DisableStrongBtn(bool enable)
    {
        SetGray(GetTrans("btn_auto_tostar"), enable, true);
        SetGray(GetTrans("btn_strong"), enable, true);
    }

    /// <summary>
    /// Blocks clicks, then starts the bar from the pre-reply state. It waits 0.3 seconds per step
    /// plus 0.1, for example 1.3 seconds for 4 steps, matching Update's pace, and only then saves
    /// the reply and redraws. Skipping saves at once.
    /// </summary>
    private IEnumerator PlayStrongFX(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem, StrongType sType)
    {
        m_noClick = true;
        GetTrans("unlock_root");
        CClothesSys.Instance.GetCurrentWingItem();
        SetActive(GetTrans("btn_auto_tostar"), m_bActive);
        
        DoExpBarAddAni(rsp.explst.exps);
		if (!isSkipAnim)
		{
			yield return new WaitForSeconds(0.3f * rsp.explst.exps.Count + 0.1f);
		}
        SaveStrongNetData(rsp);
        ShowStrongWindow();
        ShowPower();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.WingSys);
        if (sType == StrongType.AutoStar)
        {
            ResWingItem newWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
            if (newWingItem == null)
            {
                WindowRoot.ShowTips(TextData.GetText(2410));
            }
            else
            {
                // After auto-star, fewer than 10 steps with the next item still not an advance
                // gives the diamond or material shortage message, chosen by diamond mode. A next
                // item that is an advance gives tip 64007.
                if (rsp.explst.exps.Count < 10 && newWingItem.ID.quality <= 0)
                {
                    if (m_autoCostDiamond)
                    {
                        WindowRoot.HandleDiamondNotEngough();
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(2402));
                    }
                }
                if (newWingItem.ID.quality > 0)
                {
                    WindowRoot.ShowTips(TextData.GetText(64007));
                }
            }

        }
        m_noClick = false;
    }

    #endregion

    /// <summary>
    /// Builds a "+N" line for each positive gain from preItem to nextItem, in the order hp, attack,
    /// defense, magicDefense, crit, hit, dodge. For example, hp 100 to 150 gives text 1014 filled
    /// with "+" and "50". Clicks stay blocked until the fly callback clears m_onAttAni.
    /// </summary>
    private void ShowAttLabelFly(ResWingItem preItem, ResWingItem nextItem)
    {
        List<String> texts = new List<string>();
        GeneralAttAddStr(ref texts, 1014, nextItem.hp - preItem.hp);
        GeneralAttAddStr(ref texts, 1016, nextItem.attack - preItem.attack);
        GeneralAttAddStr(ref texts, 1018, nextItem.defense - preItem.defense);
        GeneralAttAddStr(ref texts, 1019, nextItem.magicDefense - preItem.magicDefense);
        GeneralAttAddStr(ref texts, 1021, nextItem.crit - preItem.crit);
        GeneralAttAddStr(ref texts, 1020, nextItem.hit - preItem.hit);
        GeneralAttAddStr(ref texts, 1015, nextItem.dodge - preItem.dodge);
        m_onAttAni = true;
        ShowAttLabelFly(GetTrans("AnimRoot"), texts, delegate()
                                                                {
                                                                    m_onAttAni = false;
                                                                });
    }

    /// <summary>
    /// Zero or negative gains add no line.
    /// </summary>
    private void GeneralAttAddStr(ref List<String> texts, int textId, int addNum)
    {
        if (addNum > 0)
        {
            texts.Add(TextData.GetText(textId, new[] { "+", addNum.ToString() }));
        }
    }

    /// <summary>
    /// Shows or hides the upgrade controls and chooses which attribute root is visible.
    /// InitLabelScrollView fills the matching view for the same flag.
    /// </summary>
    private void SetDetailWindow(bool bActive)
    {
        Transform unLockTrans = GetTrans("unlock_root");
        Transform btnStrongTrans = GetTrans("btn_strong");
        Transform autoStarTrans = GetTrans("btn_auto_tostar");
        Transform bgLineTrans = GetTrans("bg_line");
        SetActive(unLockTrans, bActive);
        SetActive(btnStrongTrans, bActive);
        SetActive(autoStarTrans, bActive);
        SetActive(bgLineTrans, bActive);
        if (bActive)
        {
            SetActive(GetTrans("label_scroll_view_root"), true);
            SetActive(GetTrans("label_scroll_view_root_lock"), false);
        }
        else
        {
            SetActive(GetTrans("label_scroll_view_root"), false);
            SetActive(GetTrans("label_scroll_view_root_lock"), true);
        }
    }

    /// <summary>
    /// When dragging is turned off, clicks on wing cells are turned off too.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView != null)
        {
            m_scrollView.SetCanDrag(canDrag);
            m_scrollView.SetCanClickItem(canDrag);
        }
    }

    private void SetNamePos()
    {
        Transform nameRootTrans = GetTrans("name_root");
        Transform nameRoot1 = GetTrans(nameRootTrans, "r1");
        Transform anchorTrans = GetTrans(nameRootTrans, "anchor");
        Transform namelTrans = GetTrans(nameRoot1, "name");
        Transform bgTrans = GetTrans(nameRoot1, "bg");

        UIWidget bgWidget = bgTrans.GetComponent<UIWidget>();
        UIWidget nameWidget = namelTrans.GetComponent<UIWidget>();

        int allWidth = bgWidget.width + nameWidget.width;
        bgTrans.localPosition = new Vector3(anchorTrans.localPosition.x - allWidth / 2 - bgWidget.width / 2,
            bgTrans.localPosition.y, bgTrans.localPosition.z);
        namelTrans.localPosition = new Vector3(bgTrans.localPosition.x + bgWidget.width,
            namelTrans.localPosition.y, namelTrans.localPosition.z);

    }
}
