/*
 * Drives a ranking screen. A horizontal strip of category buttons picks a ranking kind. RankSys
 * fetches that kind's list page by page, and a recycling vertical list shows it. Picking a row
 * requests that player's details and shows a 3D model, wing, equipment effects and up to three
 * cards. The static m_rstate holds the current kind, and getRankEnum turns it into m_curType,
 * which every RankSys lookup reads. Rows and buttons carry their index or kind as the first part
 * of their object name, HandleWidgetClick parses it back, and the selected row's watchData feeds
 * the friend, chat, flower, watch and block buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleRankWindow : TopBarRoot
{
    /// <summary>
    /// Tracks which category button was clicked last, so a second click on the same button is
    /// ignored. It is built in InitCatBtnGroup, which must run before either HandleBtnGruopClick
    /// overload.
    /// </summary>
    TortaDorButtonGroup m_btnGroup;
    TortaDorScollView m_btnGroupScrollview;
    GameObject m_btnGroupScrollItem;
    /// <summary>
    /// Name of the category button prefab. Each button is renamed to "&lt;kind&gt;_" plus this
    /// name, and HandleWidgetClick and HandleBtnGruopClick parse the kind back out of that name.
    /// </summary>
    const string m_btnGroupScrollItemName = "rankBtnGroupItem";
    TortaDorLimitScrollView m_rankScrollView;
    GameObject m_rankScrollItem;
    /// <summary>
    /// Rank rows are renamed "&lt;rowIndex&gt;_&lt;rid&gt;_" plus this name. HandleWidgetClick
    /// matches on the substring and reads the row index from the first field.
    /// </summary>
    const string m_rankScrollItemName = "rankItem1";
    Transform m_rankItemRootTrans;
    TortaDorScollView m_catBtnGroupScrollView;
    GameObject m_catBtnGroupSCrollItem;
    const string m_catBtnGroupScrollItemName = "";
    GameObject m_catBtnPrefab;

    /// <summary>
    /// Cell size of a category button in the strip.
    /// </summary>
    Vector2 m_btnGroupScrollScale = new Vector2(185, 90);
    /// <summary>
    /// Cell size of one rank row in the vertical list.
    /// </summary>
    Vector2 m_rankScrollScale = new Vector2(508, 86);
    Vector2 m_catBtnGroupScrollScale = new Vector2(184f, 52f);

    List<Transform> m_catBtnTransList = new List<Transform>();
    /// <summary>
    /// Number of category buttons created. The label loop in InitCatBtnGroup reads this many
    /// entries from m_catBtnTransList.
    /// </summary>
    int m_btnGroupCount = 8;

    ///////////////////计算值//////////////
    tortador.RankEnum m_curType = RankEnum.TYPE_FIGHT;
    /// <summary>
    /// Position of the focused category, as passed to SwitchCategory. The left and right arrows
    /// move it by one.
    /// </summary>
    int m_currentSelectIndex = 0;
    float m_btnGroupScrollViewHeight = 416f;

    Transform m_characterRootTrans = null;
    CWatchPeopleData watchData;
    PVPSys.EnemyInfo selectedPlayerData = null;
    /// <summary>
    /// List index of the highlighted row. InitRankItem and InitCountryItem compare each recycled
    /// row with it to redraw the highlight. Clicking a row with this index is ignored.
    /// </summary>
    int selectedRankNumber = 0;
    Transform _selectedRankTrans = null;
    /// <summary>
    /// Setting this turns off the highlight of the previously stored row before storing the new
    /// one, so at most one row keeps its selected background.
    /// </summary>
    Transform selectedRankTrans
    {
        get
        {
            return _selectedRankTrans;
        }
        set
        {
            if (_selectedRankTrans != null)
                TurnOffSelectRankItemBg(_selectedRankTrans);
            _selectedRankTrans = value;
        }
    }
    
    /// <summary>
    /// Zero means the hero camera's start position has not been recorded yet. ShowAvatar records it
    /// on first use and restores it afterwards.
    /// </summary>
    Vector3 heroCamFirstPos = Vector3.zero;
    

    int showItemIndex = 0;
    /// <summary>
    /// Static, so the chosen ranking kind is shared by all instances and outlives closing the
    /// window. SetState writes it and category clicks replace it.
    /// </summary>
    public static int m_rstate = 0;

    UIDraggableCamera m_draggableCamera;
    Vector3 m_dragCameraStartPos;

    int escort;
    bool adapted;
    GameObject lianHuaTaiGO;


    /// <summary>
    /// Keeps the category strip's layout and spacing current every frame once the strip exists.
    /// </summary>
    void Update()
    {
        base.Update();

        if (m_catBtnGroupScrollView != null)
        {
            m_catBtnGroupScrollView.UpdateTransform();
            m_catBtnGroupScrollView.UpdateSpacing();
        }
    }

    /// <summary>
    /// Sets up the camera before the base window init. When opening, a state of 0 is treated as 2,
    /// and SetState maps it to a ranking kind before the delayed build runs.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true);
        base.InitWindow(open, state);
        if (open)
        {
            // If the state matches none of SetState's cases, m_rstate keeps its previous static
            // value.
            if (state == 0) state = 2;
            SetState(state);
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Tears down the three scroll views and every model under PlayerControl, then releases the
    /// prefab instances loaded in CreateWindow and drops the references to them.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_rankScrollView != null)
        {
            m_rankScrollView.ClearAndDestoryFromMemory();
        }

        if (m_catBtnGroupScrollView != null)
        {
            m_catBtnGroupScrollView.ClearAndDestoryFromMemory();
        }

        if (m_btnGroupScrollview != null)
        {
            m_btnGroupScrollview.ClearAndDestoryFromMemory();
        }

        // Destroys each child of PlayerControl, which holds the player model built by ShowAvatar.
        Transform t = GetTrans("PlayerControl");
        if (t != null)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                if (child != null)
                    Object.Destroy(child.gameObject);
            }
        }

        // The field is cleared before the resource is released so the window holds no reference to
        // it afterwards.
        m_btnGroupScrollItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_btnGroupScrollItemName);

        m_rankScrollItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_rankScrollItemName);

        m_catBtnPrefab = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_btnGroupScrollItemName);
    }

    /// <summary>
    /// Maps the window's open state number to a RankType. Numbers not listed leave m_rstate
    /// unchanged; for example, 3 selects RT_ARENA and 15 selects RT_CBOOK.
    /// </summary>
    private void SetState(int state)
    {
        switch (state)
        {
            case 2:
                m_rstate = (int)RankType.RT_FIGHT;
                break;
            case 3:
                m_rstate = (int)RankType.RT_ARENA;
                break;
            case 1:
                m_rstate = (int)RankType.RT_LEVEL;
                break;
            case 4:
                m_rstate = (int)RankType.RT_CHARM;
                break;
            case 13:
                m_rstate = (int)RankType.RT_CFIGHT;
                break;
            case 15:
                m_rstate = (int)RankType.RT_CBOOK;
                break;
            case 14:
                m_rstate = (int)RankType.RT_CFEAT;
                break;
            case 16:
                m_rstate = (int)RankType.RT_CKILL;
                break;
        }
    }

    /// <summary>
    /// Loads the button and row prefabs with the RST_Never storage type and fills the fixed header
    /// labels. It also reads the entry with id 80117 from ResConstantList into escort.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The button prefab loaded here is also loaded into m_catBtnPrefab below, which is the
        // prefab the category strip uses.
        m_btnGroupScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never) as GameObject;
        m_rankScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankScrollItemName, RessStorgeType.RST_Never) as GameObject;

        SetLabel(GetTrans("tittle_text"), TextData.GetText(EnumText.ET_RankWindowTitle));
        SetLabel(GetTrans("ranklabelNum"), TextData.GetText(EnumText.ET_RankWindowRankNum));
        SetLabel(GetTrans("ranklabelName"), TextData.GetText(EnumText.ET_RankWindowRankName));
        SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(EnumText.ET_RankWindowRankCombat));

        m_catBtnPrefab = ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never) as GameObject;

        Constant escortConstant = (Constant )GameRoot.GetGameSystem<ResourceSys>().GetEntry<global::zenrelin.ResConstantList>(80117);
        escort = (int)escortConstant.value;
    }

    /// <summary>
    /// The screen-ratio adjustments run only once per window object. RankItemAnchorAdapt adds to a
    /// local position, so running it again would shift the list further on every open.
    /// </summary>
    void InitWindowDetail()
    {
        if (!adapted)
        {
            CharacterRootAdapt();
            RankItemAnchorAdapt();
            adapted = true;
        }
        StartCoroutine(DelayShowWindow());
    }

    /// <summary>
    /// Scales the list area between a 4:3 and a 16:9 screen. t = (aspect - 4/3) / (16/9 - 4/3) is 0
    /// at 4:3 and 1 at 16:9, and ratios outside that range extrapolate linearly.
    /// </summary>
    private void RankItemAnchorAdapt()
    {
        m_rankItemRootTrans = GetTrans("rankItemRoot");
        float aspect = 16f / 9f, aspect2 = 4f / 3f;
        // Right offset goes from 0.02 at 4:3 to 0.08 at 16:9, e.g. 0.05 at t = 0.5.
        float relativeOffsetRight = 0.02f + (Camera.main.aspect - aspect2) / (aspect - aspect2) * 0.06f;
        m_rankItemRootTrans.GetComponent<UIAnchor>().relativeOffset.x = relativeOffsetRight;

        Transform scrollTrans = GetTrans(m_rankItemRootTrans, "rankItemScrollView");
        // Collider height goes from 424 at 4:3 to 400 at 16:9.
        float sizeY = 424 - (Camera.main.aspect - aspect2) / (aspect - aspect2) * 24;
        Vector3 size = scrollTrans.GetComponent<BoxCollider>().size;
        size.y = sizeY;
        scrollTrans.GetComponent<BoxCollider>().size = size;
        Vector3 localPos = scrollTrans.localPosition;
        // Moves the collider up by half the height it lost, so its top edge stays put. At 16:9
        // that is (424 - 400) / 2 = 12 units.
        localPos.y += (424 - sizeY) / 2;
        scrollTrans.localPosition = localPos;
    }

    /// <summary>
    /// Moves the character panel from -38 pixels at 4:3 to -20 at 16:9, using the same t as
    /// RankItemAnchorAdapt.
    /// </summary>
    private void CharacterRootAdapt()
    {
        m_characterRootTrans = GetTrans("characterRoot");
        float aspect = 16f / 9f, aspect2 = 4f / 3f;
        // The int cast truncates toward zero. For example, t = 0.5 gives 18 * 0.5 = 9 and an
        // offset of -29, while t = 0.49 gives 8 and -30.
        int pixelOffset = -38 + (int)((Camera.main.aspect - aspect2) / (aspect - aspect2) * 18);
        m_characterRootTrans.GetComponent<UIAnchor>().pixelOffset.x = pixelOffset;
    }

    /// <summary>
    /// Builds the visible content one frame late, after the window has laid out. The order matters:
    /// buttons are created and renamed first, so HandleBtnGruopClick(m_rstate) can find the button
    /// for the current kind.
    /// </summary>
    System.Collections.IEnumerator DelayShowWindow()
    {
        // Waiting for the end of the frame lets the window's layout settle before the buttons and
        // list are built.
        yield return new WaitForEndOfFrame();
        InitTopBar();
        InitCatBtnGroup();
        HandleBtnGruopClick(m_rstate);

        ShowRankTittleKind(m_rstate);

        Transform icons = GetTrans(m_characterRootTrans, "icons");
        SetActive(icons, true);
        SetActive(GetTrans(icons, "btnBlock"), false);
        // Closes the new-weapon window so it is not left open over this screen.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_weapon_get_ui_window, false, 0);
    }

    /// <summary>
    /// Creates the category strip, labels and renames each button by ranking kind, builds the
    /// button group over it, and scrolls to the current kind.
    /// </summary>
    void InitCatBtnGroup()
    {
        // The strip is created once. SwitchCategory is its item callback.
        if (m_catBtnGroupScrollView == null)
        {
            m_catBtnGroupScrollView = new TortaDorScollView(
                GetTrans("catBtnGroupScrollView"),
                m_catBtnPrefab,
                m_catBtnGroupScrollScale,
                ScrollViewDirection.SVD_Horizontal,
                1,
                SwitchCategory
           );
            m_catBtnGroupScrollView.m_layerGetType = TortaDorScollView.LayerGetType.E_FROM_ROOT;
        }

        // Buttons are created only when none exist yet. On a later open, the existing ones are
        // reset instead of created again.
        if (m_catBtnTransList == null || m_catBtnTransList.Count <= 0)
        {
            m_catBtnTransList = m_catBtnGroupScrollView.GetScrollView(m_btnGroupCount, true);
        }
        else
        {
            m_catBtnGroupScrollView.ResetScrollView();
        }

        // Sets the strip's depth two frames later. The callback checks for null because
        // ClearMemory may run first.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            if (m_catBtnGroupScrollView != null)
                m_catBtnGroupScrollView.SetDepth();
        }, 2);

        // Each index whose RankType cast matches a case gets the same text on its selected and
        // unselected labels. It is renamed "<kind>_" plus the button prefab name, which is what
        // HandleBtnGruopClick parses.
        for (int i = 0; i < m_btnGroupCount; ++i)
        {
            Transform catItem = m_catBtnTransList[i];
            RankType rt = (RankType)i;
            switch (rt)
            {
                case RankType.RT_FIGHT:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowCombatRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowCombatRank));
                    // The number at the front of the name comes from GetIntValue of the kind, not
                    // from the loop index.
                    catItem.name = RankType.RT_FIGHT.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_ARENA:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowRankPvpRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowRankPvpRank));
                    catItem.name = RankType.RT_ARENA.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_LEVEL:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowRankLvRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowRankLvRank));
                    catItem.name = RankType.RT_LEVEL.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_CHARM:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(3718));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(3718));
                    catItem.name = RankType.RT_CHARM.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_CFIGHT:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowCountryPowerRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowCountryPowerRank));
                    catItem.name = RankType.RT_CFIGHT.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_CBOOK:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowCountryBooksRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowCountryBooksRank));
                    catItem.name = RankType.RT_CBOOK.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_CFEAT:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowCountryFeatsRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowCountryFeatsRank));
                    catItem.name = RankType.RT_CFEAT.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
                case RankType.RT_CKILL:
                    SetLabel(GetTrans(catItem, "label_text_select"), TextData.GetText(EnumText.ET_RankWindowCountryHerosRank));
                    SetLabel(GetTrans(catItem, "label_text_unselect"), TextData.GetText(EnumText.ET_RankWindowCountryHerosRank));
                    catItem.name = RankType.RT_CKILL.GetIntValue().ToString() + "_" + m_btnGroupScrollItemName;
                    break;
            }

        }


        // The button group is built on the child named catBtnGroupScrollView under the root of the
        // same name.
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("catBtnGroupScrollView"), "catBtnGroupScrollView"),true);
        // Uses the current state value as the list position to jump to.
        switchCategorySelect(m_rstate);
    }

    /// <summary>
    /// Routes clicks by object name. Category buttons and rank rows have long generated names, so
    /// they are reduced to their prefab name first. The other buttons match on their exact name.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Returns before the base handler when CheckBtnCanClick rejects the click. The null check
        // runs only after the base handler.
        if (!CheckBtnCanClick(gb, false)) return;
        base.HandleWidgetClick(gb);
        if (gb == null) return;

        string name = gb.name;

        // The button check runs first, and a name that contains the row name is then replaced by
        // the row name.
        if (name.Contains(m_btnGroupScrollItemName)) name = m_btnGroupScrollItemName;
        if (name.Contains(m_rankScrollItemName)) name = m_rankScrollItemName;
        switch (name)
        {
            case m_btnGroupScrollItemName:
                HandleBtnGruopClick(gb, 1);
                break;
            case m_rankScrollItemName:
                // The first underscore field of a row name is its list index, e.g.
                // "4_10233_rankItem1" gives 4. Clicking the already highlighted row does nothing.
                int i = int.Parse(gb.name.Split('_')[0]);
                if (i != selectedRankNumber)
                    SelectDefaultPlayer(i, gb.transform);
                break;
            case "backBtn":
                InitWindow(false);
                break;
            // The tips kind follows m_rstate: 3, 7 and 9 each pick a kind, and other values keep
            // the last tipsType.
            case "rewardbox":
                if (m_rstate == 3)
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_CHARM;
                }
                else if (m_rstate == 7)
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_ESCORT;
                }
                else if (m_rstate == 9)
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_RTPVP;
                }
                // The reward box sits three levels below the row, whose name starts with the row
                // index. The window gets index + 1, so row 0 opens with 1.
                string index = gb.transform.parent.parent.parent.name.Split('_')[0];
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_tips_ui_window, true, int.Parse(index) + 1);
                break;


            case "btnAddFriend":
                HandleAddFriend();
                break;
            case "btnWatch":
                HandleBtnWatch();
                break;
            case "btnChallange":
                HandleBtnChallange();
                break;
            case "btnChat":
                HandleBtnChat();
                break;
            case "btnSendFlower":
                HandleBtnSendFlower();
                break;
            case "btnBlock":
                HandleBtnBlock();
                break;

            // The arrows move one category at a time. switchCategorySelect ignores moves past
            // either end.
            case "arrow_left":
                switchCategorySelect(m_currentSelectIndex - 1);
                break;
            case "arrow_right":
                switchCategorySelect(m_currentSelectIndex + 1);
                break;
            // Only the extra last row, renamed by SetLoadItem, has this name. It requests the next
            // page of the current kind.
            case "loaditem":
                GetNextPage();
                return;
        }
    }

    /// <summary>
    /// Asks for the page after the one RankSys last stored for m_curType. resetPos is false, so the
    /// list keeps its scroll and no default player is picked.
    /// </summary>
    void GetNextPage()
    {
        ShowRankView(RankSys.Instance.GetRankTypePage(m_curType) + 1, false);
    }

    /// <summary>
    /// Returns the equip id of the first equipment in the weapon slot, or 0 if there is none. It
    /// reads selectedPlayerData.data, so it needs a filled player record.
    /// </summary>
    int mainWeapon
    {
        get
        {
            for (int i = 0; i < selectedPlayerData.data.new_equips.Count; i++)
            {
                if (selectedPlayerData.data.new_equips[i].pos == (int)tortador.ItemPos.ItemPos_Weapon)
                    return selectedPlayerData.data.new_equips[i].equip_id;
            }
            return 0;
        }
    }

    /// <summary>
    /// Selects row index of the current list and loads its player. For the country kinds, a row
    /// whose rid is not positive shows no model and only moves the highlight. A null rankTrans
    /// means default selection, and the first child of the list is highlighted instead.
    /// </summary>
    void SelectDefaultPlayer(int index, Transform rankTrans)
    {
        SCRankShowInfoRsp rank_rsp = RankSys.Instance.GetRankDataByType(m_curType);
        if (rank_rsp == null)
        {
            CDebug.LogError("SelectDefaultPlayer error index = " + index);
            return;
        }
        rank_rsp.countryInfos.Sort((x, y) => { return x.rank - y.rank; });
        int rid = 0;
        // Only RT_CFIGHT and RT_CBOOK read countryInfos; every other kind, including RT_CFEAT and
        // RT_CKILL, reads infos.
        if (IsCountryRank(m_rstate))
        {
            if (rank_rsp.countryInfos == null || rank_rsp.countryInfos.Count <= index)
            {
                CDebug.LogError("SelectDefaultPlayer countryinfo error index = " + index);
                return;
            }
            // A country row without a player id hides the character panel, and no request is sent.
            if (rank_rsp.countryInfos[index].rid <= 0)
            {
                SetActive(m_characterRootTrans, false);
                ShowAvatar(null, null);
                selectedRankNumber = index;
                selectedRankTrans = rankTrans;
                if (selectedRankTrans != null)
                {
                    TurnOnSelectRankItemBg(selectedRankTrans);
                }
                else
                {
                    // Default selection has no row transform, so the first row of the list gets
                    // the highlight.
                    Transform scroll = GetTrans(m_rankScrollView.transform, "rankItemScrollView");
                    TurnOnSelectRankItemBg(scroll.GetChild(0));
                }
                return;
            }
            rid = rank_rsp.countryInfos[index].rid;
        }
        else
        {
            if (rank_rsp.infos == null || rank_rsp.infos.Count <= index)
            {
                CDebug.LogError("SelectDefaultPlayer info error index = " + index);
                return;
            }
            rid = rank_rsp.infos[index].rid;
        }
        // A fresh watchData is created before each request. Its role info is filled later, in the
        // response callback.
        SetActive(m_characterRootTrans, true);
        watchData = new CWatchPeopleData(null, null, m_rankScrollView.getDraggableCamera().transform);
        RequestPlayerData(rid, index, rank_rsp, rankTrans);
    }

    /// <summary>
    /// True only for the two country kinds whose rows come from countryInfos.
    /// </summary>
    private bool IsCountryRank(int state)
    {
        return state == (RankType.RT_CFIGHT).GetIntValue() || state == (RankType.RT_CBOOK).GetIntValue();
    }

    /// <summary>
    /// Requests one player's details by rid and, when the answer arrives, shows the model, cards,
    /// name and highlight. It then fills watchData with the role info the side buttons use. The
    /// error callback does nothing, so a failed request leaves the previous display.
    /// </summary>
    void RequestPlayerData(int rid, int index, SCRankShowInfoRsp rank_rsp, Transform rankTrans)
    {
        CSPackageBody body = new CSPackageBody();
        body.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();
        selectedPlayerData = new PVPSys.EnemyInfo();
        body.arenaOpponentInfoReq.rid = rid;
        // The detail type depends on the ranking kind, as chosen by GetRequestPlayerDataType.
        body.arenaOpponentInfoReq.type = GetRequestPlayerDataType();
        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO,
            body,
            (SCPackage msg) =>
            {
                if (msg.body != null && msg.body.arenaOpponentInfoRsp != null)
                {
                    selectedPlayerData.data = msg.body.arenaOpponentInfoRsp.detailInfo;
                    // Keeps a previously known positive rank when the new basic info arrives with
                    // a rank of 0 or less.
                    int lastRank = -1;
                    if (selectedPlayerData.base_data != null && selectedPlayerData.base_data.rank > 0)
                    {
                        lastRank = selectedPlayerData.base_data.rank;
                    }
                    selectedPlayerData.base_data = msg.body.arenaOpponentInfoRsp.basicInfo;
                    if (lastRank > 0 && selectedPlayerData.base_data.rank <= 0)
                    {
                        selectedPlayerData.base_data.rank = lastRank;
                    }
                }
                    
                // For player kinds the index must still fit in infos. For country kinds,
                // ShowAvatar gets no RankInfo, and the model is still drawn from the detail data.
                List<RankInfo> rankInfoList = rank_rsp.infos;
                if (IsCountryRank(m_rstate) || index < rankInfoList.Count)
                {
                    ShowAvatar(IsCountryRank(m_rstate) ? null : rankInfoList[index], selectedPlayerData.data);
                    if (selectedPlayerData.data != null)
                        InitHeroCards();
                    if (selectedPlayerData.base_data != null)
                        InitPlayerName();

                    selectedRankNumber = index;
                    selectedRankTrans = rankTrans;
                    if (selectedRankTrans != null)
                    {
                        TurnOnSelectRankItemBg(selectedRankTrans);
                    }
                    else
                    {

                        Transform scroll = GetTrans(m_rankScrollView.transform, "rankItemScrollView");
                        if (null != scroll && scroll.childCount > 0)
                        {
                            TurnOnSelectRankItemBg(scroll.GetChild(0));
                        }
                    }

                    // The role info is filled only when the response carries it.
                    if (msg.body != null && msg.body.arenaOpponentInfoRsp != null && msg.body.arenaOpponentInfoRsp.basicInfo != null)
                        SetWatchPeopleDataRoleInfo(msg.body.arenaOpponentInfoRsp, rank_rsp, index);
                }
            },
            () =>
            {
            }
        );
    }

    /// <summary>
    /// Copies the selected player's id, name, level, icon and VIP level into watchData. Zone and
    /// country come from the current zone and countryInfos for country kinds, or from the matching
    /// row of infos otherwise.
    /// </summary>
    private void SetWatchPeopleDataRoleInfo(SCArenaOpponentInfoRsp info, SCRankShowInfoRsp rank_rsp, int index)
    {
        if (watchData.m_selectRoleInfo == null) 
            watchData.m_selectRoleInfo = new CRoleInfo();

        watchData.m_selectRoleInfo.m_roleId = info.rid;
        watchData.m_selectRoleInfo.m_roleName = info.basicInfo.name;
        watchData.m_selectRoleInfo.m_roleLevel = info.basicInfo.level;
        watchData.m_selectRoleInfo.m_roleIco = info.basicInfo.avtar;
        // The watch type is 5 when m_rstate is 9 and 1 for every other kind.
        watchData.m_selectRoleInfo.m_watchType = m_rstate == 9 ? 5 : 1;
        watchData.m_selectRoleInfo.m_vipLevel = info.basicInfo.vip;

		// For country kinds the zone is the player's own current zone, since country rows carry no
		// zone.
		if (IsCountryRank(m_rstate))
		{
			watchData.m_selectRoleInfo.m_zid = CNetSys.Instance.getCurZoneNode().sid;
			if (rank_rsp != null && rank_rsp.countryInfos != null && rank_rsp.countryInfos.Count > index)
			{
				watchData.m_selectRoleInfo.m_country = rank_rsp.countryInfos[index].country_id;
			}
		}
		else
		{
			if (rank_rsp != null && rank_rsp.infos != null && rank_rsp.infos.Count > index)
			{
				watchData.m_selectRoleInfo.m_zid = rank_rsp.infos[index].zid;
				watchData.m_selectRoleInfo.m_country = rank_rsp.infos[index].country;
			}
		}
    }

    /// <summary>
    /// Returns the Tips detail type, except for RT_LEVEL, which uses RtPvp.
    /// </summary>
    private int GetRequestPlayerDataType()
    {
        int type = (int)EnumPlayerDataType.Tips;
        int state = m_rstate;
        if (state == (int)RankType.RT_LEVEL)
        {
            type = (int)EnumPlayerDataType.RtPvp;
        }
        return type;
    }

    /// <summary>
    /// Builds the selected player's 3D model from the fetched detail data. It dresses the model in
    /// the avatar prefab, weapon and suit, adds or hides the wing, and applies equipment-star
    /// effects.
    /// </summary>
    void ShowAvatar(RankInfo firstRI, DetailInfo detailInfo = null)
    {
        Transform playerControl = GetTrans("PlayerControl");
        Transform playerModel = GetTrans("playerModel");
        // Without loaded detail data for the selected player, nothing changes, including when
        // called with nulls to clear.
        if (playerControl == null || playerModel == null || selectedPlayerData == null || selectedPlayerData.data == null)
        {
            return;
        }
        // A player kind without a row destroys the current hero model and hides the model area.
        if (firstRI == null && !IsCountryRank(m_rstate))
        {
            Transform heroPrefabRoot = GetTrans(playerControl, "heroPrefabRoot");
            if (heroPrefabRoot == null) return;
            if (heroPrefabRoot.childCount != 0)
                ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, heroPrefabRoot.GetChild(0).gameObject, this);
            SetActive(playerControl, false);
            return;
        }
        // Model scale follows screen height: for a height of 720 the scale is 360.
        playerControl.localScale = Vector3.one * TortaDorWindowMgr.Instance.GetScreenHeight() / 2;

        string modelName = GameRoot.DefalutClothesName;

        if (selectedPlayerData.data.avatar != null)
        {
            ResAvatar avatarData = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(selectedPlayerData.data.avatar.id);
            if (avatarData != null)
            {
                modelName = avatarData.prefeb;
                ResEquipSuitBuff suitBuffConf = HandleOtherInfoWindow.GetSuitByPlayerDetail(selectedPlayerData.data);
                InitPlayerPrefab(
                    new EquipData(mainWeapon, 0, 0, 1, 200),
                    modelName,
                    null,
                    avatarData.sex,
                    RessStorgeType.RST_Never,
                    suitBuffConf
                );
                if (selectedPlayerData.data.wing != null && !selectedPlayerData.data.wing.hide)
                {
                    WingInfo wingData = selectedPlayerData.data.wing;
                    int wingLv = 0;
                    int wingAdv = 0;
                    // When use is 0 or equals lev, the wing shows its stored level and advance.
                    // Otherwise use is the shown level and its tens digit is the advance, e.g. use
                    // 23 gives level 23 and advance 2.
                    if (wingData.use == 0 || wingData.use == wingData.lev)
                    {
                        wingAdv = wingData.adv;
                        wingLv = wingData.lev;
                    }
                    else
                    {
                        wingLv = wingData.use;
                        wingAdv = wingData.use / 10;
                    }
                    ResWingItem resWingItem = CClothesSys.Instance.GetWingItemInfo(wingLv, wingAdv);
                    // If no wing entry exists for that advance, it falls back to the same level
                    // with advance 0.
                    if (resWingItem == null)
                    {
                        resWingItem = CClothesSys.Instance.GetWingItemInfo(wingLv, 0);
                    }

                    float wingScale = CClothesSys.Instance.GetWingScaleForSex(wingLv, wingAdv, avatarData.sex);
                    ShowWing(playerControl, resWingItem, wingScale, false, selectedPlayerData.data.avatar.pos_lev);
                }
                else
                {
                    HideWing(playerControl);
                }
            }
        }
        SetActive(playerControl, true);

        Transform heroCam = GetTrans("heroCamera");
        // The first call records the camera position, and later calls put the camera back there.
        // This relies on the recorded x not being 0.
        if (heroCamFirstPos.x == 0f)
            heroCamFirstPos = heroCam.localPosition;
        else
            heroCam.localPosition = heroCamFirstPos;

        Transform playerPreRoot = GetTrans(playerControl, modelName);
        if (playerPreRoot != null)
        {
            lianHuaTaiGO = ShowLianHuaTai(playerPreRoot, lianHuaTaiGO, 1.3f);
            TortaDorUITools.ShowUIModelStand(playerPreRoot);

            // The suit and weapon effects use the lowest star level across all equipped items.
            if (detailInfo != null && detailInfo.new_equips != null)
            {
                List<EquipData> equipsData = new List<EquipData>();
                for (int i = 0; i < detailInfo.new_equips.Count; ++i)
                {
                    global::tortador.Equip equip = detailInfo.new_equips[i];
                    EquipData data = new EquipData(equip.equip_id, 0, equip.strength_level, equip.promotion_lev, equip.promotion_radio);
                    equipsData.Add(data);
                }

                int minStar = TortaDorUITools.getAllEquipMinStarLevel(equipsData);
                TortaDorUITools.AddSuitFxToPlayerModel(playerModel, playerPreRoot, minStar, false);
                TortaDorUITools.ShowWeaponEffectActive(GetTrans(GetTrans(playerModel, "heroPrefabRoot"), "weaponNodeLeft"), minStar);
                TortaDorUITools.ShowWeaponEffectActive(GetTrans(GetTrans(playerModel, "heroPrefabRoot"), "weaponNodeRight"), minStar);
            }
        }

    }

    /// <summary>
    /// Fills card slots carditem1 to carditem3 from the player's cards in order. Slots beyond the
    /// card count show as locked, e.g. two cards fill slots 1 and 2 and lock slot 3.
    /// </summary>
    void InitHeroCards()
    {
        for (int i = 1; i < 4; i++)
        {
            Transform cardTrans = GetTrans(m_characterRootTrans, "carditem" + i);
            if (i <= selectedPlayerData.data.cards.Count)
            {
                InitCard(cardTrans, selectedPlayerData.data.cards[i - 1]);
            }
            else
            {
                InitCard(cardTrans, null);
            }
        }
    }

    /// <summary>
    /// Shows "name LV.level", followed by two spaces and the guild in angle brackets when the guild
    /// name is not empty, e.g. "Ann LV.42  &lt;Dawn&gt;".
    /// </summary>
    void InitPlayerName()
    {
        Transform nameTrans = GetTrans(m_characterRootTrans, "playerName");
        SetLabel(nameTrans, selectedPlayerData.base_data.name + " LV." + selectedPlayerData.base_data.level + (selectedPlayerData.base_data.guildName.Equals("") ? "" : "  <" + selectedPlayerData.base_data.guildName + ">"));
    }

    /// <summary>
    /// Assigning selectedRankTrans first clears the old row's highlight through the property
    /// setter. Both background variants are then lit, since a row shows either otherItem or
    /// charmItem.
    /// </summary>
    void TurnOnSelectRankItemBg(Transform trans)
    {
        selectedRankTrans = trans;
        SetActive(GetTrans(GetTrans(trans, "otherItem"), "bg_select"), true);
        SetActive(GetTrans(GetTrans(trans, "charmItem"), "bg_select"), true);
    }

    void TurnOffSelectRankItemBg(Transform trans)
    {
        SetActive(GetTrans(GetTrans(trans, "otherItem"), "bg_select"), false);
        SetActive(GetTrans(GetTrans(trans, "charmItem"), "bg_select"), false);
    }

    /// <summary>
    /// A null card shows a locked slot with its click collider disabled. Otherwise it sets icon,
    /// quality frame, plus mark, star text and up to five star icons, and enables the tooltip
    /// click.
    /// </summary>
    private void InitCard(Transform trans, CardInfo_one carInfo)
    {
        if (carInfo == null)
        {
            SetActive(GetTrans(trans, "stars"), false);
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "quality"), false);
            SetActive(GetTrans(trans, "lock"), true);
            SetActive(GetTrans(trans, "star_level"), false);
            SetActive(GetTrans(trans, "qulityPlus"), false);
            GetTrans(trans, "icon_frame").GetComponent<BoxCollider>().enabled = false;
            return;
        }

        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "stars"), false);
        SetActive(GetTrans(trans, "icon"), true);
        SetActive(GetTrans(trans, "quality"), true);
        CardState rcs = (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>(carInfo.id);
        SetSprite(GetTrans(trans, "icon"), rcs.icon);
        SetCardQulity(GetTrans(trans, "quality"), carInfo.adv_level);
        SetActive(GetTrans(trans, "star_level"), true);
        SetLabel(GetTrans(trans, "star_level"), GetEquipStarText(carInfo.star_level));
        // The y part of the quality picks the plus sprite "frame_common_plus" + y. A y of 0 hides
        // the plus mark.
        Vector2 advLevel = GetQualityByAdvLevel(carInfo.adv_level);
        if (advLevel.y == 0)
        {
            SetActive(GetTrans(trans, "qulityPlus"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "qulityPlus"), true);
            SetSprite(GetTrans(trans, "qulityPlus"), "frame_common_plus" + advLevel.y);
        }
        CCardSys.CCard card = new CCardSys.CCard(carInfo);
        GetTrans(trans, "icon_frame").GetComponent<BoxCollider>().enabled = true;
        InitToolShowCard(GetTrans(trans, "icon_frame"), card, false);

        // For cards with a jiang_type, the effect index is jiang_type * 2 + 1, e.g. 2 gives 5. The
        // scale is the quality sprite's width divided by 70, e.g. 84 gives 1.2.
        if (carInfo.jiang_type > 0)
        {// 圣斗士卡片特效
            AddFXForEquip(GetTrans(trans, "quality"), (int)ConstantsData.GetValue(190027), carInfo.jiang_type * 2 + 1,
                GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70.0f, (int)BaseDepth.BD_FourthLayer);
        }
        else
        {// 普通品质卡牌按钮特效
            AddFXForEquip(GetTrans(trans, "quality"), 0, 0, 1.0f, (int)BaseDepth.BD_Fx);
        }

        // Lights star icons 1 through star_level and hides the rest. star_level 3 shows stars 1 to
        // 3 and hides 4 and 5.
        for (int i = 1; i <= 5; i++)
        {
            if (i <= carInfo.star_level)
            {
                SetActive(GetTrans(trans, "icon_star" + i), true);
            }
            else
            {
                SetActive(GetTrans(trans, "icon_star" + i), false);
            }
        }
    }

    /// <summary>
    /// Needs the player's level to reach the friend system's unlock level. A selected player with
    /// the player's own id gets a tip instead of a request. It reads watchData.m_selectRoleInfo, so
    /// a selection must have been loaded.
    /// </summary>
    void HandleAddFriend()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
        {
            if (watchData.m_selectRoleInfo.m_roleId == CAccMgr.Instance.RID)
            {
                WindowRoot.ShowTips(66105);
                return;
            }
            HandFriendAddWindow.AddFriends(watchData.m_selectRoleInfo.m_roleId);
        }
        else
        {
            int lvNum = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem);
            string str = TextData.GetText(3729, new string[] {lvNum.ToString() });
            WindowRoot.ShowTips(str);
        }
    }

    /// <summary>
    /// Opens the PvP info window for the selected role; it does nothing before any selection.
    /// </summary>
    void HandleBtnWatch()/*查看*/
    {
        if (watchData == null)
            return;
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, watchData.m_selectRoleInfo.m_roleId);
    }

    void HandleBtnChallange() /*挑战*/
    {
    }

    /// <summary>
    /// Below the chat unlock level, an error window shows the required level between two texts.
    /// Otherwise, selecting oneself gives a tip.
    /// </summary>
    void HandleBtnChat()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))/*聊天*/
        {
            if (watchData.m_selectRoleInfo.m_roleId == CAccMgr.Instance.RID)
            {
                WindowRoot.ShowTips(5167);
                return;
            }
            CChatSys.Instance.AddPrivateChatRole(watchData.m_selectRoleInfo);
            // The chat window is told which private-chat entry to select, using the role's
            // position in the chat system's list after it is added.
            ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(watchData.m_selectRoleInfo.m_roleId);
            ChatMainWindow.m_select_privateChat_roleID = watchData.m_selectRoleInfo.m_roleId;
            CChatSys.Instance.setCurSelectRoleInfoFromOther(watchData.m_selectRoleInfo);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1);
        }
        else
        {
            int lvNum = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + lvNum + TextData.GetText(400042);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
        }
    }

    /// <summary>
    /// Both the player and the selected role must reach the flower unlock level. If only the role
    /// is below it, one message is shown. If the player is below it, the error shows the required
    /// level.
    /// </summary>
    void HandleBtnSendFlower()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && watchData.m_selectRoleInfo.m_roleLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
        {
            if (watchData.m_selectRoleInfo.m_roleId == (int)GameRoot.GetGameSystem<CAccMgr>().RID)
            {
                WindowRoot.ShowTips(67002);
                return;
            }
            sendSaveSenfFlowerWindowInfoReq();
        }
        else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && watchData.m_selectRoleInfo.m_roleLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
        {
            // Reached when the player qualifies but the selected role does not.
            HandleErrTipsWindow.m_contentStr = TextData.GetText(400040);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
        }
        else
        {
            int lvNum = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
            HandleErrTipsWindow.m_contentStr = TextData.GetText(400041) + lvNum + TextData.GetText(400042);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
        }

        
    }

    /// <summary>
    /// Blocking uses the chat system's unlock level. It is refused when the blacklist count exceeds
    /// the maximum friend count, when the role is already blocked, or when the role is the player's
    /// own.
    /// </summary>
    void HandleBtnBlock() /*拉黑*/
    {
        int lvNum = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level >= lvNum)
        {
            if (FriendSys.instance.GetBlackListCount() <= FriendSys.instance.GetMaxFriendNum())
            {
                if (FriendSys.instance.InBlackList(watchData.m_selectRoleInfo.m_roleId))
                {
                    WindowRoot.ShowTips(5168);
                    return;
                }
                if (watchData.m_selectRoleInfo.m_roleId == (int)CAccMgr.Instance.RID)
                {
                    WindowRoot.ShowTips(5169);
                    return;/*不能拉黑自己*/
                }
                AddBlackList(watchData.m_selectRoleInfo.m_roleId);
            }
            else
            {
                WindowRoot.ShowTips(66111);
            }
        }
        else
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + lvNum + TextData.GetText(400042);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
        }
    }

    /// <summary>
    /// Asks the server for the flower data of the selected role. On success it stores the reply in
    /// CSendFlowersSys and opens the flower window. On failure it tells that system about the
    /// network error.
    /// </summary>
    void sendSaveSenfFlowerWindowInfoReq()
    {
        if (watchData == null)
            return;
        CSPackageBody body = new CSPackageBody();
        CSSendflowersOppreceiveReq cssendflowersOppreceiveReq = new CSSendflowersOppreceiveReq();
        cssendflowersOppreceiveReq.rid = watchData.m_selectRoleInfo.m_roleId;
        body.sendflowersOppreceiveReq = cssendflowersOppreceiveReq;
   
        WindowRoot.SendNetRequest(
      CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE,
      body,
      (SCPackage msg) =>
      {
          GameRoot.GetGameSystem<CSendFlowersSys>().setIsRetreat(true);
          GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(msg.body.sendflowersOppreceiveRsp.avatar);
          GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(msg.body.sendflowersOppreceiveRsp.curcharm_value);
          GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(msg.body.sendflowersOppreceiveRsp.name);
          GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(msg.body.sendflowersOppreceiveRsp.level);
          GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(msg.body.sendflowersOppreceiveRsp.info);
          // The target id comes from the request object captured by the callback, not from
          // watchData, which may change while the request is pending.
          GameRoot.GetGameSystem<CSendFlowersSys>().setRetCurRoleId(cssendflowersOppreceiveReq.rid);
          TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1);
      },
      () =>
      {
          GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
      }
      );
    }

    /// <summary>
    /// Sends the block request for rid. The reply is not read.
    /// </summary>
    void AddBlackList(int rid)
    {
        CSPackageBody body = new CSPackageBody();
        CSFriendsBlack cs = new CSFriendsBlack();
        cs.rid = rid;
        body.friendsBlack = cs;
        WindowRoot.SendNetRequest(
        CS_CMD.CS_LOGIC_CMD_FRIENDS_BLACK,
        body,
        (SCPackage msg) =>
        {
        }
        );
    }

    /// <summary>
    /// Item callback of the category strip. Resetting selectedRankNumber to 0 makes the new list
    /// highlight its first row. The list loads through HandleBtnGruopClick, and the labels switch
    /// to the selected style.
    /// </summary>
    void SwitchCategory(Transform trans, int key_index, int index)
    {
        m_currentSelectIndex = index;
        selectedRankNumber = 0;
        HandleBtnGruopClick(trans.gameObject, 1);
        HandleBtnColorChange(trans);
    }

    /// <summary>
    /// Sets every button to its unselected label, then turns on only the selected label of the
    /// clicked button.
    /// </summary>
    void HandleBtnColorChange(Transform trans)
    {
        Transform twoTrans = GetTrans(trans, "label_text_select");
        int count = m_catBtnTransList.Count;
        for (int i = 0; i < count; i++)
        {
            SetActive(GetTrans(m_catBtnTransList[i], "label_text_select"), false);
            SetActive(GetTrans(m_catBtnTransList[i], "label_text_unselect"), true);
        }
        SetActive(twoTrans, true);
    }

    /// <summary>
    /// Scrolls the category strip so the button at index is in view.
    /// </summary>
    void switchCategorySelect(int index)
    {
        // Out-of-range indexes, such as -1 from the left arrow at the first button, are ignored.
        if (index < 0 || index >= m_catBtnTransList.Count) return;

        (m_catBtnGroupScrollView.getDraggableCamera() as TortaDorDraggableCamera).JumpTo(m_catBtnTransList[index].gameObject);
    }

    /// <summary>
    /// Switches to the kind named by the clicked button. The button is marked clicked and the list
    /// filled only after RankSys has the requested page. Clicking the button that was clicked last
    /// is ignored.
    /// </summary>
    void HandleBtnGruopClick(GameObject gb, int page = 1,bool resetPos = true)
    {
        if (m_btnGroup.GetLastClick() == gb.transform)
            return;
        // "4_rankBtnGroupItem" gives state 4. The title updates at once, before the data arrives.
        m_rstate = int.Parse(gb.name.Split('_')[0]);
        ShowRankTittleKind(m_rstate);

        tortador.RankEnum rankType = getRankEnum();
        // getRankEnum also stores m_curType, which the callback's InitRankItem reads to find the
        // cached data.
        RankSys.Instance.ReqRankData(rankType, page, (() => { m_btnGroup.ClickButton(gb.transform, true); InitRankItem(m_rstate, resetPos); }));
    }

    /// <summary>
    /// Requests a page of the current kind, then rebuilds the list from RankSys's cache.
    /// GetNextPage calls it with resetPos false.
    /// </summary>
    void ShowRankView(int page = 1, bool resetPos = true)
    {
        RankSys.Instance.ReqRankData(m_curType, page, (() => { InitRankItem(m_rstate, resetPos); }));
    }

    /// <summary>
    /// Converts m_rstate into the server's rank enum and stores it in m_curType. A state with no
    /// case returns the previous m_curType.
    /// </summary>
    tortador.RankEnum getRankEnum()
    {
        switch ((RankType)m_rstate)
        {
            case RankType.RT_FIGHT:
                m_curType = tortador.RankEnum.TYPE_FIGHT;
                break;
            case RankType.RT_ARENA:
                m_curType = tortador.RankEnum.TYPE_ARENA;
                break;
            case RankType.RT_LEVEL:
                m_curType = tortador.RankEnum.TYPE_LEVEL;
                break;
            case RankType.RT_CHARM:
                m_curType = tortador.RankEnum.TYPE_CHARM;
                break;
            case RankType.RT_CFIGHT:
                m_curType = tortador.RankEnum.TYPE_COUNTRY;
                break;
            case RankType.RT_CBOOK:
                m_curType = tortador.RankEnum.TYPE_COUNTRY_BOOK;
                break;
            case RankType.RT_CFEAT:
                m_curType = tortador.RankEnum.TYPE_COUNTRY_FEAT;
                break;
            case RankType.RT_CKILL:
                m_curType = tortador.RankEnum.TYPE_COUNTRY_KILLER;
                break;
        }
        return m_curType;
    }

    /// <summary>
    /// Selects the button for state without counting it as a click, then shows data RankSys already
    /// holds for that kind; no request is sent here.
    /// </summary>
    void HandleBtnGruopClick(int state)
    {
        m_btnGroup.ClickButton(GetTrans(state.ToString() + "_" + m_btnGroupScrollItemName), false);
        // The list reads the rank kind of m_curType, so it follows the state the window opened with.
        getRankEnum();
        InitRankItem(state);
    }

    /// <summary>
    /// Rebuilds the rank list from RankSys's cached response for m_curType. The list view is
    /// created on first use, both lists are sorted by rank, the footer is set, and the row callback
    /// is installed. With resetPos, the first row is also selected.
    /// </summary>
    void InitRankItem(int state, bool resetPos = true)
    {
        SCRankShowInfoRsp rank_rsp = RankSys.Instance.GetRankDataByType(m_curType);
        // With no cached data for this kind, the window closes.
        if (rank_rsp == null)
        {
            InitWindow(false, 0);
            return;
        }
        // The limited list view is created once and reused for every kind, with rows filled on
        // demand through SetInitItemCall.
        if (m_rankScrollView == null)
        {
            m_rankScrollView = GetTrans("rankItemScrollView").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_rankScrollView.Init(
                GetTrans("rankItemScrollView"),
                m_rankScrollItem,
                null,
                null,
                null,
                m_rankScrollScale,
                new Vector2(1, 7), 
                LimitScrollViewDirection.SVD_Vertical
            );
        }

        List<RankInfo> rankInfoList = rank_rsp.infos;
        List<CountryRankInfo> crankList = rank_rsp.countryInfos;
        // Sorts ascending by rank so list index 0 is the top entry.
        rankInfoList.Sort((x, y) => { return x.rank - y.rank; });
        crankList.Sort((x, y) => { return x.rank - y.rank; });

        int listCount = IsCountryRank(state) ? crankList.Count : rankInfoList.Count;
        // The footer's own-rank text is set before the list is filled.
        SetRankScrollviewBottom(state, rank_rsp.my_rank, crankList);

        // A count that is a whole number of pages, and under 100, gets one extra row for loading
        // more. If a page held 20, 40 entries would give 41 rows, with row 40 as the load row. A
        // partial page or 100 or more entries gets none.
        if (listCount > 0 && listCount < 100 && listCount %RankSys.Instance.m_perPageCount == 0)
        {
            listCount += 1;//判断是否多一页
        }
        
            
        // Rows are recycled, so this callback runs for each index that comes into view. An index
        // equal to the entry count becomes the load row, and later indexes are left untouched.
        m_rankScrollView.SetInitItemCall(
            (Transform trans, int index) =>
            {
                if (!IsCountryRank(state))
                {
                    if (index < rankInfoList.Count)
                    {
                        InitRankItem(trans, rankInfoList[index], index, state);
                    }
                    else if (index == rankInfoList.Count)
                    {
                        SetLoadItem(trans);
                    }
                }
                else if (index < crankList.Count)
                {
                    InitCountryItem(trans, crankList[index], index, state);
                }
                else if (index == crankList.Count)
                {
                    SetLoadItem(trans);
                }
            }
        );
        // With resetPos false the current scroll position is kept, as when another page is
        // appended.
        m_rankScrollView.InitItemCount(listCount, resetPos);


        // On a reset, an empty list hides the character panel. Otherwise the first row is selected
        // and its player requested.
        if (resetPos)
        {
            if (listCount < 1)
            {
                SetActive(m_characterRootTrans, false);
                ShowAvatar(null, null);
            }
            else
            {
                SetActive(m_characterRootTrans, true);
                SelectDefaultPlayer(0, null); 
            }
        }

        // Turns off any spring on the list's camera after rebuilding, so it does not keep moving
        // the view.
        UIDraggableCamera uiDrag = m_rankScrollView.getDraggableCamera();
        if (uiDrag != null)
        {
            SpringPosition spring = uiDrag.GetComponent<SpringPosition>();
            if (spring != null)
            {
                spring.enabled = false;
            }
        }
    }
    /// <summary>
    /// Turns a recycled row into the load row. It is renamed "loaditem" so a click requests the
    /// next page, and both content variants are hidden.
    /// </summary>
    void SetLoadItem(Transform trans)
    {
        if (null == trans) return;
        trans.name = "loaditem";
        SetActive(GetTrans(trans, "LoadBtn"), true);
        SetActive(GetTrans(trans, "otherItem"), false);
        SetActive(GetTrans(trans, "charmItem"), false);
    }

    /// <summary>
    /// Fills the footer with the player's own rank. For country kinds it looks up the player's
    /// country in crankList and falls back to the not-ranked text. For player kinds a myRank of 0
    /// means not ranked.
    /// </summary>
    void SetRankScrollviewBottom(int state, int myRank, List<CountryRankInfo> crankList)
    {
        if (IsCountryRank(state))
        {
            int country = CCountrySys.Instance.m_countryInfo.m_country;
            string rank = TextData.GetText(EnumText.ET_RankWindowRankDontRank);
            for (int i = 0; i < crankList.Count; ++i)
            {
                if (country == crankList[i].country_id)
                {
                    rank = crankList[i].rank.ToString();
                    break;
                }
            }
            SetLabel(GetTrans("label_mine"), TextData.GetText(EnumText.ET_RankWindowCountryRankDesc));
            SetLabel(GetTrans("my_rank_num"), rank);
        }
        else
        {
            if (myRank == 0)
            {
                SetLabel(GetTrans("label_mine"), TextData.GetText(EnumText.ET_RankWinItemSelfRank));
                SetLabel(GetTrans("my_rank_num"), TextData.GetText(EnumText.ET_RankWindowRankDontRank));
            }
            else
            {
                SetLabel(GetTrans("label_mine"), TextData.GetText(EnumText.ET_RankWinItemSelfRank));
                SetLabel(GetTrans("my_rank_num"), myRank.ToString());
            }
        }
    }

    /// <summary>
    /// Fills a recycled row for a country kind. RT_CFIGHT shows the country name and value.
    /// RT_CBOOK shows the value and the salary bonus for the first extra value, or for 0 when there
    /// is none.
    /// </summary>
    void InitCountryItem(Transform trans, CountryRankInfo rankInfo, int transIndex, int state)
    {
        // The row index leads the name so HandleWidgetClick can recover it.
        trans.name = transIndex + "_" + rankInfo.rid + "_" + m_rankScrollItemName;

        string rankColor = GetStrColor(rankInfo.rank);
        // The highlight is cleared and set again because the row may be a recycled one that was
        // highlighted at another index.
        TurnOffSelectRankItemBg(trans);
        if (transIndex == selectedRankNumber)
            TurnOnSelectRankItemBg(trans);

        SetActive(GetTrans(trans, "LoadBtn"), false);
        SetActive(GetTrans(trans, "otherItem"), true);
        SetActive(GetTrans(trans, "charmItem"), false);
        string first = state == (RankType.RT_CFIGHT).GetIntValue() ? rankInfo.name : rankInfo.value.ToString();
        string second = state == (RankType.RT_CFIGHT).GetIntValue() ? 
            rankInfo.value.ToString() : GetRankBookSalary(rankInfo.exts.Count > 0 ? rankInfo.exts[0] : 0);
        SetRankItem(
            GetTrans(trans, "otherItem"),
            CCountrySys.Instance.GetCountryName(rankInfo.country_id),
            rankInfo.rank,
            second,
            rankInfo.country_id,
            first,
            state
        );
    }

    /// <summary>
    /// Maps a book count to a salary tier. A count up to LowBookCount gets the low salary, a count
    /// below MiddleBookCount gets the middle one, and any higher count gets the super salary.
    /// Dividing by ten uses integer division, e.g. 155 gives 15, which sits between a plus and a
    /// percent sign.
    /// </summary>
    string GetRankBookSalary(int bookCount)
    {
        int salary = 0;
        if (bookCount <= ConstantsData.GetValue(EnumConstants.LowBookCount))
        {
            salary = (int)ConstantsData.GetValue(EnumConstants.LowBookSalary);
        }
        else if (bookCount < ConstantsData.GetValue(EnumConstants.MiddleBookCount))
        {
            salary = (int)ConstantsData.GetValue(EnumConstants.MiddleBookSalary);
        }
        else
        {
            salary = (int)ConstantsData.GetValue(EnumConstants.SuperBookSalary);
        }
        return TortaDorString.LinkString('+', salary / 10, '%');
    }

    /// <summary>
    /// Closes this window; the response is not read.
    /// </summary>
    void bok(global::tortador.SCPackage msg)
    {
        InitWindow(false, 0);
    }

    /// <summary>
    /// Fills a recycled row for a player kind. Charm rows use the charmItem layout with a prize
    /// icon and count, and all other kinds use otherItem. RT_CFEAT shows peerage and feats,
    /// RT_CKILL shows guild and kills, and the rest show level and fight.
    /// </summary>
    void InitRankItem(Transform trans, RankInfo rankInfo, int transIndex, int state)
    {
        trans.name = transIndex + "_" + rankInfo.rid + "_" + m_rankScrollItemName;

        string rankColor = GetStrColor(rankInfo.rank);
        TurnOffSelectRankItemBg(trans);
        if (transIndex == selectedRankNumber)
            TurnOnSelectRankItemBg(trans);

        SetActive(GetTrans(trans, "LoadBtn"), false);

        // For charm rows, SetRankItem shows the charm value in the level label. The level text and
        // fight passed here are not displayed by that branch.
        if (state == (RankType.RT_CHARM).GetIntValue())
        {
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);
            Transform charmTrans = GetTrans(trans, "charmItem");
            SetRankItem(charmTrans, rankInfo.name, rankInfo.rank, rankInfo.fight.ToString(), rankInfo.country, rankInfo.level.ToString() + TextData.GetText(400034), state, rankInfo.vip, rankInfo.charm);
            // Only rank 1 (or a rank of 0 or less) shows the reward box.
            if (rankInfo.rank <= 1)
            {
                SetActive(GetTrans(charmTrans, "rewardbox"), true);
            }
            else
            {
                SetActive(GetTrans(charmTrans, "rewardbox"), false);
            }
            SetActive(GetTrans(charmTrans, "ico"), true);
            SetActive(GetTrans(charmTrans, "frame"), true);
            // Prize lookup uses the 1-based row position, so row 0 asks for the prize of rank 1.
            // The icon and count come from the first prize item.
            int charmRank = transIndex + 1;
            int charmId = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerPrizeRankIdByIndex(charmRank);
            ResFlowersPrize resFlowPrize = (ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(charmId);
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resFlowPrize.prizeitem[0].id);
            SetSprite(GetTrans(charmTrans, "ico"), resItem.icon);
            InitToolShowItem(GetTrans(charmTrans, "frame"),resItem,false);

            SetLabel(GetTrans(charmTrans, "num"), resFlowPrize.prizeitem[0].num.ToString());
        }
        else
        {
            // Both texts start empty, so the LinkString calls in the feat and default branches
            // only add their parts.
            string name1 = "";
            string name2 = "";
            if (state == (RankType.RT_CFEAT).GetIntValue())
            {
                name1 = TortaDorString.LinkString(CCountrySys.Instance.GetPeerageName(rankInfo.peerage));
                name2 = TortaDorString.LinkString(rankInfo.country_feat);
            }
            else if (state == (RankType.RT_CKILL).GetIntValue())
            {
                name1 = TortaDorString.LinkString(name1, rankInfo.guild_name);
                name2 = TortaDorString.LinkString(name2, rankInfo.killer);
            }
            else
            {
                // The version setting decides whether the level label text comes before or after
                // the number.
                if (Version.Instance.IsLvNumberFormat())
                {
                    name1 = TortaDorString.LinkString(name1, TextData.GetText(400034), rankInfo.level.ToString());
                }
                else
                {
                    name1 = TortaDorString.LinkString(name1, rankInfo.level.ToString(), TextData.GetText(400034));
                }
                name2 = TortaDorString.LinkString(name2, rankInfo.fight);
            }

            SetActive(GetTrans(trans, "otherItem"), true);
            SetActive(GetTrans(trans, "charmItem"), false);
            Transform otherTrans = GetTrans(trans, "otherItem");
            SetRankItem(otherTrans, rankInfo.name, rankInfo.rank, name2, rankInfo.country, name1, state, rankInfo.vip);
        }
    }

    //整理状态
    void SetRankItem(Transform trans, string name, int rank, string fight, int countryIndex, string level, int state, int vipLevel = -1, int charm = -1)
    {
        // Resets the three medal backgrounds and shows the number label before the rank decides.
        // Rows are recycled, so a row that showed a medal must lose it. Country kinds hide the VIP
        // and country icons.
        SetActive(GetTrans(trans, "bg_champion"), false);
        SetActive(GetTrans(trans, "bg_sec"), false);
        SetActive(GetTrans(trans, "bg_third"), false);
        SetActive(GetTrans(trans, "label_num"), true);
        if (IsCountryRank(state))
        {
            SetActive(GetTrans(trans, "vip_root"), false);
            SetActive(GetTrans(trans, "country"), false);
        }
        else
        {
            Transform vipTrans = GetTrans(trans, "vip_root");
            SetActive(vipTrans, true);
            SetVipTrans(GetTrans(vipTrans, "VIPRoot"), vipLevel, true);
            SetActive(GetTrans(trans, "country"), true);
            SetSprite(GetTrans(trans, "country"), GetCountryIcon(countryIndex));
        }
        string color = "";
        // Ranks 1 to 3 replace the number with a medal background and prefix the texts with an
        // NGUI color tag. Other ranks show the number and an empty prefix.
        switch (rank)
        {
            case 1:
                SetActive(GetTrans(trans, "bg_champion"), true);
                SetActive(GetTrans(trans, "label_num"), false);
                color = "[fe6d2d]";
                break;
            case 2:
                SetActive(GetTrans(trans, "bg_sec"), true);
                SetActive(GetTrans(trans, "label_num"), false);
                color = "[d335d1]";
                break;
            case 3:
                SetActive(GetTrans(trans, "bg_third"), true);
                SetActive(GetTrans(trans, "label_num"), false);
                color = "[0eadef]";
                break;
            default:
                SetActive(GetTrans(trans, "label_num"), true);
                SetLabel(GetTrans(trans, "label_num"), rank);
                break;
        }

        Transform nameTrans = GetTrans(trans, "label_name");
        SetActive(nameTrans, true);
        SetLabel(nameTrans, color + name);
		
		// Charm rows put the charm value in the level label and leave the value label as it was.
		// Other kinds fill both labels.
		if(state == (RankType.RT_CHARM).GetIntValue())
		{
            SetLabel(GetTrans(trans, "label_level"), color + charm);
		}
		else
		{
			SetActive(GetTrans(trans, "label_value"), true);
			SetLabel(GetTrans(trans, "label_value"), color + fight);

			SetActive(GetTrans(trans, "label_level"), true);
			SetLabel(GetTrans(trans, "label_level"), color + level);
		}
    }

    /// <summary>
    /// Opens help text for the current kind, using title and content text ids per RankType. A state
    /// with no case leaves both at 0, and nothing opens.
    /// </summary>
    protected override void ShowHelpInfoWindow()
    {
        int title = 0;
        int content = 0;
        RankType rankType = (RankType)m_rstate;
        switch (rankType)
        {
            case RankType.RT_FIGHT:
                title = 1217;
                content = 1218;
                break;
            case RankType.RT_ARENA:
                title = 1219;
                content = 1220;
                break;
            case RankType.RT_LEVEL:
                title = 1221;
                content = 1222;
                break;
            case RankType.RT_CHARM:
                title = 1223;
                content = 1224;
                break;
            case RankType.RT_CFIGHT:
                title = 1100132;
                content = 1100133;
                break;
            case RankType.RT_CBOOK:
                title = 1100134;
                content = 1100135;
                break;
            case RankType.RT_CFEAT:
                title = 1100136;
                content = 1100137;
                break;
            case RankType.RT_CKILL:
                title = 1100138;
                content = 1100139;
                break;
        }
        if (title != 0 && content != 0)
        {
            HandleHelpInfoWindow.m_title = TextData.GetText(title);
            HandleHelpInfoWindow.m_content = TextData.GetText(content);
            HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window);
        }
    }

    /// <summary>
    /// Sets the list heading and the three column headers for a kind. The defaults are the fight
    /// kind's texts, so an unlisted kind shows those. The refresh label is hidden only for
    /// RT_CBOOK.
    /// </summary>
    private void ShowRankTittleKind(int state)
    {
        int titleId = 400035;
        int first = 1227;
        int second = 2000221;
        int third = 2000222;
        RankType rankType = (RankType)state;
        switch (rankType)
        {
            case RankType.RT_FIGHT:
                titleId = 400035;
                first = 1227;
                second = 2000221;
                third = 2000222;
                break;
            case RankType.RT_ARENA:
                titleId = 400036;
                first = 1227;
                second = 2000221;
                third = 2000222;
                break;
            case RankType.RT_LEVEL:
                titleId = 400037;
                first = 1227;
                second = 2000221;
                third = 2000222;
                break;
            case RankType.RT_CHARM:
                titleId = 400038;
                first = 1227;
                second = 3719;
                third = 1105;
                break;
            case RankType.RT_CFIGHT:
                titleId = 1100121;
                first = 1100125;
                second = 1100141;
                third = 1100140;
                break;
            case RankType.RT_CBOOK:
                titleId = 1100122;
                first = 1100125;
                second = 1100126;
                third = 1100127;
                break;
            case RankType.RT_CFEAT:
                titleId = 1100123;
                first = 1227;
                second = 1100128;
                third = 1100129;
                break;
            case RankType.RT_CKILL:
                titleId = 1100124;
                first = 1227;
                second = 1100131;
                third = 1100130;
                break;
        }
        SetActive(GetTrans("label_refresh"), state != (RankType.RT_CBOOK).GetIntValue());
        SetLabel(GetTrans(m_rankItemRootTrans, "title_kind"), TextData.GetText(titleId));
        SetLabel(GetTrans("ranklabelName"), TortaDorString.LinkString("[d1ddec]", TextData.GetText(first)));
        SetLabel(GetTrans("ranklabelLv"), TextData.GetText(second));
        SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(third));
    }
}
