/*
 * Shows every card relationship held by CCardSys as a scrolling list, with a summary panel of the
 * totals and bonuses that active relationships give, and lets the player activate or star up one
 * relationship at a time. CreateWindow builds the row template; InitWindow fills the summary and
 * list, and refreshScrollView copies the relationships and their sorted ids into fields that the
 * row callbacks read by id. The activate button sends a network request, and on success a
 * coroutine plays the star effects, writes the new level into CCardSys and rebuilds both panels.
 * m_canClick and m_isShowStarUpAnimal block further activation from the send until that coroutine
 * ends.
 */
using UnityEngine;
using System.Collections;
using tortador;
using System.Collections.Generic;
using zenrelin;


public class HandleFujiangBrotherWindow : WindowRoot
{
    Vector2 m_infoScrollViewScale = new Vector2(586, 170);
    Vector2 m_unactiveScrollViewScale = new Vector2(586, 135);

    /// <summary>
    /// Row template prefab, loaded once in CreateWindow and handed to the scroll view through
    /// m_cscList.
    /// </summary>
    GameObject m_cardRelationItem = null;

    GameObject m_cardUnactiveItem = null;

    UIDraggableCamera m_draggableCamera = null;

    /// <summary>
    /// Reset to zero on every refresh and not read elsewhere in this class.
    /// </summary>
    int showItemIndex = 0;

    /// <summary>
    /// Holds exactly one construct after CreateWindow, so index 0 in the scroll data and in
    /// m_splitCardShipDic refers to it.
    /// </summary>
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    TortadorMultiplyLimitScrollView m_scrollView;

    /// <summary>
    /// Replaced on each refresh with the dictionary from CCardSys, keyed by relationship id; all
    /// row drawing and click handling look entries up here by id.
    /// </summary>
    public Dictionary<int, CCardSys.CCardRelationshipItem> m_CardRelationshipList = new Dictionary<int, CCardSys.CCardRelationshipItem>();

    /// <summary>
    /// Copy of the sorted id list from CCardSys; position i gives the id for row i.
    /// </summary>
    public List<int> m_sortCardRelationshipIdList = new List<int>();

    /// <summary>
    /// Length of the "fujiang_brother_item" prefix that itemShow puts before the id in a row name,
    /// so Substring(20) on "fujiang_brother_item12" yields "12".
    /// </summary>
    private const int ITEM_NAME_LEN_WITHOUT_ID = 20;

    public Vector3 starAnimalInitPos = new Vector3(-267.3f, -59.8f, 0);

    public float starPosInteval = 36;

    bool m_isShowStarUpAnimal = false;

    private bool m_canClick = true;

    /// <summary>
    /// Row whose button was pressed; set in the success callback before adjustScrollView reads it.
    /// </summary>
    Transform TouchItemTrans;

    /// <summary>
    /// Rows grouped by construct index for itemShow; refreshScrollView fills only key 0.
    /// </summary>
    Dictionary<int, List<CCardSys.CCardRelationshipItem>> m_splitCardShipDic = new Dictionary<int, List<CCardSys.CCardRelationshipItem>>();

