/*
 * Lets the player pick the cards for a lineup and saves the choice by event. Callers set the
 * static m_joinCardIDLs, m_maxSelectNum and m_type before opening. On opening, the joined IDs are
 * copied into m_selectLs and padded with 0 (an empty slot) up to m_maxSelectNum. The window then
 * splits that list into pages of five slots, draws the page dots, arrows and top slots, and builds
 * a scrollable grid of the cards for faction 0. Clicking a grid card fills the first empty slot or
 * removes the card again, and clicking a top slot removes its card. Each change rebuilds the
 * pages, jumps to the page of the changed slot and redraws the slots. The two buttons post
 * SaveSetCard or OneKeySetCard with m_type.
 */
using System.Collections.Generic;
using UnityEngine;

public class TagMatchSecWindow : TopBarRoot
{
    public delegate void CallBack();
    public static CallBack m_okBtnFunc = null;
    /// <summary>
    /// Card IDs already in the lineup. InitWindowDetail copies this list into m_selectLs, so
    /// selections made in the window do not change it.
    /// </summary>
    public static List<int> m_joinCardIDLs = new List<int>();

    TortaDorLimitScrollView m_cardState1ScrollView;                      // 卡牌视图1
    GameObject m_cardItem = null;                               // 卡牌图标
    const string m_cardItemName = "cardSelectItem";             // 卡牌图标名字
    private Transform m_scrollViewRootNode = null;              // 滚动条根节点
    Transform m_commonTrans = null;

    const int BG_WIDTH = 568;
    /// <summary>
    /// Cell size of each grid item, passed to the scroll view's Init.
    /// </summary>
    private Vector2 m_cardItemScale = new Vector2(130, 160);

    TortaDorButtonGroup m_btnGroup = null;
    TortaDorButtonGroup m_teamBtnGroup = null;

    /// <summary>
    /// One entry per slot, with 0 marking an empty slot. After InitWindowDetail it holds at least
    /// m_maxSelectNum entries.
    /// </summary>
    List<int> m_selectLs = null;                                // 已选择id列表

    /// <summary>
    /// Faction number, parsed from the prefix before '_' of the clicked faction button's name.
    /// </summary>
    int m_selectCountry = 0;                                // 当前选择的势力

    int m_openPos = 0;                                      // 界面打开时的位置
    int m_state = 0;                                        // 打开界面状态

    int m_totalCardsNum = 0;                                // 卡牌总数

    // 卡牌分页
    Dictionary<int, List<int>> m_pageCardDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// Page number starting at 1, used as the key into m_pageCardDic.
    /// </summary>
    int m_currentPage = 1;

    // 卡牌界面类型分离使用
    public static int m_type = 0;




    // 卡牌显示最大数量
    public static int m_maxSelectNum = 0;

    // 单页勾选最大数量
    private const int m_singlePageSelectNum = 5;


    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            m_state = state;
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        if (m_cardState1ScrollView != null)
        {
            // Destroys the grid items of the scroll view before the base class cleanup runs.
            m_cardState1ScrollView.ClearAndDestoryFromMemory();
        }

        base.ClearMemory();
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
        
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // 初始化按钮组
        Transform rootNode = GetTrans("btnGroupRoot");
        m_btnGroup = new TortaDorButtonGroup(rootNode, true, false);
        for (int i = 0; i < rootNode.childCount; i++)
        {
            Transform itemTrans = rootNode.GetChild(i);
            // Button names must start with a number before '_', or int.Parse throws. The label
            // text ID is that number plus 3104: a button named "2_country" shows text 3106.
            int id = int.Parse(itemTrans.name.Split('_')[0]);
            SetLabel(GetTrans(itemTrans, "use"), TextData.GetText(id + 3104));
            SetLabel(GetTrans(itemTrans, "label_unSelect"), TextData.GetText(id + 3104));
        }

