/*
 * Lets the player fill up to three unlocked hero slots with cards, optionally pick one friend
 * helper, and confirm to start a fight or keep a team. Opening runs InitWindow and then
 * InitWindowDetail, which rebuilds the lineup from the team CCardSys holds for m_state. It then
 * builds the scroll views, friend list, country filter and combat label three frames later. Adding
 * or removing a card goes through SaveCardTeam, and m_selectLs and the slot visuals change only in
 * its server-success callback. m_selectLBaks keeps the lineup as it was on open so the back button
 * can send it again. Callers set the static C# delegates or Lua function paths before opening;
 * confirm and back fire them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleCardSelectWindow : TopBarRoot
{
    /// <summary>
    /// Parameterless callback type used for the confirm and cancel hooks and for the completion
    /// step of SaveCardTeam.
    /// </summary>
    public delegate void CallBack();
    /// <summary>
    /// 确定按钮回调
    /// </summary>
    static CallBack _m_okBtnFunct = null;
    /// <summary>
    /// Confirm hook fired by BeginGame, and by HandleClickFight in state 10. The setter has a side
    /// effect: assigning a non-null delegate while no card can be selected runs it at once, because
    /// InitWindow will refuse to open and confirm would never be reached.
    /// </summary>
    public static CallBack m_okBtnFunc
    {
        get
        {
            return _m_okBtnFunct;
        }
        set
        {
            _m_okBtnFunct = value;
            // Assigning null never runs anything, so the resets in SetLuaCallBack and in the close
            // path are side-effect free.
            if (!CCardSys.Instance.CheckCanSelectCard() && _m_okBtnFunct != null)
            {
                _m_okBtnFunct();
            }
        }
    }


    /// <summary>
    /// Cancel hook run by the back button and then cleared, so it fires at most once per
    /// assignment.
    /// </summary>
    public static CallBack m_cancelFunc = null;

    /// <summary>
    /// Lua function paths passed to WindowBaseLua.m_luaMgr.CallLuaFunction; an empty string means
    /// no Lua callback. Closing the window resets both.
    /// </summary>
    private static string m_okBtnFuncLuaPath = "";
    private static string m_cancelBtnFuncLuaPath = "";

    /// <summary>
    /// Switches the window to Lua callbacks. Both C# delegates are nulled so a delegate left over
    /// from an earlier caller does not also fire on confirm or back.
    /// </summary>
    public static void SetLuaCallBack(string okFunc, string cancelFunc)
    {
        m_okBtnFuncLuaPath = okFunc;
        m_cancelBtnFuncLuaPath = cancelFunc;

        m_okBtnFunc = null;
        m_cancelFunc = null;
    }

    /// <summary>
    /// Links one selected card to two UI objects: m_currentTrans is the hero slot that shows it,
    /// and m_originTrans is its item in the card scroll view. CancelSelectCard uses m_originTrans
    /// to clear the item's selected mark.
    /// </summary>
    class CSelectCard
    {
        /// <summary>
        /// 限制区域的原始位置
        /// </summary>
        public Transform m_originTrans;
        public Transform m_currentTrans;
        public CCardSys.CCard m_card;

        /// <summary>
        /// Used when the player taps a list item, so both the list item and the target slot are
        /// known up front.
        /// </summary>
        public CSelectCard(Transform originTrans, Transform currentTrans, CCardSys.CCard card)
        {
            m_originTrans = originTrans;
            m_currentTrans = currentTrans;
            m_card = card;
        }

        /// <summary>
        /// Used when the lineup is rebuilt from the saved team. m_originTrans stays null until
        /// InitCardItem meets this card in the scroll view and fills it in.
        /// </summary>
        public CSelectCard(Transform currentTrans, CCardSys.CCard card)
        {
            m_currentTrans = currentTrans;
            m_card = card;
        }
    }
    /// <summary>
    /// Only one of these is visible at a time: state0 when the friend panel is shown, state1
    /// otherwise. Each is created lazily the first time InitCardScrollView needs it and reused
    /// after that.
    /// </summary>
    TortaDorLimitScrollView m_cardState0ScrollView = null;
    TortaDorLimitScrollView m_cardState1ScrollView = null;

    /// <summary>
    /// Enabled cards for the current country filter. Scroll view item index i maps to element i,
    /// and InitCardItem ignores indexes past the end.
    /// </summary>
    List<CCardSys.CCard> m_cardInfoList;

    /// <summary>
    /// 跟Pre里卡牌滑动区域的Item边长相同
    /// </summary>
    const int BG_WIDTH = 568;

    GameObject m_cardItem = null;
    const string m_cardItemName = "cardSelectItem";
    /// <summary>
    /// Cell size given to both card scroll views, along with a 4 by 3 layout value.
    /// </summary>
    Vector2 m_cardItemScale = new Vector2(130, 160);

    TortaDorButtonGroup m_btnGroup = null;
    TortaDorButtonGroup m_teamBtnGroup = null;
    /// <summary>
    /// m_selectLs is the live lineup. A null value tells InitWindowDetail to rebuild it from the
    /// saved team, and closing the window sets it to null. m_selectLBaks is the snapshot taken when
    /// that rebuild happens.
    /// </summary>
    List<CSelectCard> m_selectLs = null;
    List<CSelectCard> m_selectLBaks = null;
    /// <summary>
    /// Country filter parsed from the "&lt;n&gt;_country" button names. CancelSelectCard treats 0
    /// as matching every card's country.
    /// </summary>
    int m_selectCountry = 0;
    /// <summary>
    /// Number of hero slots unlocked by player level, from 0 to 3. Slot i is locked when i &gt;=
    /// m_openPos.
    /// </summary>
    int m_openPos;
    /// <summary>
    /// Level id read by BeginGame in state 1 to find the stamina cost.
    /// </summary>
    public static int m_MapID;
    /// <summary>
    /// Mode the window was opened in. It selects button titles, checks and events, and it is also
    /// the team id sent to the server and the key into CCardSys.m_cardTeamList.
    /// </summary>
    int m_state = 0;
    /// <summary>
    /// Count of card items initialised since the last InitCardScrollView. Both branches of
    /// InitCardItem increment it. HandleClickFight only warns about empty slots while the lineup is
    /// smaller than this count.
    /// </summary>
    private int m_totalCardsNum = 0;
    TortaDorLimitScrollView m_FriendListView = null;
    GameObject m_FriendSelectItem = null;
    const string m_FriendItemName = "FriendSelectItem";
    Vector2 m_FriendItemScale = new Vector2(366, 120);
    /// <summary>
    /// Index into m_FriendList of the chosen helper, or -1 for none. Index 0 gets special handling
    /// in BeginGame and in CanUseFriend.
    /// </summary>
    private int m_friendClickIndex = -1;
    private List<FriendInfo> m_FriendList = null;


    /// <summary>
    /// Root transforms cached in CreateWindow so the scroll views can be shown, hidden and created
    /// later without another lookup.
    /// </summary>
    Transform m_cardState0ScrollViewRootTrans = null;
    Transform m_cardState1ScrollViewRootTrans = null;
    Transform m_friendScrollViewRootTrans = null;

    /// <summary>
    /// Maps friend rid to the countdown label of a friend that has already been used.
    /// UpdatePerSecond refreshes these labels, and HandleSelectFriend refuses any rid found here.
    /// InitFriendView clears it before the items are redrawn.
    /// </summary>
    Dictionary<int, Transform> m_pastList = new Dictionary<int, Transform>();

    //解锁按钮计时
    int m_unlockTimer = -1;

    bool m_hasCorrectHigh = false;

    /// <summary>
    /// Whichever of the item_past, item_free or item_pay children SetFriendItemShow is currently
    /// filling.
    /// </summary>
    Transform tempFriendTrans = null;

    /// <summary>
    /// Local positions for the head frame and icon: the _1 values for a real avatar and the _2
    /// values for the default head.
    /// </summary>
    private Vector3 m_frameIconPos_1 = new Vector3(-123f, -8f, 0f);
    private Vector3 m_frameIconPos_2 = new Vector3(-123, 0, 0);
    private Vector3 m_headIconPos_1 = new Vector3(0, 15, 0);
    private Vector3 m_headIconPos_2 = Vector3.zero;

    /// <summary>
    /// open=true shows the window for the given state, and open=false is the close path. Both paths
    /// call the base InitWindow first.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            //如果没有卡牌可以选择，则ation一个提示，告诉用户，并不打开卡牌选择界面
            if (!CCardSys.Instance.CheckCanSelectCard())
            {
                // This recursive call runs the close branch below, which resets callbacks and
                // posts the close event before returning.
                InitWindow(false);
                // Only these states tell the player that no card is available; other states close
                // silently.
                if (m_state == 7 || m_state == 10 ||
                    m_state == 16)
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(1437);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                return;
            }
            InitWindowDetail();
            TriggerNewPlayerGuideUIWindow();
        }
        else
        {
            // Goes through the property, so assigning null does not fire anything. Nulling
            // m_selectLs makes the next open rebuild the lineup from the team saved in CCardSys.
            m_okBtnFunc = null;
            m_selectLs = null;
            m_okBtnFuncLuaPath = "";
            m_cancelBtnFuncLuaPath = "";
            m_friendClickIndex = -1;
           
            // Carries the state so listeners can tell which mode was closed.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_CloseCardSelectWindow, m_state);
            // Cancels the pending timer that would otherwise re-enable the fight button after the
            // window is already closed.
            if (m_unlockTimer > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_unlockTimer);
                m_unlockTimer = -1;
            }

        }
    }
    /// <summary>
    /// Destroys the three lazily created scroll views and drops the friend item prefab, both the
    /// local reference and the ResourceMgr instance.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_FriendListView != null)
            m_FriendListView.ClearAndDestoryFromMemory();

        if (m_cardState0ScrollView != null)
        {
            m_cardState0ScrollView.ClearAndDestoryFromMemory();
        }

        if (m_cardState1ScrollView != null)
        {
            m_cardState1ScrollView.ClearAndDestoryFromMemory();
        }

        m_FriendSelectItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_FriendItemName);
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroupRoot"));
        // The friend system can raise this event at any time to make the window rebuild the friend
        // list.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSelectFriend, delegate(EEventType eventID, object p1, object p2) 
            {
                InitFriendView();
            }
        );
        // Each child of btnGroupRoot is named "<country>_..." and gets text id 3104 + country. For
        // example, child "2_country" shows text 3106.
        for (int i = 0; i < GetTrans("btnGroupRoot").childCount; i++)
        {
            Transform TransChild = GetTrans("btnGroupRoot").GetChild(i);
            int country = int.Parse(TransChild.name.Split('_')[0]);
            SetLabel(GetTrans(TransChild, "use"), TextData.GetText(3104 + country));
            SetLabel(GetTrans(TransChild, "label_unSelect"), TextData.GetText(3104 + country));
        }

        // Prefabs for the scroll view items, loaded once here and given to the scroll views when
        // they are created.
        m_cardItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardItemName, RessStorgeType.RST_Never) as GameObject;
        m_FriendSelectItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_FriendItemName, RessStorgeType.RST_Never) as GameObject;

        // Pins the two anchors to the screen's left and right edges.
        GetTrans("LeftAnchor").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenWidth() / 2, 0f, 0);
        GetTrans("rightAnchor").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth() / 2, 0f, 0);

        // With no friend panel, the card area is shifted right to screenWidth/2 − 284, and 284 is
        // half of BG_WIDTH (568). On a 1136-wide screen that puts it at x = 284.
        if (!CheckNeedShowFriendView())
        {
            SetActive(GetTrans("rightAnchor"), false);
            GetTrans("common").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth()/2-284, 0f, 0);
        }

        m_cardState0ScrollViewRootTrans = GetTrans("state0ScrollView");
        m_cardState1ScrollViewRootTrans = GetTrans("state1ScrollView");
        m_friendScrollViewRootTrans = GetTrans("scroll_view_root");
    }

    /// <summary>
    /// Routes clicks by object name. Card items are "&lt;id&gt;_cardSelectItem", slots
    /// "&lt;i&gt;Hero", filter buttons "&lt;n&gt;_country" and friend items
    /// "&lt;index&gt;_FriendSelectItem". CheckBtnCanClick can veto a click before anything runs.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        // Back runs the C# cancel hook, then the Lua one, and clears each so it fires at most
        // once. RecoverCard then sends the backup lineup. "back_btn" matches no switch case, so
        // nothing else runs for it.
        if (name == "back_btn")
        {
            if (m_cancelFunc != null)
            {
                m_cancelFunc();
                m_cancelFunc = null;
            }

            if(!string.IsNullOrEmpty(m_cancelBtnFuncLuaPath))
            {
                WindowBaseLua.m_luaMgr.CallLuaFunction(m_cancelBtnFuncLuaPath);

                m_cancelBtnFuncLuaPath = "";
            }
            RecoverCard();
        }
        // Tags are tested in this order, so a name containing more than one tag goes to the first
        // one matched.
        if (name.Contains(m_cardItemName))
        {
            name = m_cardItemName;
        }
        else if (name.Contains("Hero"))
        {
            name = "Hero";
        }
        else if (name.Contains("country"))
        {
            name = "country";
        }
        else if (name.Contains(m_FriendItemName))
        {
            name = m_FriendItemName;
        }
        // Any name not reduced to one of these cases, such as helpBtn, is ignored here after the
        // base class has handled it.
        switch (name)
        {
            case "btn_fight":
                HandleClickFight();
                break;
            case m_cardItemName:
                HandleSelectCard(gb.transform);
                break;
            case "Hero":
                CancelSelectCard(gb.transform);
                break;
            case "country":
                HandleClickBtnGroup(gb.transform);
                break;
            case m_FriendItemName:
                HandleSelectFriend(gb);
                break;
        }
    }

    private int lastRefreshTime = 0;

    /// <summary>
    /// Resets the visible state for a fresh open: button title, unlocked slots and the lineup. The
    /// heavier list building is deferred by three frames.
    /// </summary>
    void InitWindowDetail()
    {
        // Stores the friend refresh time so UpdatePerSecond can tell when it changes.
        lastRefreshTime = FriendSys.instance.RefreshTime();
        InitTopBar();
        SetActive(GetTrans("helpBtn"), false);
        SetGray(GetTrans("btn_fight"), false);
        GetTrans("btn_fight").GetComponent<BoxCollider>().enabled = true;
        // The confirm button's title depends on the mode. Unlisted states get the start-fight
        // text.
        if (m_state == 7 || m_state == 10 || m_state == 12 || m_state == 16)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(EnumText.ET_CardOk));
        }
        else if (m_state == 13)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(400102));
        }
        else if (m_state == 17)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(100927));
        }
        else if (m_state == 19 || m_state == 20)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(182021));
        }
        else if (m_state == 21)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(172029));
        }
        else
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(EnumText.ET_CardStartFight));
        }
        
        // Unlock thresholds are checked from highest to lowest. A player who has reached the
        // Fujiang2 level but not the Fujiang3 level gets m_openPos = 2.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3))
        {
            m_openPos = 3;
        }
        else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2))
        {
            m_openPos = 2;
        }
        else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
        {
            m_openPos = 1;
        }
        else
        {
            m_openPos = 0;
        }
        // Every slot starts empty and unclickable, and GetCurrentTrans fills them later. Locked
        // slots show the level that unlocks them: slot 0 uses Fujiang1System, slot 1 Fujiang2, and
        // the rest Fujiang3.
        for (int i = 0; i < GetTrans("selectHeroRoot").childCount; i++)
        {
            Transform trans = GetTrans(GetTrans("selectHeroRoot"), i + "Hero");
            SetClickable(trans, false);
            SetActive(GetTrans(trans, "selectRoot"), false);
            if (i >= m_openPos)
            {
                SetActive(GetTrans(trans, "lockRoot"), true);
                int level = 0;
                if (i == 0)
                {
                    level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System);
                }
                else if (i == 1)
                {
                    level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2);
                }
                else
                {
                    level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3);
                }
                SetLabel(GetTrans(trans, "lockRoot"), "Lv" + level);
            }
            else
            {
                SetActive(GetTrans(trans, "lockRoot"), false);
            }
        }


        // Rebuilds only after a close, while m_selectLs is null. States 10 and 16 fall back to the
        // state 1 team when their own is missing or empty, the same rule BeginGame uses.
        if (m_selectLs == null)
        {
            m_selectLs = new List<CSelectCard>();
            m_selectLBaks = new List<CSelectCard>();
            int state = m_state;
            if ((state == 10 || state == 16) && (!CCardSys.Instance.m_cardTeamList.ContainsKey(state) || CCardSys.Instance.m_cardTeamList[state].Count == 0))
            {
                state = 1;
            }

            if (CCardSys.Instance.m_cardTeamList.ContainsKey(state))
            {
                List<int> cardIds = CCardSys.Instance.m_cardTeamList[state];
                for (int i = 0; i < cardIds.Count; i++)
                {
                    CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardIds[i]);
                    // A saved card takes a slot only when assets are ready or that card is
                    // clickable. GetCurrentTrans(card, false) fills the first free unlocked slot
                    // and returns null when none is left, so saved cards beyond the unlocked slots
                    // are left out.
                    Transform trans = (DownLoadSys.Instance.CheckIsAssetsReady() || DownLoadSys.Instance.CheckCanClickCard(card.m_id)) ? GetCurrentTrans(card, false) : null;
                    //如果可以显示，说明是初始化的卡牌，防止之前排序改变而被隐藏的卡牌被重复添加
                    if (trans != null)
                    {
                        if (DownLoadSys.Instance.CheckIsAssetsReady() || DownLoadSys.Instance.CheckCanClickCard(card.m_id))
                        {
                            // The live list and the backup each get their own CSelectCard, so
                            // InitCardItem setting m_originTrans on a live entry leaves the backup
                            // object as it was.
                            m_selectLs.Add(new CSelectCard(trans, card));
                            m_selectLBaks.Add(new CSelectCard(trans, card));
                        }
                    }
                }
            }
        }
        // State 6 sends the rebuilt lineup to the server straight away, with an empty completion
        // callback.
        if (m_state == 6)
        {
            //一进来也要吧阵位保存下来 很重要
            SaveCardTeam(false, m_selectLs, null, delegate { });
        }
        // Runs three frames later through TimerSys. HandleSplit then picks the country filter,
        // which rebuilds the card list, and CaculateCombat fills the combat label, so neither
        // exists right after InitWindow returns.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
        {
            InitCardScrollView();
            try
            {
                InitFriendView(true);
            }
            catch (Exception)
            {
                InitFriendView(true);
            }
            // Must run after InitCardScrollView because it rebuilds the list with the forced
            // filter.
            HandleSplit();
            CaculateCombat();
        }, 3);
    }

    /// <summary>
    /// Applies the country filter for the mode. State 4 greys every button except country 3 and
    /// forces it. Other states un-grey all five buttons and force country 0.
    /// </summary>
    void HandleSplit()
    {
        if (m_state == 4)
        {
            for (int i = 0; i <= 4; i++)
            {
                if (i != 3)
                {
                    SetGray(GetTrans(i + "_country"), true);
                }
            }
            HandleClickBtnGroup(GetTrans("3_country"), true);
        }
        else
        {
            for (int i = 0; i <= 4; i++)
            {
                SetGray(GetTrans(i + "_country"), false);
            }
            HandleClickBtnGroup(GetTrans("0_country"), true);
        }
    }

    /// <summary>
    /// Rebuilds the card list for m_selectCountry in whichever scroll view matches the friend
    /// panel's visibility, and resets m_totalCardsNum so InitCardItem can count again.
    /// </summary>
    void InitCardScrollView()
    {
        m_totalCardsNum = 0;
        m_cardInfoList = CCardSys.Instance.GetEnableCardList(m_selectCountry);

        // With the friend panel shown, the card area goes back to x = 0; without it, the same
        // screenWidth/2 − 284 offset as in CreateWindow is used.
        if (CheckNeedShowFriendView())
        {
            SetActive(GetTrans("rightAnchor"), true);
            SetActive(m_cardState0ScrollViewRootTrans, true);
            SetActive(m_cardState1ScrollViewRootTrans, false);
            GetTrans("common").localPosition = new Vector3(0, 0f, 0);
            if (m_cardState0ScrollView == null)
            {
                m_cardState0ScrollView = m_cardState0ScrollViewRootTrans.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();

                m_cardState0ScrollView.Init(m_cardState0ScrollViewRootTrans, m_cardItem, null, null, null, m_cardItemScale, new Vector2(4, 3), LimitScrollViewDirection.SVD_Vertical, false);
                m_cardState0ScrollView.SetInitItemCall(InitCardItem);
            }

            // InitCardItem is the item callback registered on both scroll views.
            m_cardState0ScrollView.InitItemCount(m_cardInfoList.Count);
        }
        else
        {
            SetActive(GetTrans("rightAnchor"), false);
            SetActive(m_cardState0ScrollViewRootTrans, false);
            SetActive(m_cardState1ScrollViewRootTrans, true);
            GetTrans("common").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth()/2-284, 0, 0);
            if (m_cardState1ScrollView == null)
            {
                m_cardState1ScrollView = m_cardState1ScrollViewRootTrans.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();

                m_cardState1ScrollView.Init(m_cardState1ScrollViewRootTrans, m_cardItem, null, null, null, m_cardItemScale, new Vector2(4, 3), LimitScrollViewDirection.SVD_Vertical, false);
                m_cardState1ScrollView.SetInitItemCall(InitCardItem);
            }

            m_cardState1ScrollView.InitItemCount(m_cardInfoList.Count);
        }
        // Gives the new-player guide another chance to fire 0.2 time units after the list is
        // rebuilt.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            TriggerNewPlayerGuideUIWindow();
        }, 0.2f);
    }

    /// <summary>
    /// The friend panel is shown only in state 1, and only once the player's level reaches the
    /// FriendSystem unlock level.
    /// </summary>
    bool CheckNeedShowFriendView()
    {
        if (m_state == 1 && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// In state 4 only country 3 may be picked; any other button shows an error tip and changes
    /// nothing. force is passed through to the button group.
    /// </summary>
    void HandleClickBtnGroup(Transform trans, bool force = false)
    {
        if (m_state == 4 && int.Parse(trans.name.Split('_')[0]) != 3)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_PortectGril3ErrTips);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            return;
        }
        // When the group accepts the click, the filter is read from the name prefix and the list
        // is rebuilt. The text colours are reset either way.
        if (m_btnGroup.ClickButton(trans, force))
        {
            m_selectCountry = int.Parse(trans.name.Split('_')[0]);
            InitCardScrollView();
        }

        ResetBtnTextColor();
    }

    /// <summary>
    /// Redraws all five filter buttons. Child i of btnGroupRoot is relabelled from its own name
    /// prefix, and "i_country" shows its selected look only when m_selectCountry equals i.
    /// </summary>
    void ResetBtnTextColor()
    {
        for (int i = 0; i <= 4; i++)
        {
            Transform trans = GetTrans(i + "_country");
            Transform TransChild = GetTrans("btnGroupRoot").GetChild(i);
            int country = int.Parse(TransChild.name.Split('_')[0]);
            SetLabel(TransChild, TextData.GetText(3104 + country));
            // For example, m_selectCountry = 2 turns on "use" and "select" only under "2_country".
            if (m_selectCountry == i)
            {
                SetActive(GetTrans(trans, "use"), true);
                SetActive(GetTrans(trans, "label_unSelect"), false);
                SetActive(GetTrans(trans, "unSelect"), false);
                SetActive(GetTrans(trans, "select"), true);
            }
            else
            {
                SetActive(GetTrans(trans, "use"), false);
                SetActive(GetTrans(trans, "label_unSelect"), true);
                SetActive(GetTrans(trans, "select"), false);
                SetActive(GetTrans(trans, "unSelect"), true);
            }
        }
    }

    /// <summary>
    /// Fills one recycled card item. The item is renamed so that clicks can read the card id back
    /// from its prefix.
    /// </summary>
    void InitCardItem(Transform trans, int index)
    {
        // Guards against callbacks for indexes beyond the current filtered list.
        if (trans == null || m_cardInfoList.Count <= index)
            return;

        CCardSys.CCard card = m_cardInfoList[index];

        trans.name = card.m_id + "_cardSelectItem";

        InitCard(trans, card, 7);
        SetLabel(GetTrans(trans, "name"), card.m_name);

        // The lookup is by card object reference, not by id. A card already in the lineup gets the
        // select_blk mark, and this item is recorded as its m_originTrans so cancelling can clear
        // the mark.
        CSelectCard selectCard = m_selectLs.Find(returnCard => returnCard.m_card == card);
        if (selectCard == null)
        {
            SetActive(GetTrans(trans, "select_blk"), false);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            m_totalCardsNum++;
        }
        else
        {
            SetActive(GetTrans(trans, "select_blk"), true);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            selectCard.m_originTrans = trans;
            m_totalCardsNum++;
        }

        SetCardType(trans, card);
    }

    /// <summary>
    /// Sends the backup lineup as the team for m_state and, on success, posts the recalculate,
    /// close and combat-change events. The backup is cleared as soon as the request is sent, before
    /// any reply.
    /// </summary>
    void RecoverCard()
    {
        SaveCardTeam(false, m_selectLBaks, null, delegate()
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ReCaculateAttack);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_CloseCardSelectWindow);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        });
        m_selectLBaks.Clear();
    }

    /// <summary>
    /// In state 21, lineup edits are blocked with a tip while a fight is in progress.
    /// </summary>
    bool ISCountryBorderFightState()
    {
        if (m_state == 21 && SceneManager.Instance.IsInFighttStatus())
        {
            WindowRoot.ShowTips(TextData.GetText(1100086));
            return true;
        }
        return false;

    }
    /// <summary>
    /// Tapping a list item toggles that card: if it is already in the lineup it is cancelled
    /// through its slot, otherwise it is added to the first free slot.
    /// </summary>
    void HandleSelectCard(Transform trans)
    {
        if (ISCountryBorderFightState() || trans == null)
            return;
        // The id comes from the "<id>_cardSelectItem" name set in InitCardItem.
        int cardId = int.Parse(trans.name.Split('_')[0]);

        // Cards whose assets are not ready open the download prompt instead of being selected.
        if (!DownLoadSys.Instance.CheckIsAssetsReady() && !DownLoadSys.Instance.CheckCanClickCard(cardId))
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardId);

        CSelectCard findCard = m_selectLs.Find(findValue => findValue.m_card.m_id == cardId);
        if (findCard == null)
        {
            // needCB = true only finds a free slot without filling it. A null result means every
            // unlocked slot is taken, so the "full" tip is shown.
            Transform transx = GetCurrentTrans(card, true);
            if (transx == null)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_CardFull);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            }
            else
            {
                // The slot is filled by GetCurrentTrans(card, false) only inside the success
                // callback, so a failed save leaves the UI and m_selectLs unchanged.
                CSelectCard seletCard = new CSelectCard(trans, transx, card);

                SaveCardTeam(true, m_selectLs, seletCard, delegate()
                {
                    // x is the combat before adding: total attack minus the saved team's combat
                    // plus the lineup cards plus the brother bonus. For example, total 1000, team
                    // 300, cards 100 and 150, bonus 20 gives x = 970.
                    int combat = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                    for (int i = 0; i < m_selectLs.Count; i++)
                    {
                        if (m_selectLs[i] != null && m_selectLs[i].m_card != null)
                        {
                            combat += m_selectLs[i].m_card.m_combatValue;
                        }
                    }
                    combat += CombatValue.GetCurrentCardBrotherCombat();
                    Vector2 finalVector = new Vector2(combat, 0);
                    GetCurrentTrans(card, false);
                    m_selectLs.Add(seletCard);
                    SetActive(GetTrans(trans, "select_blk"), true);

                    // y is the same sum after the new card is added. With the other values
                    // unchanged, adding an 80 card to the example makes y = 1050.
                    combat = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                    for (int i = 0; i < m_selectLs.Count; i++)
                    {
                        if (m_selectLs[i] != null && m_selectLs[i].m_card != null)
                        {
                            combat += m_selectLs[i].m_card.m_combatValue;
                        }
                    }
                    //每次出战的时候加连携战力
                    combat += CombatValue.GetCurrentCardBrotherCombat();
                    finalVector.y = combat;
                    // States 7 and 12 send only the combat type. Every other state sends
                    // TempCombat with the before/after vector, and states 1 and 5 also record an
                    // analytics tag.
                    if (m_state == 7)
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.DefCombat);
                    }
                    else if (m_state == 12)
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.SnatchCombat);
                    }
                    else if (m_state == 1)
                    {
                        DataEyeSys.Instance.OnPlayerTag(DataEyeTag.FuJiangA);
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.TempCombat, finalVector);
                    }
                    else if (m_state == 5)
                    {
                        DataEyeSys.Instance.OnPlayerTag(DataEyeTag.FuJiangB);
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.TempCombat, finalVector);
                    }
                    else
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.TempCombat, finalVector);
                    }
                    CaculateCombat();
                    // Tells the guide system that this card id was equipped.
                    if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EquipCard))
                    {
                        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCard, cardId.ToString(), "1");
                    }

                    // Plays the first sound listed in the card's state entry, if the entry exists
                    // and lists any.
                    PlayRandomSound(card);
                });
            }
        }
        else
        {
            CancelSelectCard(findCard.m_currentTrans);
        }
    }

    void PlayRandomSound(CCardSys.CCard card)
    {
        CardState resCardState = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(card.m_id);
        if (resCardState != null && resCardState.cardaudio.Count > 0)
        {
            GameObject obj = ResourceMgr.InitAsset(RessType.RT_UICardSound, resCardState.cardaudio[0], RessStorgeType.RST_Never) as GameObject;
            if (obj != null)
            {
                AudioSource audioSource = obj.GetComponent<AudioSource>();
                if (audioSource != null)
                {
                    CCardSys.Instance.PlayCardSound(audioSource);
                }
            }
        }
    }

    /// <summary>
    /// Scans "0Hero", "1Hero" and so on in order for the first slot that is unlocked and whose
    /// selectRoot is hidden. The visible state of the UI is what decides whether a slot is free.
    /// </summary>
    Transform GetCurrentTrans(CCardSys.CCard card, bool needCB)
    {
        Transform refTrans = null;
        for (int i = 0; i < GetTrans("selectHeroRoot").childCount; i++)
        {
            Transform trans = GetTrans(GetTrans("selectHeroRoot"), i + "Hero");
            // Lock state is read from lockRoot, which InitWindowDetail sets from m_openPos.
            if (!NGUITools.GetActive(GetTrans(trans, "lockRoot").gameObject))
            {
                if (!NGUITools.GetActive(GetTrans(trans, "selectRoot").gameObject))
                {
                    refTrans = trans;
                    // In probe mode the free slot is only returned. Otherwise it is shown, filled
                    // with the card and made clickable, so the next scan treats it as taken.
                    if (needCB)
                        break;
                    SetActive(refTrans, true);
                    SetActive(GetTrans(refTrans, "selectRoot"), true);
                    InitCard(refTrans, card, 10000);
                    SetLabel(GetTrans(refTrans, "name"), card.m_name);
                    SetClickable(trans, true);
                    break;
                }
            }
        }
        return refTrans;
    }

    /// <summary>
    /// Removes the lineup entry shown in the given slot. Taps on empty slots, or on slots no entry
    /// points to, do nothing.
    /// </summary>
    void CancelSelectCard(Transform trans)
    {
        if (ISCountryBorderFightState() || trans == null || m_selectLs == null)
            return;
        // The match is by slot transform, which GetCurrentTrans assigned when the card was placed.
        HandleCardSelectWindow.CSelectCard selectCard = m_selectLs.Find(findValue => findValue.m_currentTrans == trans);
        

        if (selectCard != null)
        {
            SaveCardTeam(false, m_selectLs, selectCard, delegate()
                {
                    SetClickable(trans, false);
                    SetActive(GetTrans(trans, "selectRoot"), false);
                    // The list item loses its mark only when the current filter is 0 or the card's
                    // own country.
                    if (m_selectCountry == 0 || m_selectCountry == selectCard.m_card.m_country)
                    {
                        SetClickable(selectCard.m_originTrans, true);
                        SetActive(GetTrans(selectCard.m_originTrans, "select_blk"), false);
                    }
                    
                    int combat = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                    for (int i = 0; i < m_selectLs.Count; i++)
                    {
                        combat += (m_selectLs[i].m_card).m_combatValue;
                    }
                    combat += CombatValue.GetCurrentCardBrotherCombat();
                    Vector2 finalVector = new Vector2(combat, 0);
                    // The combat sum before this line is the x value and the one after it is y,
                    // the same scheme as when adding.
                    m_selectLs.Remove(selectCard);
                    
                    combat = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                    for (int i = 0; i < m_selectLs.Count; i++)
                    {
                        combat += (m_selectLs[i].m_card).m_combatValue;
                    }
                    //每次出战的时候加连携战力
                    combat += CombatValue.GetCurrentCardBrotherCombat();
                    finalVector.y = combat;
                    if (m_state == 7)
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.DefCombat);
                    }
                    else if (m_state == 12)
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.SnatchCombat);
                    }
                    else
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.TempCombat, finalVector);
                    }
                    CaculateCombat();
                });
        }
    }

    /// <summary>
    /// The shown combat depends on the mode: state 12 uses the snatch total, state 7 the defence
    /// total, and every other state uses total attack minus the saved team's combat plus the
    /// brother bonus plus the live lineup's cards.
    /// </summary>
    void CaculateCombat()
    {
        int combat = CombatValue.GetCurrentTotalAttackCombat();
        if (m_state == 12)
        {
            combat = CombatValue.GetCurrentTotalSnatchCombat();
        }
        else if (m_state == 7)
        {
            combat = CombatValue.GetCurrentTotalDefCombat();
        }
        else
        {
            combat -= CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
            combat += CombatValue.GetCurrentCardBrotherCombat();
            // This loop reads m_selectLs, which InitWindowDetail has set by the time the deferred
            // call runs.
            for (int i = 0; i < m_selectLs.Count; i++)
            {
                combat += m_selectLs[i].m_card.m_combatValue;
            }
        }
        SetLabel(GetTrans("bg_zdl"), TextData.GetText(EnumText.ET_CardCombatValue, combat.ToString()));
    }

    /// <summary>
    /// Confirm button handler: checks the fight status, handles the modes that only save, warns
    /// about empty slots, then calls BeginGame.
    /// </summary>
    void HandleClickFight()
    {
        // While a fight is in progress, only state 21 may continue.
        if (SceneManager.Instance.IsInFighttStatus() && m_state != 21)
        {
            WindowRoot.ShowTips(TextData.GetText(58));
            return;
        }
        // Confirming keeps the current lineup, so the backup is dropped and a later close will not
        // roll it back. States 21 and 10 drop it here; the others drop it in BeginGame once the
        // fight starts, so a warning that keeps the window open leaves the backup for back.
        if (m_state == 21 || m_state == 10)
        {
            m_selectLBaks.Clear();
        }

        // State 21 just closes. State 10 runs the C# confirm hook and keeps the window open,
        // skipping the Lua hook and the stamina checks.
        if (m_state == 21)
        {
            InitWindow(false);
            return;
        }

        // The confirm hook is expected to close or advance the window; this path does not close
        // it.
        if (m_state == 10)
        {
            if (m_okBtnFunc != null)
            {
                m_okBtnFunc();
            }
            return;
        }

        // Warns when unlocked slots outnumber the chosen cards and more cards are available,
        // unless a guide is running. For example, 3 open slots, 2 chosen and 10 cards shows the
        // warning, while 3 chosen or a list of 2 does not.
        if (m_openPos > m_selectLs.Count && m_selectLs.Count < m_totalCardsNum && !NewPlayerGuideSys.Instance.IsExecutingGuide())
        {
            if (m_state == 7 || m_state == 19 || m_state == 20)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(3183);
            }
            else
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CardHasEmptyPos);
            }
            HandleErrorWindow.m_yesTextID = 1024;
            HandleErrorWindow.m_noTextID = 1023;
            // The "no" answer goes ahead with BeginGame anyway; the "yes" answer only closes the
            // warning, leaving the window open for more picks.
            HandleErrorWindow.m_noCallBack = delegate(object p1, object p2) { BeginGame(); };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
            return;
        }
        BeginGame();
    }

    /// <summary>
    /// Final confirm step: stamina check, committing the fight team and friend helper, callbacks,
    /// and a temporary lock of the fight button.
    /// </summary>
    void BeginGame()
    {
        // State 1 compares stamina with the level given by m_MapID. States 2, 3, 4, 8 and 9 use
        // the current money activity's cost. On a shortfall, an error window opens whose OK button
        // leads to HandleAddWood.
        int physical = PhysicalPower.CreateInstance().getPhysical();
        if (m_state == 1)
        {
            if (physical < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(m_MapID).m_consume)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(61024);
                HandleErrorWindow.m_okCallBack = HandleAddWood;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
                return;
            }
        }
        else if ((m_state == 2 || m_state == 3 || m_state == 4 || m_state == 8 || m_state == 9) && physical < GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_consume)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(61024);
            HandleErrorWindow.m_okCallBack = HandleAddWood;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
            return;
        }

        // From here the lineup counts as accepted, so the backup used by back is dropped.
        m_selectLBaks.Clear();
        // States 10 and 16 use the team saved for state 1 when they have none of their own; other
        // states assume a team is saved for m_state.
        int teamState = m_state;
        if ((teamState == 10 || teamState == 16) && (!CCardSys.Instance.m_cardTeamList.ContainsKey(teamState) || CCardSys.Instance.m_cardTeamList[teamState].Count == 0))
        {
            teamState = 1;
        }
        // Indexes the dictionary directly, so a team must already be saved under teamState.
        CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[teamState]);
        // Index 0 uses the mystery helper when IsUsed, given the player's level, is false.
        // Otherwise the friend's rid is passed to UseFriends. If that fails, or no friend was
        // picked, the helper choice is reset.
        if (m_friendClickIndex != -1)
        {
            if (!FriendSys.getInstance().IsUsed(CPlayer.GetSelf().m_level) && m_friendClickIndex == 0)
            {
                FriendSys.getInstance().UseMystery();
            }
            else if (!FriendSys.getInstance().UseFriends(m_FriendList[m_friendClickIndex].rid))
            {
                FriendSys.getInstance().ResetFriendHelp();
            }
        }
        else
        {
            FriendSys.getInstance().ResetFriendHelp();
        }
        // The C# hook runs first, then the Lua path. The Lua path is not cleared here, so it fires
        // again on every confirm until the window closes.
        if (m_okBtnFunc != null)
        {
            m_okBtnFunc();
        }

        if(!string.IsNullOrEmpty(m_okBtnFuncLuaPath))
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(m_okBtnFuncLuaPath);
        }

        // States 19 and 20 close the window right after confirming.
        if (m_state == 19 || m_state == 20)
        {
            InitWindow(false);
        }
        // Greys out the fight button and disables its collider so a double tap cannot start twice.
        // A timer with left time 3 restores it.
        Transform btn_fightTrans = GetTrans("btn_fight");
        if (btn_fightTrans != null)
        {
            SetGray(btn_fightTrans, true);
            btn_fightTrans.GetComponent<BoxCollider>().enabled = false;
        }
        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.cardSelect_ui_window);
        // The timer id is kept so closing the window can cancel the restore. The callback resets
        // the id to -1 when it fires.
        m_unlockTimer = TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                m_unlockTimer = -1;
                if (btn_fightTrans != null)
                {
                    SetGray(btn_fightTrans, false);
                    btn_fightTrans.GetComponent<BoxCollider>().enabled = true;
                }
            }, 3);
        
    }

    /// <summary>
    /// Builds the team that would result from adding or removing selectCard from curSelectList, and
    /// sends it as team m_state. curSelectList itself is not modified, so callers change their own
    /// list in saveCardCB.
    /// </summary>
    void SaveCardTeam(bool add, List<CSelectCard> curSelectList, CSelectCard selectCard, CallBack saveCardCB)
    {
        // Works on a copy so a failed request leaves the caller's list as it was.
        List<CSelectCard> sortList = new List<CSelectCard>();
        for (int i = 0; i < curSelectList.Count; i++)
        {
            sortList.Add(curSelectList[i]);
        }
        // A null selectCard sends curSelectList unchanged. RecoverCard and the state 6 open both
        // use this.
        if (selectCard != null)
        {
            if (add)
            {
                sortList.Add(selectCard);
            }
            else
            {
                sortList.Remove(selectCard);
            }
        }
        // Sorts by slot name so ids are sent in slot order ("0Hero" before "1Hero" before
        // "2Hero"). Entries with no slot are moved to the end.
        sortList.Sort(delegate(CSelectCard x, CSelectCard y)
        {
            if (x == null || x.m_currentTrans == null)
            {
                if (y == null || y.m_currentTrans == null)
                {
                    return 0;
                }
                return 1;
            }
            if (y == null || y.m_currentTrans == null)
            {
                return -1;
            }
            return x.m_currentTrans.name.CompareTo(y.m_currentTrans.name);
        });

        // The request carries the team id (m_state) and the card ids in slot order.
        CSPackageBody body = new CSPackageBody();
        body.CardChangeTeamMember = new CSCardChangeTeamMember();
        body.CardChangeTeamMember.tid = m_state;
        for (int i = 0; i < sortList.Count; i++)
        {
            body.CardChangeTeamMember.cids.Add(sortList[i].m_card.m_id);
        }
        // saveCardCB runs only on success. On failure CCardSys.HandleNetErr runs instead, and the
        // caller's UI and list stay as they were.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER, body, delegate(SCPackage msg)
        {
            // The cached team is replaced by the same id list that was sent, stored under m_state
            // even when the lineup was loaded from the state 1 fallback.
            CCardSys.Instance.m_cardTeamList[m_state] = body.CardChangeTeamMember.cids;
            if (saveCardCB != null)
            {
                saveCardCB();
            }
        }, delegate()
        {
            CCardSys.Instance.HandleNetErr();
        }, true, false, true);
    }

    /// <summary>
    /// Opens the stamina purchase popup: the can't-buy variant when getbyTime has reached
    /// getMaxByTime, otherwise the can-buy variant.
    /// </summary>
    void HandleAddWood(object param1 = null, object param2 = null)
    {
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
    }

    /// <summary>
    /// Toggles the friend helper. The index comes from the "&lt;index&gt;_FriendSelectItem" item
    /// name.
    /// </summary>
    void HandleSelectFriend(GameObject gb)
    {
        int index = int.Parse(gb.name.Split('_')[0]);

        // Friends listed in m_pastList have already been used and cannot be picked.
        foreach (KeyValuePair<int, Transform> ki in m_pastList)
        {
            if (m_FriendList[index].rid == ki.Key)
            {
                return;
            }
        }

        // Tapping the selected friend again clears the choice, and tapping another friend moves
        // it.
        if (m_friendClickIndex == index)
        {
            m_friendClickIndex = -1;
        }
        else
        {
            m_friendClickIndex = index;
        }

        InitFriendView();
    }

    /// <summary>
    /// Rebuilds the friend panel. When the panel is not needed, or the chosen friend can no longer
    /// be used, it only clears the selection and returns, leaving the existing items as they are.
    /// </summary>
    void InitFriendView(bool getView = false)
    {
        if (!CheckNeedShowFriendView() || 
            (m_friendClickIndex != -1 && !FriendSys.getInstance().CanUseFriend(m_FriendList[m_friendClickIndex].rid, m_friendClickIndex == 0)))
        {
            m_friendClickIndex = -1;
           
            return;
        }

        // Created lazily with one item per row, and SetFriendItemShow as its item callback.
        if (m_FriendListView == null)
        {
            m_FriendListView = m_friendScrollViewRootTrans.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();

            m_FriendListView.Init(m_friendScrollViewRootTrans, m_FriendSelectItem, null, null, null, m_FriendItemScale, new Vector2(1, 3), LimitScrollViewDirection.SVD_Vertical, false);
            m_FriendListView.SetInitItemCall(SetFriendItemShow);
        }

        SetActive(m_friendScrollViewRootTrans, true);

        // Cleared before the items are redrawn so SetFriendItemShow registers each used friend's
        // countdown label exactly once.
        m_pastList.Clear();

        m_FriendList = FriendSys.getInstance().GetUseFriendList();
        // getView is passed through to the scroll view; the first build from InitWindowDetail
        // passes true.
        m_FriendListView.InitItemCount(m_FriendList.Count, getView);

        // The subtitle shows remaining assists and the maximum. For example, a maximum of 5 with 2
        // used gives the arguments "3" and "5".
        SetLabel(GetTrans("rightAnchor").Find("label_title"), TextData.GetText(4117));
        SetLabel(GetTrans(GetTrans("rightAnchor"), "label_title").Find("label_title1"),TextData.GetText(4120, 
            (FriendSys.getInstance().GetMaxAssisFriend() - FriendSys.getInstance().GetUseFriendCount()).ToString(), FriendSys.getInstance().GetMaxAssisFriend().ToString()));
    }

    void SetFriendItemShow(Transform trans, int index)
    {
        // Renamed so clicks can read the list index back from the prefix.
        trans.name = index + "_"+m_FriendItemName;
        NGUITools.SetActive(trans.gameObject, true);

        // Each item shows one of three variants: item_past for a friend already used (with a
        // countdown), item_free when unused and CanUse, and item_pay when unused and not CanUse.
        if (FriendSys.instance.IsUsed(m_FriendList[index].rid))
        {
            SetActive(trans.Find("item_past"), true);
            SetActive(trans.Find("item_free"), false);
            SetActive(trans.Find("item_pay"), false);
            tempFriendTrans = trans.Find("item_past");
            // Only the first item drawn for a rid registers its label for the per-second
            // countdown.
            if (!m_pastList.ContainsKey(m_FriendList[index].rid))
            {
                Transform labelT = tempFriendTrans.Find("label").Find("label_time");
                string str = ToString(FriendSys.getInstance().GetLastTimes(m_FriendList[index].rid));
                SetLabel(labelT, TextData.GetText(EnumText.ET_LASTTIME, str));
                m_pastList.Add(m_FriendList[index].rid, labelT);
            }

        }
        else if (!FriendSys.instance.IsUsed(m_FriendList[index].rid) && FriendSys.instance.CanUse())
        {
            // Only the chosen variant stays active, so the later Find calls on tempFriendTrans
            // target the visible child.
            SetActive(trans.Find("item_past"), false);
            SetActive(trans.Find("item_free"), true);
            SetActive(trans.Find("item_pay"), false);
            tempFriendTrans = trans.Find("item_free");
        }
        else if (!FriendSys.instance.IsUsed(m_FriendList[index].rid) && !FriendSys.instance.CanUse())
        {
            // Same layout as the free variant, but shown when CanUse is false.
            SetActive(trans.Find("item_past"), false);
            SetActive(trans.Find("item_free"), false);
            SetActive(trans.Find("item_pay"), true);
            tempFriendTrans = trans.Find("item_pay");
        }

        // The selected look follows m_friendClickIndex, so the whole list is redrawn after each
        // selection.
        if (m_friendClickIndex == index)
        {
            SetActive(tempFriendTrans.Find("bg_unselect"), false);
            SetActive(tempFriendTrans.Find("bg_select"), true);
        }
        else
        {
            SetActive(tempFriendTrans.Find("bg_unselect"), true);
            SetActive(tempFriendTrans.Find("bg_select"), false);
        }

        SetActive(GetTrans(tempFriendTrans, "label_name"), true);
        // The bracketed hex codes are NGUI colour tags for the name and level parts.
        SetLabel(GetTrans(tempFriendTrans, "label_name"), "[d1ddec]" + m_FriendList[index].name + "  [48b4f2]LV." + m_FriendList[index].level);
        GetTrans(tempFriendTrans, "label_name").GetComponent<UILabel>().text = "[d1ddec]" + m_FriendList[index].name + "  [48b4f2]LV." + m_FriendList[index].level;
        SetActive(GetTrans(tempFriendTrans, "label_fight"), true);
        SetLabel(GetTrans(tempFriendTrans, "label_fight"), TextData.GetText(EnumText.ET_FightPower) + m_FriendList[index].fight);
        GetTrans(tempFriendTrans, "label_fight").GetComponent<UILabel>().text = TextData.GetText(EnumText.ET_FightPower) + m_FriendList[index].fight;
        SetLabel(GetTrans(tempFriendTrans, "label_money"), "[0eef48]"+ConstantsData.GetValue(120001));

		Transform frameTagTrans = GetTrans(tempFriendTrans, "headframe");
		Transform iconTrans = GetTrans(tempFriendTrans, "headico");
        // Items without a head icon stop here, leaving the frame and icon untouched.
        if (null == iconTrans) return;

        NGUITools.SetActive(iconTrans.gameObject, true);

        // Avatar 0 gets the default head sprite at normal scale with the _2 offsets. Any other
        // value gets its avatar sprite at 1.5 scale with the _1 offsets.
        if (m_FriendList[index].avatar == 0)
        {
            frameTagTrans.localPosition = m_frameIconPos_2;
            SetSprite(iconTrans, "ico_head_gaoshou");
            iconTrans.localPosition = m_headIconPos_2;
            iconTrans.localScale = Vector3.one;
        }
        else
        {
            frameTagTrans.localPosition = m_frameIconPos_1;
            SetSprite(iconTrans, GetHeadByAvatar(m_FriendList[index].avatar,false));
            iconTrans.localPosition = m_headIconPos_1;
            iconTrans.localScale = new Vector3(1.5f, 1.5f, 1.0f);
        }
    }

    /// <summary>
    /// 特殊处理用于引导进入卡牌界面时对卡牌点击
    /// </summary>
    public Transform GetCardTransByIndex(int index)
    {
        // Used by the guide to reach a card item by its position in the filtered list. It looks in
        // whichever card scroll view is active, by the name InitCardItem gives, and returns null
        // when the index is past the list.
        List<CCardSys.CCard> cardList = CCardSys.Instance.GetEnableCardList(m_selectCountry);
        if (index < cardList.Count)
        {
            string pathName = cardList[index].m_id + "_cardSelectItem";
            Transform cardScrollRootTrans = GetTrans("state0ScrollView");
            // Which root to search depends on whether the friend panel layout is active.
            if (NGUITools.GetActive(cardScrollRootTrans.gameObject))
            {
                return GetTrans(cardScrollRootTrans, pathName);
            }
            else
            {
                cardScrollRootTrans = GetTrans("state1ScrollView");
                return GetTrans(cardScrollRootTrans, pathName);
            }
        }
        return null;
    }



    protected override void UpdatePerSecond()
    {
        // Rebuilds the friend panel once when the refresh time changes to 0. For example, a change
        // from 1 to 0 rebuilds, while staying at 0 does not.
        if (FriendSys.instance.RefreshTime() == 0 && lastRefreshTime != FriendSys.instance.RefreshTime())
        {
            InitFriendView();
        }
        lastRefreshTime = FriendSys.instance.RefreshTime();
        // Updates the countdown of every used friend registered by SetFriendItemShow.
        foreach (KeyValuePair<int, Transform> ki in m_pastList)
        {
            string str = ToString(FriendSys.getInstance().GetLastTimes(ki.Key));
             SetLabel(ki.Value, TextData.GetText(EnumText.ET_LASTTIME, str));
        }
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS with each part zero-padded to two digits. For example, 3725
    /// gives "01:02:05", and hours of 100 or more print in full, so 360000 gives "100:00:00".
    /// </summary>
    private string ToString(int num)
    {
        string str = "";
        // Hours come from integer division; the remainder is carried on for minutes and seconds.
        if (num / 3600 >= 10)
        {
            str += num / 3600;
        }
        else
        {
            str += "0" + num / 3600;
        }
        str += ":";
        // For 3725, this leaves 125: 125 / 60 gives "02" minutes and 125 % 60 gives "05" seconds.
        num %= 3600;
        if (num / 60 >= 10)
        {
            str += num / 60;
        }
        else
        {
            str += "0" + num / 60;
        }
        str += ":";
        num %= 60;
        if (num >= 10)
        {
            str += num;
        }
        else
        {
            str += "0" + num;
        }
        return str;
    }


    /// <summary>
    /// 碰撞只是嵌套scrollView的时候才有效果，滑打外面的scrollview.
    /// </summary>
    /// <param name="canDrag"></param>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        // Passes the drag setting to every scroll view that has been created; ones not yet built
        // are skipped.
        base.SetScrollViewCanDrag(canDrag);
        if (m_cardState0ScrollView != null)
        {
            m_cardState0ScrollView.SetCanDrag(canDrag);
        }
        if (m_cardState1ScrollView != null)
        {
            m_cardState1ScrollView.SetCanDrag(canDrag);
        }
        if (m_FriendListView != null)
        {
            m_FriendListView.SetCanDrag(canDrag);
        }
        
    }
}