    /// <summary>
    /// Loads the row prefab and wraps it with itemShow as the draw callback; clearing m_cscList
    /// first keeps a single construct if this runs again.
    /// </summary>
    protected override void  CreateWindow()
    {
	    base.CreateWindow();

        m_cardRelationItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, "fujiang_brother_item", RessStorgeType.RST_Never));

        CScrollConstruct tempConstruct = new CScrollConstruct(m_cardRelationItem, m_infoScrollViewScale, 1, itemShow);

        m_cscList.Clear();
        m_cscList.Add(tempConstruct);
    }

    #region override
    /// <summary>
    /// The camera is set up before the base window opens; detail and guide cancelling happen only
    /// when opening.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module67);
        }

    }

    /// <summary>
    /// Lets the scroll view destroy its row objects along with the window's own memory cleanup.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (null != m_scrollView)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }
    }

    #endregion


    #region reg btn function

    /// <summary>
    /// Resets both click gates, so a window reopened in the middle of an animation starts usable.
    /// </summary>
    void InitWindowDetail()
    {
        m_canClick = true;
        m_isShowStarUpAnimal = false;

        showCommonPara();

        refreshScrollView();
        SetLabel(GetTrans("label_title"), TextData.GetText(3160));
        // Two frames later the list is rebuilt again with needRestPos false, so the scroll
        // position set by the first build is kept.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            refreshScrollView(false);
        }, 2);

    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Rebuilds the scroll data from the current CCardSys state; needRestPos is passed to
    /// InitVisibleView, and callers after an activation pass false so the view does not jump.
    /// </summary>
    public void refreshScrollView(bool needRestPos = true)
    {
        m_splitCardShipDic.Clear();
        m_CardRelationshipList = GameRoot.GetGameSystem<CCardSys>().getCardRelationshipList();

        //排过序的keylist
        m_sortCardRelationshipIdList.Clear();
        List<int> oldIdList = GameRoot.GetGameSystem<CCardSys>().getSortCardRelationIdList();
        for (int i = 0; i < oldIdList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(oldIdList[i]);
        }

        // The scroll view is created lazily on the first refresh and reused after that.
        if (null == m_scrollView)
        {
            m_scrollView = new TortadorMultiplyLimitScrollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, 2, GetTrans("scroll_bar"));
            m_scrollView.m_noClickWhileDrag = false;
            m_scrollView.m_hasShowd = false;
        }

        List<CScrollGet> tempCSGList = new List<CScrollGet>();
        tempCSGList.Clear();
        showItemIndex = 0;

        // The loop runs over the dictionary's count but takes ids from the sorted list, so rows
        // follow the CCardSys sort order and the sorted list must hold at least that many ids.
        for (int i = 0; i < m_CardRelationshipList.Count; i++)
        {
            CCardSys.CCardRelationshipItem tempItem = m_CardRelationshipList[m_sortCardRelationshipIdList[i]];

            // Each relationship becomes one entry for construct 0, matching the key-0 list that
            // itemShow reads.
            tempCSGList.Add(new CScrollGet(0, 1));

            if (!m_splitCardShipDic.ContainsKey(0))
            {
                m_splitCardShipDic.Add(0, new List<CCardSys.CCardRelationshipItem>());
            }
            m_splitCardShipDic[0].Add(tempItem);
        }

        m_draggableCamera = m_scrollView.getDraggableCamera();
        // Lets the scroll view clear the row names that itemShow assigns.
        m_scrollView.m_needClearName = true;
        m_scrollView.InitVisibleView(tempCSGList,needRestPos);

    }

    /// <summary>
    /// Fills the summary panel: a count of active relationships out of the total, the total power
    /// bonus, a fixed list of attribute names, and one bonus line for each attribute.
    /// </summary>
    public void showCommonPara()
    {


        SetLabel(GetTrans("txt_left_title_name"), TextData.GetText(4101));
        // The bracketed hex is a color tag for the label, so the count reads as "active/total" in
        // that color.
        SetLabel(GetTrans(GetTrans("txt_left_title_name"), "txt_num"), "[" + "0eef48" + "]" + GameRoot.GetGameSystem<CCardSys>().getActivedCardRelationNum() + "/" + GameRoot.GetGameSystem<CCardSys>().getCardRelationshipList().Count);
        SetLabel(GetTrans("txt_power"), GameRoot.GetGameSystem<CCardSys>().getAllRelationAddPower().ToString());

        SetLabel(GetTrans("txt_attr_name"), TextData.GetText(4102));
        string attrName =
            TextData.GetText(4104) + "\n" +
            TextData.GetText(4105) + "\n" +
            TextData.GetText(4106) + "\n" +
            TextData.GetText(4107) + "\n" +
            TextData.GetText(4108) + "\n" +
            TextData.GetText(4109) + "\n" +
            TextData.GetText(4110);
        SetLabel(GetTrans("txt_attr_root"), attrName);

        Dictionary<CardRelationProperty, int> ratioDict = GameRoot.GetGameSystem<CCardSys>().getCurAllRelationAddRatioValue();
        // The attribute totals are derived from the ratio dictionary, and the loop below expects
        // elemDict to hold every key of ratioDict.
        Dictionary<CardRelationProperty, int> elemDict = GameRoot.GetGameSystem<CCardSys>().getCurAllRelationAddAttrValue(ratioDict);

        string ratioStr = "";

        foreach (CardRelationProperty key in ratioDict.Keys)
        {
            // Ratios are stored in tenths of a percent, so a stored 25 prints as 2.5%.
            float tempPer = ratioDict[key] / 10.0f;
            ratioStr += "[" + "f6f5ff" + "]" + "+" + elemDict[key] + "[" + "4be432" + "]" + "(" + tempPer + "%)" + "\n";
        }

        SetLabel(GetTrans("txt_ratio_root"), ratioStr);
    }

    /// <summary>
    /// Draw callback for the scroll view. A relationship whose open level is above the account
    /// level gets the locked layout; otherwise it gets the full info. The row is then renamed to
    /// the prefix plus the id, which the click handlers parse back.
    /// </summary>
    public void itemShow(Transform trans, int key_index, int index)
    {

        if (true == m_splitCardShipDic.ContainsKey(key_index))
        {
            if (m_splitCardShipDic[key_index][index].m_openLevel <= GameRoot.GetGameSystem<CAccMgr>().Level)
            {
                showItemInfo(trans, m_splitCardShipDic[key_index][index].m_ID);
            }
            else
            {
                showNotOpen(trans, m_splitCardShipDic[key_index][index].m_ID);
            }

            trans.name = "fujiang_brother_item" + m_splitCardShipDic[key_index][index].m_ID;

        }
    }


    /// <summary>
    /// Locked layout: name greyed, the required open level shown in red, star, button and level
    /// widgets hidden, and one unknown-card placeholder for each card in the relationship.
    /// </summary>
    public void showNotOpen(Transform trans, int relationId)
    {
        SetLabel(GetTrans(trans, "txt_relation_name"), m_CardRelationshipList[relationId].m_name);
        SetGray(GetTrans(trans, "txt_relation_name"), true);

        SetLabel(GetTrans(trans, "txt_group_name"), "[" + "f82b2b" + "]" + "(" + TextData.GetText(4113, new string[] { "" + m_CardRelationshipList[relationId].m_openLevel }) + ")");

        SetActive(GetTrans(trans, "star_root"), false);
        SetActive(GetTrans(trans, "btn_active"), false);
        SetActive(GetTrans(trans, "bg_note"), false);
        SetActive(GetTrans(trans, "txt_next_level"), false);
        SetActive(GetTrans(trans, "ico_mark"), false);
        SetActive(GetTrans(trans, "txt_cur_level"), false);

        SetGray(trans, true);

        SetGray(GetTrans(trans, "txt_relation_name"), true);

        for (int i = 0; i < m_CardRelationshipList[relationId].m_cardIdList.Count; i++)
        {
            Transform tempCardHero = GetTrans(trans, "hero_" + i);

            SetActive(tempCardHero, true);

            SetActive(GetTrans(tempCardHero, "ico_head"), false);

            SetActive(GetTrans(tempCardHero, "ico_unknow"), true);

            SetQulity(GetTrans(tempCardHero, "ico_frame"), 0);

            SetUntouched(tempCardHero);
        }

        // Rows have five hero slots, hero_0 to hero_4; slots beyond this relationship's card count
        // are hidden.
        for (int i = m_CardRelationshipList[relationId].m_cardIdList.Count; i < 5; i++)
        {
            Transform tempCardHero = GetTrans(trans, "hero_" + i);

            SetActive(tempCardHero, false);
        }
    }

    /// <summary>
    /// Full layout for an open relationship: name, card names, the current bonus text, card heads,
    /// button state and the star label.
    /// </summary>
    public void showItemInfo(Transform trans, int relationId)
    {

        // All five star effects end inactive, so a reused row shows none until adjustScrollView
        // turns one on.
        for (int i = 1; i <= 5; i++)
            SetActive(GetTrans(trans, "fx_ui_peltevo_xingxing" + i), true);

        for (int i = 1; i <= 5; i++)
            SetActive(GetTrans(trans, "fx_ui_peltevo_xingxing" + i),false);

        SetLabel(GetTrans(trans, "txt_relation_name"), m_CardRelationshipList[relationId].m_name);

        SetGray(GetTrans(trans, "txt_relation_name"), false);
        SetLabel(GetTrans(trans, "txt_group_name"), GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(relationId));

        SetActive(GetTrans(trans, "star_root"), true);
        SetActive(GetTrans(trans, "btn_active"), true);
        SetActive(GetTrans(trans, "bg_note"), true);
        SetActive(GetTrans(trans, "txt_cur_level"), true);

        SetGray(trans, false);

        SetGray(GetTrans(trans, "txt_relation_name"),false);

        //当前的属性

        int color = 0;
        // When the stored star level is not yet active, the bonus shown is for the lowest star
        // level the relationship can take, the same level HandleBtnActiveClick requests in that
        // state.
        if (m_CardRelationshipList[relationId].m_curStarLevelIsActived == 0)
        {
            color = GameRoot.GetGameSystem<CCardSys>().findMinStarLevelOfRelation(relationId); ;
        }
        else
        {
            color = m_CardRelationshipList[relationId].m_starLevel;
        }

        SetLabel(GetTrans(trans, "txt_cur_level"),
            GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId,color));




        showCard(trans, relationId);

        showBtnActive(trans, relationId);

        Transform starLevelTran = GetTrans(GetTrans(trans, "star_root"), "txt_star_level");

        // A relationship still at star level 1 and not yet active shows no stars at all.
        if (m_CardRelationshipList[relationId].m_starLevel == 1 && m_CardRelationshipList[relationId].m_curStarLevelIsActived == 0)
        {
            SetLabel(starLevelTran, "");
        }
        else
        {
            string starLevel = GetEquipStarText(m_CardRelationshipList[relationId].m_starLevel);
            SetLabel(starLevelTran, starLevel);

        }
    }

    /// <summary>
    /// Switches a label between two fixed colors; null transforms or transforms without a UILabel
    /// are ignored.
    /// </summary>
    void SetLevelLabelState(Transform trans, bool active)
    {
        if (null == trans)
        {
            return;
        }

        UILabel label = trans.GetComponent<UILabel>();

        if (null == label)
        {
            return;
        }

        if (active)
        {
            label.color = new Color(255.0f, 255.0f, 255.0f, 255.0f);

        }
        else
        {
            label.color = new Color(0.0f, 0.0f, 0.0f, 255.0f);

        }
    }

    /// <summary>
    /// Sets the activate button for one row. At star level 15 or above only the mark icon shows.
    /// Otherwise the button is enabled and ungreyed only when checkRelationIsActived passes for the
    /// level a press would request.
    /// </summary>
    public void showBtnActive(Transform trans, int relationId)
    {

        if (m_CardRelationshipList[relationId].m_starLevel >= 15)
        {
            SetActive(GetTrans(trans, "ico_mark"), true);

            SetActive(GetTrans(trans, "btn_active"), false);
            return;
        }


        SetActive(GetTrans(trans, "btn_active"), true);
        SetActive(GetTrans(trans, "ico_mark"), false);
        // Current level active: the button targets the next level, and the note shows that level's
        // bonus in grey.
        if (m_CardRelationshipList[relationId].m_curStarLevelIsActived == 1)//已经激活了当前的星级，可以显示与或者激活下一星级
        {

            SetLabel(GetTrans(GetTrans(trans, "btn_active"), "btn_title"), TextData.GetText(4114));
            SetActive(GetTrans(trans, "bg_note"), true);
            SetActive(GetTrans(trans, "txt_next_level"), true);
            SetLabel(GetTrans(trans, "txt_next_level"),
                "[a1a1a1]" + TextData.GetText(4111) + GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId, (m_CardRelationshipList[relationId].m_starLevel + 1)));

            if (GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, (m_CardRelationshipList[relationId].m_starLevel + 1)))
            {
                SetGray(GetTrans(trans, "btn_active"), false);
                GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = true;

            }
            else
            {

                SetGray(GetTrans(trans, "btn_active"), true);
                GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = false;
            }

        }
        else
        {
            // Level 1 and not active: the button activates level 1 itself, so there is no
            // next-level note.
            if (m_CardRelationshipList[relationId].m_starLevel == 1)
            {
                SetLabel(GetTrans(GetTrans(trans, "btn_active"), "btn_title"), TextData.GetText(4112));
                {
                    SetActive(GetTrans(trans, "bg_note"), false);
                    SetActive(GetTrans(trans, "txt_next_level"), false);
                }

                if (GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, m_CardRelationshipList[relationId].m_starLevel))
                {
                    SetGray(GetTrans(trans, "btn_active"), false);
                    GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = true;

                }
                else
                {
                    SetGray(GetTrans(trans, "btn_active"), true);
                    GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = false;

                }
            }
            else
            {
                // Above level 1 but not active: it uses the same next-level text and check as the
                // active case, without the grey color tag.
                SetLabel(GetTrans(GetTrans(trans, "btn_active"), "btn_title"), TextData.GetText(4114));
                {
                    SetActive(GetTrans(trans, "bg_note"), true);
                    SetActive(GetTrans(trans, "txt_next_level"), true);
                }
                SetLabel(GetTrans(trans, "txt_next_level"),
                    TextData.GetText(4111) + GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId, (m_CardRelationshipList[relationId].m_starLevel + 1)));

                if (GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, (m_CardRelationshipList[relationId].m_starLevel + 1)))
                {
                    SetGray(GetTrans(trans, "btn_active"), false);
                    GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = true;

                }
                else
                {

                    SetGray(GetTrans(trans, "btn_active"), true);
                    GetTrans(trans, "btn_active").GetComponent<BoxCollider>().enabled = false;
                }

            }
        }




    }

    /// <summary>
    /// Draws hero_0 onward for each card id. Owned cards show their icon, star text and advance
    /// frame; cards not owned show the icon from the card state table, greyed, with no stars and
    /// the base frame.
    /// </summary>
    public void showCard(Transform trans, int relationId)
    {
        List<int> relationCardId = m_CardRelationshipList[relationId].m_cardIdList;

        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();

        for (int i = 0; i < relationCardId.Count; i++)
        {
            Transform tempCardHero = GetTrans(trans, "hero_" + i);

            SetActive(tempCardHero, true);

            CCardSys.CCard tempCard = CCardSys.Instance.GetEnableCardByID(relationCardId[i]);

            SetActive(GetTrans(tempCardHero, "ico_head"), true);

            SetActive(GetTrans(tempCardHero, "ico_unknow"), false);

            if (tempCard != null)
            {
                SetGray(GetTrans(tempCardHero, "ico_head"), false);

                SetSprite(GetTrans(tempCardHero, "ico_head"), tempCard.m_icon);

                string starString = GetEquipStarText(tempCard.m_starLevel);
                SetLabel(GetTrans(tempCardHero, "star_level"), starString);

                SetCardQulity(GetTrans(tempCardHero, "ico_frame"), tempCard.m_advLevel);
            }
            else
            {
                //没有拥有，颜色置灰
                CardState cardStae = (CardState)rsys.GetEntry<ResCardStateList>(relationCardId[i]);

                SetGray(GetTrans(tempCardHero, "ico_head"), true);

                SetLabel(GetTrans(tempCardHero, "star_level"), "");
                SetSprite(GetTrans(tempCardHero,"ico_head"), cardStae.icon);
                SetCardQulity(GetTrans(tempCardHero, "ico_frame"), 0);

            }
        }

        for (int i = relationCardId.Count; i < 5; i++)
        {
            Transform tempCardHero = GetTrans(trans, "hero_" + i);

            SetActive(tempCardHero, false);
        }
    }

    #endregion

    #region click btn react function
    /// <summary>
    /// Clicks are dropped while a request or animation is in progress. Any widget whose name
    /// contains "hero" is routed as a hero slot, since the slots are named hero_0 to hero_4.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {

        if (!CheckBtnCanClick(gb) || !m_canClick)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null) return;
        string name = gb.transform.name;
        if (name.Contains("hero"))
        {
            name = "hero";
        }
        switch (name)
        {
            case "btn_close":
                {
                    InitWindow(false);
                }                
                break;
            case "btn_active":
                {

                    // The button is ignored while the star-up coroutine is running.
                    if (false == m_isShowStarUpAnimal)
                    {
                        HandleBtnActiveClick(gb);
                    }
                }
                break;
            case "hero":
                {
                    OnClickHeroItem(gb.transform);
                }
                break;
            default:
                return;
        }
    }
    /// <summary>
    /// The slot's parent is the row, named prefix plus id, and the slot index is the last character
    /// of the slot name: parent "fujiang_brother_item7" and slot "hero_3" give relationship 7, card
    /// index 3. The card's state entry then opens the item info window.
    /// </summary>
    void OnClickHeroItem(Transform trans)
    {
        if (null == trans || null == trans.parent)
        {
            return;
        }

        int tempItemId = int.Parse(trans.parent.name.Substring(ITEM_NAME_LEN_WITHOUT_ID));

        int clickHeroId = int.Parse(trans.name.Substring(trans.name.Length - 1));

        List<int> tempCardIdList = m_CardRelationshipList[tempItemId].m_cardIdList;

        if (null == tempCardIdList)
        {
            return;
        }

        CardState temCardState = (CardState)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(tempCardIdList[clickHeroId]));

        if (null == temCardState)
        {
            return;
        }

        PackInfoWindow.InitWithId(temCardState.itermid);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window);
    }

    /// <summary>
    /// The button's parent is the row root, so its name gives the relationship id. An inactive
    /// level requests the lowest star level, and an active one requests the current level plus one,
    /// matching what showBtnActive displays.
    /// </summary>
    void HandleBtnActiveClick(GameObject gb)
    {
        if (null == gb || null == gb.transform || null == gb.transform.parent)
        {
            return;
        }

        Transform btnParent = gb.transform.parent;

        int tempItemId = int.Parse(btnParent.name.Substring(ITEM_NAME_LEN_WITHOUT_ID));

        if (m_CardRelationshipList[tempItemId].m_curStarLevelIsActived == 0)
        {
            int color = GameRoot.GetGameSystem<CCardSys>().findMinStarLevelOfRelation(tempItemId);
            sendStartFightReq(tempItemId, color, btnParent.transform);
        }
        else
        {
            sendStartFightReq(tempItemId, m_CardRelationshipList[tempItemId].m_starLevel + 1, btnParent.transform);
        }


    }

    /// <summary>
    /// Sends the activation request and disables clicks. Success hides the button, records the
    /// event, stores the row, id and target level in fields, and starts the animation; failure only
    /// restores clicking.
    /// </summary>
    void sendStartFightReq(int relationId, int starLevel, Transform trans)
    {
        m_canClick = false;

        CSPackageBody _body = new CSPackageBody();
        CSFetterActiveReq req = new CSFetterActiveReq();

        FetterInfo fetInfo = new FetterInfo();

        fetInfo.id = relationId;
        fetInfo.star = starLevel;

        req.active_fetter = fetInfo;
        _body.fetterActiveReq = req;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FETTER_ACTIVE,
                                            _body,
                                            (msg) =>
                                            {
                                                SetActive(GetTrans(trans, "btn_active"), false);
                                                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);

                                                TouchItemTrans = trans;
                                                TouchItemId = relationId;
                                                wantStarLevel = starLevel;
                                                // Started by method name, so renaming
                                                // adjustScrollView requires changing this string
                                                // too.
                                                StartCoroutine("adjustScrollView");
                                            },
                                            () =>
                                            {
                                                m_canClick = true;
                                            }, true);


    }
    /// <summary>
    /// Relationship id for the running animation, set in the success callback.
    /// </summary>
    int TouchItemId = -1;

    /// <summary>
    /// Star level that was requested, read by adjustScrollView.
    /// </summary>
    int wantStarLevel = 1;

    /// <summary>
    /// Plays the star-up effect and then commits the result. relationItem is read before
    /// updateRelationLevel, so it still holds the old level. Each step waits 0.3 s, and after the
    /// data update a further 0.8 s passes before the list is rebuilt and clicks are allowed again.
    /// </summary>
    IEnumerator adjustScrollView()
    {
        m_isShowStarUpAnimal = true;

        CCardSys.CCardRelationshipItem relationItem = GameRoot.GetGameSystem<CCardSys>().getRelationInfo(TouchItemId);

        int oldStarLevel = relationItem.m_starLevel;


        int upStarNum = wantStarLevel - oldStarLevel;

        // For a relationship that is not yet active, every star from 1 to the requested level is
        // animated. For example, a request for 3 runs i = 1..3 and shows levels 1, 2, 3.
        if (relationItem.m_curStarLevelIsActived == 0)
        {
            upStarNum = wantStarLevel;
        }

        //播放升级动画
        if (upStarNum > 1 || relationItem.m_curStarLevelIsActived == 0)
    {
            // The label shows wantStarLevel - upStarNum + i, so an active jump from 2 to 5 shows
            // 3, 4, 5.
            for (int i = 1; i <= upStarNum; i++)
    {
                string starString;
                {
                    starString = GetEquipStarText(wantStarLevel - upStarNum + i);
                    SetLabel(GetTrans(GetTrans(TouchItemTrans, "star_root"), "txt_star_level"), starString);
                }
                PlayUISound(EnumCommonSounds.ES_StarFall);

                int tempAnimalPos = i;

                if (relationItem.m_curStarLevelIsActived == 0)
               {
                }
                else
                {
                    tempAnimalPos = oldStarLevel + i;
                }

                // Five effect slots cycle with the level: 7 maps to slot 2 and 10 maps to slot 5,
                // because a remainder of 0 becomes 5.
                tempAnimalPos = (tempAnimalPos) % 5 == 0 ? 5 : (tempAnimalPos) % 5;

                Transform tempFxTrans = GetTrans(TouchItemTrans, "fx_ui_peltevo_xingxing" + tempAnimalPos);

                // Turning the effect off and on again restarts it even if it was already active.
                SetActive(tempFxTrans,false);
                SetActive(tempFxTrans, true);


                yield return new WaitForSeconds(0.3f);

            }

            
        }
    else
        {
            // A single-level step on an active relationship plays just the slot for the new level,
            // for example level 4 uses slot 4.
            PlayUISound(EnumCommonSounds.ES_StarFall);
            int tempAnimalPos = wantStarLevel % 5 == 0 ? 5 : (wantStarLevel) % 5;


            Transform tempFxTrans = GetTrans(TouchItemTrans, "fx_ui_peltevo_xingxing" + tempAnimalPos);

            SetActive(tempFxTrans, false);
            SetActive(tempFxTrans, true);

            yield return new WaitForSeconds(0.3f);
        }

        string starString2 = GetEquipStarText(wantStarLevel);
        SetLabel(GetTrans(GetTrans(TouchItemTrans, "star_root"), "txt_star_level"), starString2);

        //数据本地化
        GameRoot.GetGameSystem<CCardSys>().updateRelationLevel(TouchItemId, wantStarLevel);

        // Player data is refreshed except when CheckIsCountryBorder returns true.
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            CPlayer.updatePlayerData();
        }

        // Notifies listeners that attack combat value from the card system changed.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);

        showCommonPara();

        yield return new WaitForSeconds(0.8f);
        refreshScrollView(false);
        m_isShowStarUpAnimal = false;
        m_canClick = true;

    }

    #endregion

    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Keeps the scroll bar in step with the view every frame once the view exists.
    /// </summary>
    void Update()
    {
        if (null != m_scrollView)
        {
            m_scrollView.UpdateProgressBar();
        }

    }

    /// <summary>
    /// Forwards LateUpdate to the scroll view, which is not itself a component.
    /// </summary>
    void LateUpdate()
    {
        if (null != m_scrollView)
        {
            m_scrollView.LateUpdate();
        }
    }

}