        // Loaded once here and used as the template for every item in the scroll grid.
        m_cardItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardItemName);

        // 适配
        GetTrans("LeftAnchor").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenWidth() / 2, 0, 0);

        m_scrollViewRootNode = GetTrans("state1ScrollView");
        m_commonTrans = GetTrans("common");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null) { return; }

        // Names are reduced to a case name so the switch can match them. Grid items are named
        // "<id>_cardSelectItem", top slots "Hero_<id>" and faction buttons "<n>_country". The
        // handlers still receive the full name through gb.transform.
        string checkName = gb.name;
        if (checkName.Contains(m_cardItemName))
        {
            checkName = m_cardItemName;
        }
        else if (checkName.Contains("Hero"))
        {
            checkName = "Hero";
        }
        else if (checkName.Contains("country"))
        {
            checkName = "country";
        }

        switch (checkName)
        {
            case "btn_one_set":
                {
                    HandleClickOne();
                    break;
                }
            case "btn_auto_set":
                {
                    HandleClickAuto();
                    break;
                }
            case "btn_left":
                {
                    HandleClickPageBtn(false);
                    break;
                }
            case "btn_right":
                {
                    HandleClickPageBtn(true);
                    break;
                }
            case m_cardItemName:
                {
                    HandleSelectCard(gb.transform);
                    break;
                }
            case "Hero":
                {
                    CancelSelectCard(gb.transform);
                    break;
                }
            case "country":
                {
                    HandleClickBtnGroup(gb.transform);
                    break;
                }
        }
    }

    // 初始化分页Dic
    private void InitPageDic(bool autoSetPage)
    {
        // Splits m_selectLs, including its zeros, into pages of five keyed from 1. Twelve entries
        // give pages 1 and 2 with five each and page 3 with two. An empty list gives no pages.
        m_pageCardDic.Clear();
        int count = 0;
        List<int> selectLists = new List<int>();

        for (int i = 0; i < m_selectLs.Count; i++)
        {
            selectLists.Add(m_selectLs[i]);

            count++;
            if (count >= m_singlePageSelectNum)
            {
                // Using Count + 1 as the key keeps the keys running 1 to n. The list is copied, so
                // clearing selectLists afterwards does not empty the page.
                m_pageCardDic[m_pageCardDic.Count + 1] = new List<int>(selectLists.ToArray());
                selectLists.Clear();
                count = 0;
            }
        }
        if (count > 0)
        {
            m_pageCardDic[m_pageCardDic.Count + 1] = new List<int>(selectLists.ToArray());
        }

        if (autoSetPage)
        {
            // 默认设置为最后一页
            m_currentPage = m_pageCardDic.Count;
        }
    }

    // 初始化当前已选置顶卡牌
    private void InitCardRoot()
    {
        if (m_pageCardDic.ContainsKey(m_currentPage))
        {
            List<int> curCardLs = m_pageCardDic[m_currentPage];
            List<Transform> cardTransLs = new List<Transform>();
            // The loop is bounded by both the page length and the number of slot children under
            // selectHeroRoot1.
            for (int i = 0; i < curCardLs.Count && i < GetTrans("selectHeroRoot1").childCount; i++)
            {
                CCardSys.CCard item = CCardSys.Instance.GetEnableCardByID(curCardLs[i]);
                Transform cardTrans = GetTrans("selectHeroRoot1").GetChild(i);
                // The "Hero_<id>" name is what HandleWidgetClick maps to "Hero" and what
                // CancelSelectCard parses back into an ID. An empty slot becomes "Hero_0".
                cardTrans.name = "Hero_" + curCardLs[i];
                cardTransLs.Add(cardTrans);
                SetActive(cardTrans, true);
                // When no card is returned for the ID, the slot stays visible but shows no card
                // and ignores clicks.
                if (item != null)
                {
                    SetActive(GetTrans(cardTrans, "selectRoot"), true);
                    InitCard(cardTrans, item, 15);
                    SetClickable(cardTrans, true);
                }
                else
                {
                    SetActive(GetTrans(GetTrans("selectHeroRoot1").GetChild(i), "selectRoot"), false);
                    SetClickable(cardTrans, false);
                }
            }

            for (int i = 0; i < GetTrans("selectHeroRoot1").childCount; i++)
            {
                Transform cardTrans = GetTrans("selectHeroRoot1").GetChild(i);
                // The absolute slot index is i + (page − 1) × 5, and the slot is locked when that
                // index is at least m_maxSelectNum. With a maximum of 7 on page 2, slots 0 and 1
                // (5 and 6) stay open and slot 2 (7) is locked.
                SetActive(GetTrans(cardTrans, "lockRoot"), (i + ((m_currentPage - 1) * m_singlePageSelectNum)) >= m_maxSelectNum);

                // Slots this page did not fill, such as the tail of a short last page, are hidden
                // and made unclickable.
                if (!cardTransLs.Contains(cardTrans))
                {
                    SetActive(GetTrans(GetTrans("selectHeroRoot1").GetChild(i), "selectRoot"), false);
                    SetClickable(GetTrans("selectHeroRoot1").GetChild(i), false);
                }
            }
        }
    }

    private void InitWindowDetail()
    {
        InitTopBar();

        // The list is padded with zeros but never trimmed, so a joined list longer than
        // m_maxSelectNum keeps every entry.
        m_selectLs = new List<int>(m_joinCardIDLs.ToArray());
        while (m_selectLs.Count < m_maxSelectNum)
        {
            m_selectLs.Add(0);
        }

        // The order matters. Pages must exist before the dots are counted, and the current page,
        // set to the last page, must be known before slots, dots and arrows are drawn. The faction
        // 0 grid is built last.
        ClearCurSelectHeroRoot();
        InitPageDic(true);
        GetRedPoint();
        InitCardRoot();

        InitRedPoint();
        HandleSplit();

        TortaDorUITools.SetActive(GetTrans("helpBtn"), false);
    }

    // 获取小圆点
    List<Transform> m_redPointsLs = new List<Transform>();
    private void GetRedPoint()
    {
        m_redPointsLs.Clear();

        // Only children whose names contain "circle" count as dots. They appear only when there is
        // more than one page, and at most one dot per page.
        for (int i = 0; i < GetTrans("lights").childCount; i++)
        {
            if(GetTrans("lights").GetChild(i).name.Contains("circle"))
            {
                if(m_redPointsLs.Count < m_pageCardDic.Count && m_pageCardDic.Count > 1)
                {
                    SetActive(GetTrans("lights").GetChild(i) ,true);
                    SetActive(GetTrans("lights").GetChild(i).GetChild(0), true);
                    m_redPointsLs.Add(GetTrans("lights").GetChild(i));
                }
                else
                {
                    SetActive(GetTrans("lights").GetChild(i), false);
                }
            }
        }

        for (int i = 0; i < m_redPointsLs.Count; i++)
        {
            // The dots are spaced 20 apart and end at x = −15. For three dots, dX is −1, −0.5 and
            // 0, giving x = −55, −35 and −15.
            float dX = (i - (m_redPointsLs.Count - 1)) * 1.0f / 2.0f;
            m_redPointsLs[i].localPosition = new Vector3(dX * 40 - 15, -10.6f, 0f);

            UISprite uiSprite = m_redPointsLs[i].GetComponent<UISprite>();
            if (uiSprite != null)
            {
                uiSprite.width = 16;
                uiSprite.height = 16;
            }

            uiSprite = m_redPointsLs[i].GetChild(0).GetComponent<UISprite>();
            if (uiSprite != null)
            {
                uiSprite.width = 16;
                uiSprite.height = 16;
            }
        }
    }

    private void InitRedPoint()
    {
        // An arrow shows only when the neighbouring page exists, and SetNodeActive hides both
        // arrows when there are five or fewer slots.
        SetBtnRightActive(m_pageCardDic.ContainsKey(m_currentPage + 1));
        SetBtnLeftActive(m_pageCardDic.ContainsKey(m_currentPage - 1));

        for (int i = 0; i < m_redPointsLs.Count; i++)
        {
            // Dot i stands for page i + 1, and its inner child is lit only on the current page.
            if ((i + 1) == m_currentPage)
            {
                SetActive(m_redPointsLs[i].GetChild(0), true);
            }
            else
            {
                SetActive(m_redPointsLs[i].GetChild(0), false);
            }
        }
    }

    // 条件筛选
    private void HandleSplit()
    {
        // 势力选择
        for (int i = 0; i <= 4; i++)
        {
            // All five faction buttons, 0 to 4, are un-grayed. Then 0_country is clicked with
            // force set, and when ClickButton succeeds this sets the faction and builds the grid.
            SetGray(GetTrans(i + "_country"), false, false);
        }

        HandleClickBtnGroup(GetTrans("0_country"), true);
    }

    // 初始化卡牌滚动条
    private void InitCardScrollView()
    {
        m_totalCardsNum = 0;
        SetActive(m_scrollViewRootNode, true);
        // Places the common panel relative to the right screen edge.
        m_commonTrans.localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth()/2 - 284, 0f, 0f);
        // Refreshed for the current faction each time. InitCardItem reads cards from it by index.
        m_cardInfoList = CCardSys.Instance.GetEnableCardList(m_selectCountry, false);
        // The scroll view is created once, as a vertical 4×3 grid with InitCardItem as the item
        // callback. Later calls only reset the item count.
        if (m_cardState1ScrollView == null)
        {
            m_cardState1ScrollView = m_scrollViewRootNode.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_cardState1ScrollView.Init(m_scrollViewRootNode,
                m_cardItem,
                null,
                null,
                null,
                m_cardItemScale, 
                new Vector2(4, 3),
                LimitScrollViewDirection.SVD_Vertical,
                false,
                null,
                0.0f);
            m_cardState1ScrollView.SetInitItemCall(InitCardItem);
        }
        m_cardState1ScrollView.InitItemCount(m_cardInfoList.Count, true);
    }

    List<CCardSys.CCard> m_cardInfoList;

    // 按钮组点击
    private void HandleClickBtnGroup(Transform trans, bool force = false)
    {
        // The faction and grid are reloaded only when ClickButton returns true.
        if (m_btnGroup.ClickButton(trans, force))
        {
            // 阵营类型
            m_selectCountry = int.Parse(trans.name.Split('_')[0]);
            // 初始化卡牌区
            InitCardScrollView();
        }
    }

    // 初始化卡牌信息
    private void InitCardItem(Transform trans, int index)
    {
        // Ignores items whose index lies past the card list.
        if (trans == null || m_cardInfoList.Count <= index) { return; }

        CCardSys.CCard item = m_cardInfoList[index];
        // This name routes clicks to HandleSelectCard and lets the card ID be parsed back from it.
        trans.name = item.m_id + "_" + m_cardItemName;
        InitCard(trans, item, 7);
        SetLabel(GetTrans(trans, "name"), item.m_name);

        // Cards already in m_selectLs get the select_blk mark. Both branches leave the card
        // clickable and count it in m_totalCardsNum.
        if (!m_selectLs.Contains(item.m_id))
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
            m_totalCardsNum++;
        }
        
        SetCardType(trans, item);
    }

    // 处理选择
    private void HandleSelectCard(Transform trans)
    {
        // Reads the ID from the "<id>_cardSelectItem" name.
        int selectID = int.Parse(trans.name.Split('_')[0]);
        CCardSys.CCard item = CCardSys.Instance.GetEnableCardByID(selectID);
        if (!m_selectLs.Contains(selectID))
        {
            int emptyIndex = -1;
            // Full means the count of non-zero slots has reached m_maxSelectNum. The error text is
            // placed in the static content string before the tips window opens.
            if (GetSelectCount(out emptyIndex) >= m_maxSelectNum)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_CardFull);
                TortaDorWindowMgr.Instance.
                    SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                    RessType.RT_CommonWindow);
                return;
            }

            // The ID goes into the first empty slot. The pages are then rebuilt and the view moves
            // to that slot's page.
            if (emptyIndex != -1)
            {
                m_selectLs[emptyIndex] = item.m_id;
                SetActive(GetTrans(trans, "select_blk"), true);
                InitPageDic(false);
                InitCurrentPage(emptyIndex);
                InitCardRoot();
            }
        }
        else    // 取消选择
        {
            CancelSelectCard(selectID);
        }
    }

    // 获取当前选择的数量
    private int GetSelectCount(out int emptyIndex)
    {
        // Returns the count of non-zero slots and the index of the first zero. For [3, 0, 8, 0] it
        // returns 2 with emptyIndex 1, and with no zero emptyIndex stays −1.
        emptyIndex = -1;
        int count = 0;
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            if (m_selectLs[i] != 0)
            {
                count++;
            }
            else if(emptyIndex == -1)
            {
                emptyIndex = i;
            }
        }
        return count;
    }

    // 清除当前已选中置顶卡牌
    private void ClearCurSelectHeroRoot()
    {
        // Shows selectHeroRoot1, hides selectHeroRoot2, and hides the card display of every slot
        // that was showing one.
        Transform endTrans = null;
        SetActive(GetTrans("selectHeroRoot1"), true);
        SetActive(GetTrans("selectHeroRoot2"), false);
        Transform curTrans = GetTrans("selectHeroRoot1");
        for (int i = 0; i < curTrans.childCount; i++)
        {
            Transform childTrans = curTrans.GetChild(i);
            if (NGUITools.GetActive(GetTrans(childTrans, "selectRoot").gameObject))
            {
                endTrans = childTrans;
                SetActive(endTrans, true);
                SetActive(GetTrans(endTrans, "selectRoot"), false);
            }
        }
    }

    // 取消选择
    private void CancelSelectCard(Transform trans)
    {
        // Parses the ID from "Hero_<id>". A suffix that is not a number is ignored.
        string[] strLs = trans.name.Split('_');
        if (strLs.Length >= 2)
        {
            int id = 0;
            if(int.TryParse(strLs[1], out id))
            {
                CancelSelectCard(id);
            }
        }
    }

    // 取消选择
    private void CancelSelectCard(int id)
    {
        // Finds the grid item named "<id>_cardSelectItem" and hides its selection mark.
        SetActive(
            GetTrans(
                GetTrans(
                    id + "_" + m_cardItemName, true),
                "select_blk"),
            false);
        int index = 0;
        // Every slot holding the ID is cleared. index keeps the last match and stays 0 when there
        // is none, and it decides which page is shown.
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            if (m_selectLs[i] == id)
            {
                m_selectLs[i] = 0;
                index = i;
            }
        }

        InitPageDic(false);
        InitCurrentPage(index);
        InitCardRoot();
    }

    // 初始化分页位置
    private void InitCurrentPage(int index)
    {
        // Slot indexes 0 to 4 map to page 1 and 5 to 9 to page 2: index 7 gives 7 / 5 + 1 = 2.
        m_currentPage = index / m_singlePageSelectNum + 1;
        InitRedPoint();
    }

    // 处理一键编辑
    private void HandleClickOne()
    {
        // Sends the whole slot list, empty 0 entries included.
        EventSys.Instance.AddEvent(EEventType.SaveSetCard, m_type, m_selectLs);
    }

    // 处理自动编辑
    private void HandleClickAuto()
    {
        EventSys.Instance.AddEvent(EEventType.OneKeySetCard, m_type, null);
    }

    private void HandleClickPageBtn(bool next)
    {
        int pageIndex = m_currentPage;
        if (next)
        {
            pageIndex++;
        }
        else
        {
            pageIndex--;
        }

        // A page number with no entry leaves the current page unchanged. The dots and arrows are
        // refreshed either way.
        if (m_pageCardDic.ContainsKey(pageIndex))
        {
            m_currentPage = pageIndex;
            InitCardRoot();
        }
        InitRedPoint();

    }

    private void SetBtnRightActive(bool active)
    {
        SetNodeActive(GetTrans("btn_right"), active);
    }

    private void SetBtnLeftActive(bool active)
    {
        SetNodeActive(GetTrans("btn_left"), active);
    }

    private void SetCircle0Active(bool active)
    {
        SetNodeActive(GetTrans(GetTrans("circle0"), "circle"), active);
    }

    private void SetCircle5Active(bool active)
    {
        SetNodeActive(GetTrans(GetTrans("circle5"), "circle"), active);
    }

    /// <summary>
    /// 前5个卡牌槽默认被解锁，不显示点点UI。如果总数不够5个，也不显示点点UI
    /// </summary>
    private void SetNodeActive(Transform node, bool active)
    {
        // The page arrows also pass through here, so with five or fewer slots they never show.
        if (m_maxSelectNum <= 5)
        {
            SetActive(node, false);
            return;
        }
        SetActive(node, active);
    }
}
