/*
 * Drives a window that lists peerage ranks in a vertical scroll list and shows the selected rank's
 * attributes, title, salary items and progress toward the next rank, and lets the player claim
 * salary or upgrade. Opening the window builds the player model and starts a coroutine that waits
 * briefly, then fills the list and selects the player's own rank. It also requests rank data whose
 * callback sets the salary button. Clicks are routed by object name to selection, salary or
 * upgrade handlers. Peerage ids start at 1 and map to list index id - 1, and list items are
 * renamed "peerage_<id>" so clicks and lookups can find them by id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;




public class HandleCountryPeerageWindow : TopBarRoot
{
    #region
    //scrollview for left list
    private TortaDorScollView m_peerageScrollView;
    /// <summary>
    /// Item template loaded in CreateWindow. It is handed to both the construct list and the scroll
    /// view, and ClearMemory releases it by m_peerageScrollViewItemName.
    /// </summary>
    private GameObject m_peerageScrollViewItem;
    private string m_peerageScrollViewItemName = "peerageItem";
    /// <summary>
    /// Item size, passed to both the construct and the scroll view.
    /// </summary>
    private Vector2 m_peerageScrollViewScale = new Vector2(130, 77);
    private List<CScrollConstruct> m_peerageScrollViewCSCList;

    /// <summary>
    /// Rank the window treats as the player's own. It is raised from 0 to 1 on open so that players
    /// without a peerage see rank 1 selected. RefreshLevelUpState reads it as the previous rank
    /// before overwriting it.
    /// </summary>
    private int m_currentPeerage;
    /// <summary>
    /// Id of the highlighted rank, or -1 until the first selection. SelectView steps from this
    /// value.
    /// </summary>
    private int m_currentSelectIndex = -1;
    private Transform m_currentSelectTrans;
    /// <summary>
    /// List items in display order: index i holds peerage id i + 1, so Count is also the highest
    /// peerage id.
    /// </summary>
    private List<Transform> m_peerageTransList = new List<Transform>();

    private Transform m_expTrans;
    private Transform m_attribute;
    private Transform m_salary;
    private Transform m_lock;
    private Transform m_titles;
    private Transform m_smallTitles;
    private Transform m_levelUp;
    private Transform m_scrollViewRoot;
    private Transform m_salaryAdditionLabel;


    #endregion

    #region init

    /// <summary>
    /// Opening builds the UI and top bar and asks for rank data. Closing detaches the salary
    /// callback and may stop coroutines. The attribute caption is set in both cases.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitUIElement();
            InitTopBar();

            // The callback reads PeerageSalary only after the rank data arrives, so the button
            // shows whether salary was already claimed.
            RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY_BOOK, 1, ()=>
            {
                SetSalaryState(CCountrySys.Instance.PeerageSalary);
            });
        }
        else
        {
            // Removes the handler installed in InitUIElement, so a later salary success no longer
            // updates this closed window.
            CCountrySys.Instance.OnGetSalaySuc = null;
            // Coroutines are stopped when either real-time memory-clearing flag is false, and are
            // left running only when both are true.
            if ((!GameRoot.Clear_Memory_RealTime) || (!Constants.CLEAR_MEMORY_REALTIME))
            {
                StopAllCoroutines();
            }
        }
        
        SetLabel(GetTrans(GetTrans("attribute"), "lable"), TextData.GetText(5000024));
       
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_expTrans = GetTrans("exp");
        m_attribute = GetTrans("attribute");
        m_salary = GetTrans("salaryItem");
        m_lock = GetTrans("unlock");
        m_titles = GetTrans("titles");
        m_smallTitles = GetTrans("titles_small");
        m_levelUp = GetTrans("levelup");
        m_scrollViewRoot = GetTrans("peerage_scroll_view_root");
        // Loaded with the RST_Never storage type. ClearMemory removes the instance under the same
        // name.
        m_peerageScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_peerageScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_peerageScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct peerageConstruct = new CScrollConstruct(m_peerageScrollViewItem, m_peerageScrollViewScale, 1);
        m_peerageScrollViewCSCList.Add(peerageConstruct);
    }

    /// <summary>
    /// Releases the scroll view's items, destroys the model objects that InitPlayerModel placed
    /// under PlayerControl, and drops the item template.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_peerageScrollView != null)
        {
            m_peerageScrollView.ClearAndDestoryFromMemory();
        }
        Transform playerControl = GetTrans("PlayerControl");
        if (playerControl != null)
        {
            // Destroy takes effect at the end of the frame, so childCount stays stable and
            // indexing by i reaches every child.
            for (int i = 0; i < playerControl.childCount; ++i)
            {
                Transform child = playerControl.GetChild(i);
                if (child != null)
                {
                    GameObject.Destroy(child.gameObject);
                }
            }
        }
        m_peerageScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_peerageScrollViewItemName);
    }

    private void InitUIElement()
    {
        // Reset so that a reopened window does not start SelectView from a stale rank.
        m_currentSelectIndex = -1;
        SetActive(GetTrans("fx_ui_jiesuochenggong"), false);
        SetActive(GetTrans("fx_ui_jueweishengji"), false);
        InitPlayerModel();
        // The coroutine waits before reading m_currentPeerage, so the assignment below is in place
        // by the time SwitchPeerageSelect uses it.
        StartCoroutine(RefreshLeftScroll());
        m_currentPeerage = CCountrySys.Instance.Peerage;
        // Peerage 0 means no rank yet. Selecting rank 1 makes RefreshPeerageInfo offer the
        // activate button.
        if (m_currentPeerage == 0)
        {
            m_currentPeerage = 1;
        }
        SetSalaryState(false);
        // The country system calls this delegate with the claimed state, which sets the button
        // label and grey state.
        CCountrySys.Instance.OnGetSalaySuc = SetSalaryState;
    }

    IEnumerator RefreshLeftScroll()
    {
        // Short delay before the list is built.
        yield return new WaitForSeconds(0.1f);
        InitScroll();
        RefreshScrollView();
        // Passes true for both the salary refresh and the instant jump, so the first view fills
        // the salary panel and snaps without animation.
        SwitchPeerageSelect(m_currentPeerage, true, true);
        yield return null;
    }

    void InitScroll()
    {
        // The scroll view is created once and reused on later opens.
        if (NullUtil.IsNull(m_peerageScrollView))
        {
            // SetCurrentShow is passed as the item callback and has an empty body.
            m_peerageScrollView = new TortaDorScollView(m_scrollViewRoot, m_peerageScrollViewItem, m_peerageScrollViewScale, ScrollViewDirection.SVD_Vertical, 1, SetCurrentShow);
            m_peerageScrollView.m_hasShowd = false;
            m_peerageScrollView.m_noClickWhileDrag = false;
            (m_peerageScrollView.getDraggableCamera() as TortaDorDraggableCamera).m_bFirstAdpt = true;
        }
    }

    #endregion

    #region onclick
    /// <summary>
    /// Dispatches on the clicked object's name. Only the six names below trigger an action; null or
    /// unknown objects do nothing beyond the base handling.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        string name = gb.name;
        switch (name)
        {
            case "bg_blk":
                {
                    // Clicking the background closes the window through the close path of
                    // InitWindow.
                    InitWindow(false, 0);
                    break;
                }
            case "icoTop":
                {
                    // icoTop sits inside a list item named "peerage_<id>", and OnItemClicked reads
                    // the id from that parent.
                    OnItemClicked(gb);
                    break;
                }
            case "viewUp":
                {
                    SelectView(true);
                    break;
                }
            case "viewDown":
                {
                    SelectView(false);
                    break;
                }
            case "salary":
                {
                    GetSalary();
                    break;
                }
            case "levelup":
                {
                    OnPeerageLevelUp();
                    break;
                }
            default:
                break;
        }
    }
    #endregion


    void RefreshScrollView()
    {
        // Asks for one item per map entry and then reads m_peerageMap[i + 1]. This requires the
        // map keys to run from 1 to Count without gaps.
        m_peerageTransList = m_peerageScrollView.GetScrollView(CCountrySys.Instance.m_peerageMap.Count);
        for (int i = 0; i < m_peerageTransList.Count; ++i)
        {
            int id = i + 1;
            Transform item = m_peerageTransList[i];
            CountryPeerageData data = CCountrySys.Instance.m_peerageMap[id];
            // The "peerage_" prefix is eight characters, which OnItemClicked strips with
            // Substring(8). RefreshItemState and RefreshLevelUpState look items up by this name.
            item.name = "peerage_" + data.m_id;
            // Resets only x to 0 and keeps the y and z positions the scroll view assigned.
            item.localPosition = new Vector3(0, item.localPosition.y, item.localPosition.z);
            RefreshItemSelect(item, data);
        }
    }

    /// <summary>
    /// Shows the "current" marker only on the player's own rank, writes the rank name to both
    /// labels and hides the highlight. The highlight is shown again only through RefreshItemState.
    /// </summary>
    void RefreshItemSelect(Transform trans, CountryPeerageData data)
    {
        int currentPeerage = CCountrySys.Instance.Peerage;
        string peerageName = data.m_peerage;

        if (currentPeerage == data.m_id)
        {
            SetActive(GetTrans(trans, "current"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "current"), false);
        }
        SetLabel(GetTrans(trans, "label"), peerageName);

        SetLabel(GetTrans(GetTrans(trans, "select"), "label"), peerageName, true);
        SetActive(GetTrans(trans, "select"), false);
    }

    void SetCurrentShow(Transform trans, int key_index, int index)
    {

    }

    /// <summary>
    /// Moves the selection by two ranks and clamps to the valid range. For example, from rank 2
    /// going up gives 0, which becomes 1; from rank 9 going down with 10 items gives 11, which
    /// becomes 10.
    /// </summary>
    void SelectView(bool isUp)
    {
        int id = m_currentSelectIndex;
        if (isUp)
        {
            id -= 2;
        }
        else
        {
            id += 2;
        }

        if (id < 1)
        {
            id = 1;
        }
        else if (id > m_peerageTransList.Count)
        {
            id = m_peerageTransList.Count;
        }
        SwitchPeerageSelect(id, false);
    }


    /// <summary>
    /// Ids outside 1..Count are ignored. Otherwise the camera scrolls to the item, the detail panel
    /// is filled and the highlight moves.
    /// </summary>
    void SwitchPeerageSelect(int id, bool refreshSalary, bool immediately = false)
    {
        int peerageId = id;
        int index = peerageId - 1;
        if (index < 0 || index >= m_peerageTransList.Count)
        {
            return;
        }

        (m_peerageScrollView.getDraggableCamera() as TortaDorDraggableCamera).JumpTo(m_peerageTransList[index].gameObject, immediately);
        RefreshPeerageInfo(peerageId, refreshSalary);
        RefreshItemState(peerageId);
    }

    void RefreshPeerageInfo(int peerageId, bool isRefreshSalary)
    {
        var peerageMap = CCountrySys.Instance.m_peerageMap;
        if (!peerageMap.ContainsKey(peerageId))
        {
            return;
        }
        CountryPeerageData data = peerageMap[peerageId];
        int myPeerage = CCountrySys.Instance.Peerage;
        int currentFeat = CCountrySys.Instance.TotalFeat;
        int levelUpFeat = CCountrySys.Instance.GetLevelUpFeats(peerageId);
        // A player without a peerage who is viewing rank 1 gets the levelup button with activate
        // text. Pressing it requests Peerage + 1, which is rank 1.
        if (CCountrySys.Instance.Peerage == 0 && peerageId == 1)
        {
            SetActive(m_levelUp, true);
            SetActive(m_expTrans, false);
            SetActive(m_lock, false);
            SetLabel(GetTrans(m_levelUp, "label"), TextData.GetText(EnumText.CountryPeerageActivate));
        }
        else if ((peerageId == myPeerage) && (peerageId != m_peerageTransList.Count)) //当前爵位 并且不等于最高爵位爵位状态
        {
            // Example: 350 feats against 500 needed shows "350/500" and sets the slider to 0.7.
            // The float cast keeps the division from truncating to 0.
            if (currentFeat < levelUpFeat) //功勋不满足
            {
                SetActive(m_levelUp, false);
                SetActive(m_expTrans, true);
                SetActive(m_lock, false);
                string percent = currentFeat.ToString() + "/" + levelUpFeat;
                SetLabel(GetTrans(m_expTrans, "num"), percent);
                m_expTrans.GetComponent<UISlider>().value = currentFeat / (float)levelUpFeat;
            }
            else
            {
                // Enough feats: the levelup button replaces the progress bar.
                SetActive(m_lock, false);
                SetActive(m_expTrans, false);
                SetActive(m_levelUp, true);
                SetLabel(GetTrans(m_levelUp, "label"), TextData.GetText(EnumText.CountryPeerageUp));
            }
        }
        else
        {
            SetActive(m_levelUp, false);
            SetActive(m_expTrans, false);
            SetActive(m_lock, true);
            string status;
            // Ranks above the player's are shown red as locked. Lower ranks, and the player's own
            // rank when it is the highest, are shown green as unlocked.
            if (myPeerage < peerageId)
            {
                status = "[f82b2b]" + TextData.GetText(EnumText.CountryPeerageLock);
            }
            else
            {
                status = "[4be432]" + TextData.GetText(EnumText.CountryPeerageUnLock);
            }
            SetLabel(GetTrans(m_lock, "label"), status);
        }
        // Colour tag followed by attack, max HP, crit and score, one per line.
        string attributeStr = TortaDorString.LinkString("[0eef48]", "+",
                                                      data.m_attack, "\n",
                                                      "+", data.m_maxHp, "\n", "+", data.m_crit, "\n", "+", data.m_score);
        SetLabel(GetTrans(GetTrans("attribute"), "num"), attributeStr);
        SetLabel(GetTrans("zdl_root"), data.m_score);
        // Arrow and item navigation pass false, so the salary panel keeps the items of the last
        // rank shown with true, which is the player's rank on open or after an upgrade.
        if (isRefreshSalary)
        {
            List<zenrelin.Item> items = data.m_salary;
            for (int i = 0; i < items.Count; ++i)
            {
                zenrelin.ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(items[i].id) as ResItem;
                string salaryName = "salary" + i;
                Transform trans = GetTrans(m_salary, salaryName);
                string countText = items[i].num.ToString();
                // Item id 100000 has its count formatted by GetShowNumber with 1000000, instead of
                // the plain number.
                if (items[i].id == 100000)
                {
                    countText = GetShowNumber(items[i].num, 1000000);
                }
                SetLabel(GetTrans(trans, "num"), countText);
                SetSprite(GetTrans(trans, "strengh"), item.icon1);
            }

            // The bonus label sits under the first salary slot only.
            Transform salaryItem = GetTrans(GetTrans(m_salary, "salary0"), "lables");
            int addition = CCountrySys.Instance.GetCountrySalaryAddition(CCountrySys.Instance.m_countryInfo.m_country);
            if (addition > 0)
            {
                SetActive(salaryItem, true);
                // The addition value is multiplied by 0.1 and truncated, so 150 shows as 15%. A
                // value from 1 to 9 still passes the > 0 check but displays as 0%.
                SetLabel(salaryItem, TextData.GetText(2000081, new string[] { TortaDorString.LinkString((int)(addition * 0.1f), "%") }));
            }
            else
            {
                SetActive(salaryItem, false);
            }
        }
        CPlayerTitleSys.CTitleData title = CPlayerTitleSys.Instance.GetTitleDataByID(data.m_titleId);
        // The same title is drawn into both title roots at width 153.
        CPlayerTitleSys.SetTitle(m_titles, title.m_resData, 153f, false, true);
        CPlayerTitleSys.SetTitle(m_smallTitles, title.m_resData, 153f, false, true);
    }

    #region init model
    void InitPlayerModel()
    {
        string modelName = CClothesSys.Instance.getCurClothesModelName();
        ShowPeopleAndWing(modelName);
        Transform peopleAndWingTransform = GetTrans(GetTrans("PlayerControl"), modelName);
        // Model scaled to 1.1, the same factor passed to ShowLianHuaTai.
        peopleAndWingTransform.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        GameObject pLianHuaTai = null;
        pLianHuaTai = ShowLianHuaTai(peopleAndWingTransform, pLianHuaTai, 1.1f);
        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"), 1f);
        TortaDorUITools.ShowUIModelStand(peopleAndWingTransform);
        // The lowest star level across all equipment chooses the suit effect and the effects on
        // both weapon nodes.
        int allEquipMinStarLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("nobility_root"), peopleAndWingTransform, allEquipMinStarLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(peopleAndWingTransform, "weaponNodeLeft"), allEquipMinStarLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(peopleAndWingTransform, "weaponNodeRight"), allEquipMinStarLevel);
    }
    #endregion

    #region player model onclick
    /// <summary>
    /// Reads the peerage id from the parent's name after the eight-character prefix. Non-numeric
    /// remainders are ignored, but a parent name shorter than eight characters makes Substring
    /// throw.
    /// </summary>
    void OnItemClicked(GameObject item)
    {
        if (item.transform.parent == null)
        {
            return;
        }

        int index;
        if (int.TryParse(item.transform.parent.name.Substring(8), out index))
        {
            SwitchPeerageSelect(index, false);
        }
    }

    /// <summary>
    /// Hides the previous item's highlight and then highlights the item named for id, recording it
    /// as the new selection.
    /// </summary>
    void RefreshItemState(int id)
    {
        string name = "peerage_" + id;
        Transform selectTrans = GetTrans(m_scrollViewRoot, name);
        if (m_currentSelectTrans != null)
        {
            SetActive(GetTrans(m_currentSelectTrans, "select"), false);
            selectTrans.localScale = Vector3.one;
        }
        m_currentSelectTrans = selectTrans;
        m_currentSelectIndex = id;
        // SetAllActive activates the highlight together with its children.
        SetAllActive(GetTrans(selectTrans, "select"), true);
        selectTrans.localScale = Vector3.one * 1f;
    }

    void GetSalary()
    {
        // Nothing is sent when salary was already claimed or the player has no peerage.
        if (CCountrySys.Instance.PeerageSalary || CCountrySys.Instance.Peerage == 0)
        {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.pickCountrySalary = new CSCountryPickSalary();
        body.pickCountrySalary.job = CCountrySys.Instance.Peerage;
        body.pickCountrySalary.type = 1;
        // The success path marks salary as claimed and shows the reward window built from the
        // server's items. The failure callback does nothing.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_PICK_SALARY, body, (SCPackage msg) =>
        {
            CCountrySys.Instance.PeerageSalary = true;
            List<RewardItem> rewardItems = new List<RewardItem>();
            List<tortador.CSItem> items = msg.body.pickCountrySalary.items;
            for (int i = 0; i < items.Count; ++i)
            {
                rewardItems.Add(new RewardItem(items[i].id, items[i].num, 0));
            }
            CCountrySys.Instance.ShowGetSalaryUIWindow(rewardItems);
        }, () =>
        {

        });
    }

    void OnPeerageLevelUp()
    {
        int currentFeat = CCountrySys.Instance.TotalFeat;
        // Feats are checked against GetLevelUpFeats for the player's current peerage. When they
        // are short, the panel is only redrawn.
        int nextLevelFeat = CCountrySys.Instance.GetLevelUpFeats(CCountrySys.Instance.Peerage);
        if (currentFeat < nextLevelFeat)
        {
            RefreshPeerageInfo(CCountrySys.Instance.Peerage, false);
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.countryUpgradePeerage = new CSCountryUpgradePeerage();
        body.countryUpgradePeerage.peerage = CCountrySys.Instance.Peerage + 1;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_UPGRADE_PEERAGE, body, (SCPackage body_) =>
        {
            // Peerage has not been overwritten yet, so Peerage + 1 is the newly reached rank whose
            // title gets activated.
            zenrelin.ResPeerage resPeer = ResourceSys.Instance.GetEntry<ResPeerageList>(CCountrySys.Instance.Peerage + 1) as ResPeerage;
            if (resPeer != null)
                CPlayerTitleSys.Instance.OnActiveTitleNetCallBack(resPeer.titleId, TimerSys.Instance.GetCurrentDateTime());
            // The new peerage comes from the request body rather than the response.
            CCountrySys.Instance.Peerage = body.countryUpgradePeerage.peerage;
            // Must run before m_currentPeerage changes, since RefreshLevelUpState reads it as the
            // old rank.
            RefreshLevelUpState(body.countryUpgradePeerage.peerage);
            // The first activation plays the unlock effect and later ranks play the level-up
            // effect. Turning the effect off and then on restarts it.
            if (CCountrySys.Instance.Peerage <= 1)
            {
                SetActive(GetTrans("fx_ui_jiesuochenggong"), false);
                SetActive(GetTrans("fx_ui_jiesuochenggong"), true);
            }
            else
            {
                SetActive(GetTrans("fx_ui_jueweishengji"), false);
                SetActive(GetTrans("fx_ui_jueweishengji"), true);

            }
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PeerageSys);
            EventSys.Instance.AddEventNow(EEventType.UpdatePlayerInSceneLabel, null);
        }, () =>
        {
            // After a failed upgrade, country info is reloaded and the panel is redrawn for
            // whatever peerage comes back.
            CCountrySys.Instance.RefreshCountryInfo(() =>
            {
                RefreshPeerageInfo(CCountrySys.Instance.Peerage, false);
            });
        });
    }
    #endregion

    /// <summary>
    /// Redraws the old and new list items so the "current" marker moves, points selection at the
    /// new rank, refreshes the panel including salary, and resets salary to unclaimed for the new
    /// rank.
    /// </summary>
    void RefreshLevelUpState(int peerage)
    {
        var currentData = CCountrySys.Instance.m_peerageMap[peerage];
        // On a first activation m_currentPeerage is already 1, so the old and new items are the
        // same rank-1 item.
        var lastData = CCountrySys.Instance.m_peerageMap[m_currentPeerage];

        string oldPeerage = "peerage_" + m_currentPeerage;
        Transform oldPeerageTrans = GetTrans(m_scrollViewRoot, oldPeerage);

        string currentPeerage = "peerage_" + peerage;
        Transform currentPeerageTrans = GetTrans(m_scrollViewRoot, currentPeerage);

        RefreshItemSelect(oldPeerageTrans, lastData);
        RefreshItemSelect(currentPeerageTrans, currentData);
        m_currentSelectIndex = peerage;
        // Set before SwitchPeerageSelect, so RefreshItemState treats the new item as the previous
        // selection before highlighting it again.
        m_currentSelectTrans = currentPeerageTrans;
        m_currentPeerage = peerage;
        SwitchPeerageSelect(peerage, true);

        CCountrySys.Instance.PeerageSalary = false;
        SetSalaryState(false);
    }

    /// <summary>
    /// Without a peerage the button shows the claim text but is greyed. A claimed salary shows the
    /// claimed text greyed, and otherwise the button is enabled.
    /// </summary>
    void SetSalaryState(bool isPick)
    {
        Transform salaryItem = GetTrans("salary");
        if (CCountrySys.Instance.Peerage <= 0)
        {
            SetLabel(salaryItem, TextData.GetText(EnumText.CountryPickSalary));
            SetGray(salaryItem, true, false);
            return;
        }

        if (isPick)
        {
            SetLabel(salaryItem, TextData.GetText(EnumText.CountryPickedSalay));
            SetGray(salaryItem, true, false);
        }
        else
        {
            SetLabel(salaryItem, TextData.GetText(EnumText.CountryPickSalary));
            SetGray(salaryItem, false, false);
        }
    }

    /// <summary>
    /// Dragging and item clicks on the peerage list are switched together.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_peerageScrollView != null)
        {
            m_peerageScrollView.SetCanDrag(canDrag);
            m_peerageScrollView.SetCanClickItem(canDrag);
        }
    }
}
