/*
 * Drives a country-management window with tabbed panels for officers, commanders, finance and
 * immigration. Opening it builds the tab menu and three vertical scroll views from row templates,
 * picks a default tab from the player's current job, then fills the officer list from the country
 * system's job dictionary. Clicks arrive by GameObject name, and list rows carry their identity in
 * their own names ("officer_" plus a rid, "commander_" plus a slot index), which click handlers
 * parse back. Immigration reads a cooldown timestamp from the country system, shows it as a
 * per-frame countdown while positive, and sends a server request only after a chain of local
 * checks and a confirm dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleCountryManagement : WindowRoot
{
    #region menu
    /// <summary>
    /// Tab buttons under the "menu" node. InitMenu lays out the active ones and SelectMenu
    /// highlights one of them.
    /// </summary>
    private Transform menu;
    private Transform officer;
    private Transform financial;
    private Transform immigrant;
    private Transform commander;
    #endregion

    #region container
    /// <summary>
    /// Parent of the tab panels. SelectMenu hides every active child here before the chosen panel
    /// is shown again.
    /// </summary>
    private Transform container;
    private Transform officer_window;
    private Transform financial_window;
    private Transform immigrant_window;
    private Transform commander_window;
    #endregion

    #region immigrant
    /// <summary>
    /// Two pages of the immigrant panel: the explanation page is shown first, and btnNext swaps it
    /// for the info page with the candidate countries.
    /// </summary>
    private Transform immigrantExplain;
    private Transform immigrantInfo;
    /// <summary>
    /// Row that shows the immigrate cooldown; timeLabel is its "lable" child and is rewritten each
    /// frame while the cooldown runs.
    /// </summary>
    private Transform timeTransform;
    private UILabel timeLabel;
    #endregion

    /// <summary>
    /// When opening, the order matters: InitUIElement sets the root nodes and construct lists that
    /// InitSrollView needs, and RefreshOfficerScrollView needs the officer scroll view that
    /// InitSrollView creates.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open == true)
        {
            InitUIElement();
            InitSrollView();
            RefreshOfficerScrollView();
            SetLabel(GetTrans("labelResidue"), CCountrySys.Instance.GetPower().ToString());
        }
    }

    /// <summary>
    /// Destroys the three scroll views and releases the two row prefabs loaded through ResourceMgr.
    /// The commander template is a child of the window rather than a loaded asset, so only its
    /// scroll view is cleared.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_officerScrollView != null)
        {
            m_officerScrollView.ClearAndDestoryFromMemory();
        }
        if(m_commanderScrollView != null)
        {
            m_commanderScrollView.ClearAndDestoryFromMemory();
        }
        if(m_financialScrollView != null)
        {
            m_financialScrollView.ClearAndDestoryFromMemory();
        }
        m_officerScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_officerScrollViewItemName);
		m_financialScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_financialScrollViewItemName);
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();
        menu = GetTrans("menu");
        officer = GetTrans(menu, "officer");
        financial = GetTrans(menu, "financial");
        immigrant = GetTrans(menu, "immigrant");
        commander = GetTrans(menu, "commander");
        container = GetTrans("container");
        officer_window = GetTrans(container, "officer_window");
        financial_window = GetTrans(container, "financial_window");
        immigrant_window = GetTrans(container, "immigrant_window");
        commander_window = GetTrans(container, "commander_window");
        immigrantExplain = GetTrans(immigrant_window, "immigrantExplain");
        immigrantInfo = GetTrans(immigrant_window, "immigrantInfo");
        timeTransform = GetTrans(immigrant_window, "time");
        // The cooldown label sits on a child literally named "lable" under the time row.
        timeLabel = GetTrans(timeTransform, "lable").GetComponent<UILabel>();

        // The officer list is rebuilt on every country refresh event, while commander changes
        // redraw the commander list only while the window is open.
        EventSys.Instance.AddHander(EEventType.CountryRefreshInfo, delegate (EEventType eventId, System.Object p1, System.Object p2)
        {
            RefreshCountryInfo();
        });
        EventSys.Instance.AddHander(EEventType.Country_ChangeCommanderInfo, delegate (EEventType eventId, System.Object p1, System.Object p2)
        {
            if (m_open)
            {
                RefreshCommanderScrollView();
            }
        });
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Per-frame tick. The countdown is rewritten only while the immigrate cooldown is still
    /// positive.
    /// </summary>
    private void Update()
    {
        base.Update();
        if (GetDiffTime() > 0)
        {
            RefreshCD();
        }
    }

    /// <summary>
    /// Re-reads the remaining time and formats it. For example, a stored cooldown of 1000 against a
    /// current time of 940 gives 60, which GetSecToStr turns into text.
    /// </summary>
    private void RefreshCD()
    { 
        int cdTime = GetDiffTime();
        if (cdTime > 0)
        {
            SetActive(timeTransform, true);
            timeLabel.text = TortaDorTools.GetSecToStr(cdTime);
        }
        else
        {
            SetActive(timeTransform, false);
        }
    }

    private void RefreshCountryInfo()
    {
        RefreshOfficerScrollView();
    }

    /// <summary>
    /// Dispatches on the clicked widget's name. Row buttons share names across rows, so handlers
    /// tell rows apart by the parent's name.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if(gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case "bg_blk":
            case "closebtn":
                {
                    InitWindow(false);
                    break;
                }
            case "officer":
                {
                    OnOfficerClicked();
                    break;
                }
            case "financial":
                {
                    OnFinancialClicked();
                    break;
                }
            case "immigrant":
                {
                    OnImmigrantClicked();
                    break;
                }
            case "commander":
                {
                    OnCommanderClicked();
                    break;
                }
            case "officerItem":
                {
                    OnOfficerItemClick(gb);
                    break;
                }
            case "btnNext":
                {
                    // Switches to the info page and fills the two candidate items from
                    // m_canImmCountrys, which was filled by the rank-data callback started in
                    // OnImmigrantClicked.
                    SetActive(immigrantExplain, false);
                    SetActive(immigrantInfo, true);
                    InitImmigrantUI();
                    break;
                }
            case "appointment":
                {
                    // Change codes passed on to the country system: 1 opens the appoint window, 3
                    // moves a commander up and 4 moves one down.
                    OnChangeCommanderClick(gb, 1);
                    break;
                }
            case "outgoing":
                {
                    OnOutgoingClick();
                    break;
                }
            case "up":
                {
                    OnChangeCommanderClick(gb, 3);
                    break;
                }
            case "down":
                {
                    OnChangeCommanderClick(gb, 4);
                    break;
                }
            case "commanderItemBg":
                {
                    OnCommanderItemClick(gb);
                    break;
                }
        }
        if (gb == null)
        {
            return;
        }
        // Every click name, matched above or not, is also offered to the immigrate buttons, which
        // react only to btnImmigrant1 and btnImmigrant2.
        OnBtnImmigrantClick(gb.name);
    }

    /// <summary>
    /// Needs both candidates. btnImmigrant1 maps to index 0 and btnImmigrant2 to index 1, matching
    /// immigrantItem1 and immigrantItem2 in InitImmigrantUI.
    /// </summary>
    private void OnBtnImmigrantClick(string nameStr)
    {
        if (m_canImmCountrys == null || m_canImmCountrys.Count < 2)
        {
            return;
        }
        if (nameStr == "btnImmigrant1")
        {
            CountryImmigrate(m_canImmCountrys[0]);
        }
        else if (nameStr == "btnImmigrant2")
        {
            CountryImmigrate(m_canImmCountrys[1]);
        }
    }

    /// <summary>
    /// Hides the in-window templates, then builds one single-entry construct list per scroll view.
    /// The officer and financial rows are loaded by name through ResourceMgr, while the commander
    /// row template is found inside commander_window.
    /// </summary>
    private void InitUIElement()
    {
        InitMenu();
        SetActive(GetTrans("officerItem"), false);
        SetActive(GetTrans("officer2"), false);

        m_officerScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_officerScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_officerScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct cSCOfficer = new CScrollConstruct(m_officerScrollViewItem, m_officerScrollViewScale, 1);
        m_officerScrollViewCSCList.Add(cSCOfficer);
        m_officerScrollViewRootNode = GetTrans("officer_scroll_view_root");


        m_commanderScrollViewItem = GetTrans(commander_window, "commanderItem").gameObject;
        m_commanderScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct cSCCommander = new CScrollConstruct(m_commanderScrollViewItem, m_commanderScrollViewScale, 1);
        m_commanderScrollViewCSCList.Add(cSCCommander);
        m_commanderScrollViewRootNode = GetTrans("commander_scroll_view_root");

		m_financialScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_financialScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
		m_financialScrollViewCSCList = new List<CScrollConstruct>();
		CScrollConstruct cSCFinancial = new CScrollConstruct(m_financialScrollViewItem, m_financialScrollViewScale, 1);
		m_financialScrollViewCSCList.Add(cSCFinancial);
		m_financialScrollViewRootNode = GetTrans("financial_scroll_view_root");
	}

    /// <summary>
    /// A player whose job is the general value gets no officer tab and opens on the immigrant tab.
    /// Any other job opens on the officer tab. The financial tab is hidden in both branches, and
    /// the commander tab's visibility is not changed here.
    /// </summary>
    private void InitMenu()
    {
        if (CCountrySys.Instance.GetCurrentJob() == COUNTRY_DEF.CURRENTJOB_GENERAL)
        {
            officer.gameObject.SetActive(false);
            financial.gameObject.SetActive(false);
            immigrant.gameObject.SetActive(true);
            OnImmigrantClicked();
        }
        else
        {
            officer.gameObject.SetActive(true);
            financial.gameObject.SetActive(false);
            immigrant.gameObject.SetActive(true);
            OnOfficerClicked();
        }
        // Packs the active tabs left to right in child order, starting at x = -135 and stepping
        // 116 at y = 115. The first active child lands at -135, the second at -19 and the third at
        // 97.
        int idx = 0;
        for (int i = 0; i <= menu.childCount - 1; i++)
        {
            GameObject child = menu.GetChild(i).gameObject;
            if(child.activeSelf)
            {
                child.transform.localPosition = new Vector3(-135 + idx * 116, 115f, 0f);
                idx++;
            }
        }
    }

    /// <summary>
    /// Turns on the "select" marker only for the given tab and hides every active panel. Each
    /// caller then re-enables its own panel after this call, so the two steps must stay in that
    /// order.
    /// </summary>
    private void SelectMenu(GameObject go)
    {
        for (int i = 0; i <= menu.childCount - 1; i++)
        {
            GameObject child = menu.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                SetActive(GetTrans(child.transform, "select"), child == go);
            }
        }
        for (int i = 0; i <= container.childCount - 1; i++)
        {
            GameObject child = container.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                SetActive(child.transform, false);
            }
        }

    }

    /// <summary>
    /// Creates each scroll view once. While a field is still non-null, later opens reuse the
    /// existing view with its root node and construct list.
    /// </summary>
    private void InitSrollView()
    {
        if (NullUtil.IsNull(m_officerScrollView))
        {
            m_officerScrollView = new TortaDorScollView(m_officerScrollViewRootNode, m_officerScrollViewCSCList, ScrollViewDirection.SVD_Vertical);
        }
        if (NullUtil.IsNull(m_commanderScrollView))
        {
            m_commanderScrollView = new TortaDorScollView(m_commanderScrollViewRootNode, m_commanderScrollViewCSCList, ScrollViewDirection.SVD_Vertical);
        }
		if (NullUtil.IsNull(m_financialScrollView))
		{
			m_financialScrollView = new TortaDorScollView(m_financialScrollViewRootNode, m_financialScrollViewCSCList, ScrollViewDirection.SVD_Vertical);
		}
	}

    /// <summary>
    /// Copies the job dictionary's values into a list sorted ascending by m_job. The row callback
    /// indexes that list, so row i always shows the i-th job in that order, and the closure keeps
    /// the snapshot for later row redraws.
    /// </summary>
    private void RefreshOfficerScrollView()
    {
        var temp = CCountrySys.Instance.m_countryInfo.m_jobsInfoDic;
        int showNum = temp.Count;
        List<CountryJobsInfo> m_countryJobsInfo = new List<CountryJobsInfo>();
        foreach (KeyValuePair<long, CountryJobsInfo> kvp in temp)
        {
            m_countryJobsInfo.Add(kvp.Value);
        }
        //order by job
        m_countryJobsInfo.Sort(delegate (CountryJobsInfo a, CountryJobsInfo b)
        {
            return a.m_job.CompareTo(b.m_job);
        });

        List<CScrollGet> cSGL = new List<CScrollGet>();
        cSGL.Add(new CScrollGet(0, showNum, delegate (Transform trans, int transIndex)
        {
            RefreshOfficerItem(trans, transIndex, m_countryJobsInfo[transIndex]);
        }));
        m_officerScrollView.GetScrollView(cSGL);
    }

    /// <summary>
    /// Renames the row to "officer_" plus the rid so OnOfficerItemClick can recover it. The job
    /// name comes from m_countryJobData keyed by job. When GetOpponent returns null, the fight,
    /// gender, online and VIP fields are not set, and a reused row keeps its earlier values.
    /// </summary>
    private void RefreshOfficerItem(Transform trans, int transIndex, CountryJobsInfo jobInfo)
    {
        trans.name = "officer_" + jobInfo.m_rid;
        Transform job_name = GetTrans(trans, "job_name");
        Transform player_name = GetTrans(trans, "player_name");
        Transform gender = GetTrans(trans, "gender");
        Transform vip = GetTrans(trans, "vip");
        Transform time = GetTrans(trans, "time");
        Transform fight = GetTrans(trans, "fight");
        SetLabel(job_name, CCountrySys.Instance.m_countryJobData[jobInfo.m_job].m_name);
        tortador.CountryJobInfo opponent = CCountrySys.Instance.GetOpponent(jobInfo.m_rid);
        SetLabel(player_name,jobInfo.m_name);
        if (opponent != null)
        {
            SetLabel(fight, opponent.fight);
            ResAvatar ra = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(opponent.avatar);
            if(ra != null)
            {
                SetGender(gender,ra.sex);
            }
            bool is_online = CCountrySys.Instance.CheckOnline(opponent.rid);
            // The online flag picks one of two text entries, 4010 when online and 4011 otherwise.
            SetLabel(time, TextData.GetText(is_online ? 4010 : 4011));
            SetVipTrans(vip, opponent.vip, true);
        }
    }

    /// <summary>
    /// The clicked widget's parent is the row, whose name after the "officer_" prefix is the rid. A
    /// suffix that does not parse is ignored, but a parsed rid missing from the dictionary would
    /// throw KeyNotFoundException at the indexer.
    /// </summary>
    private void OnOfficerItemClick(GameObject item)
    {
        if(item.transform.parent == null)
        {
            return;
        }
        int curJob = CCountrySys.Instance.GetCurrentJob();
        long rid;
        if (long.TryParse(item.transform.parent.name.Substring("officer_".Length), out rid))
        {
            var temp = CCountrySys.Instance.m_countryInfo.m_jobsInfoDic[rid];
            CCountrySys.Instance.ShowWatchPeopleWindow(curJob, temp.m_job,CAccMgr.Instance.RID,rid, item.transform.parent.gameObject);
        }
    }

    private void OnOfficerClicked()
    {
        SelectMenu(officer.gameObject);
        SetActive(officer_window, true);
    }

    private void OnFinancialClicked()
    {
        SelectMenu(financial.gameObject);
        SetActive(financial_window, true);
    }

    /// <summary>
    /// Resets the panel to its explanation page and requests country rank data. The immigration
    /// candidates exist only after that request's callback runs InitCanImmCountry.
    /// </summary>
    private void OnImmigrantClicked()
    {
        SelectMenu(immigrant.gameObject);
        SetActive(immigrant_window, true);
        SetActive(immigrantExplain, true);
        SetActive(immigrantInfo, false);
        RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY, 1, delegate ()
        {
            InitCanImmCountry();
        });
    }

    /// <summary>
    /// The parent row name "commander_&lt;index&gt;" gives cost_type = index + 1, the commander
    /// type shown in that slot. For example, row commander_2 gives cost_type 3; "up" then sends
    /// switch_type 2 and "down" sends 4. Appointing passes the row index itself. A name that
    /// contains "commander_" but whose suffix is not a number makes int.Parse throw.
    /// </summary>
    private void OnChangeCommanderClick(GameObject item, int change_type)
    {
        if(item == null || item.transform.parent == null || !item.transform.parent.name.Contains("commander_"))
        {
            return;
        }
        int cost_type = int.Parse(item.transform.parent.name.Substring("commander_".Length))+1;
        long commander_rid = CCountrySys.Instance.GetMyComanderRidByType(cost_type);

        if(change_type == 1)
        {
            CCountrySys.Instance.ShowCommanderAppointWindow(cost_type - 1);
        }
        else if(change_type == 3 || change_type == 4 || change_type == 2)
        {
            int switch_type = 0;
            if (change_type == 3)
            {
                switch_type = cost_type - 1;
            }
            if (change_type == 4)
            {
                switch_type = cost_type + 1;
            }
            CCountrySys.Instance.OnChangeCommander(commander_rid, change_type, switch_type);
        }
    }

    /// <summary>
    /// Asks the country system to refresh its commander members and redraws the list when that
    /// finishes.
    /// </summary>
    private void OnCommanderClicked()
    {  
        SelectMenu(commander.gameObject);
        SetActive(commander_window, true);
        CCountrySys.Instance.RereashCCommanderMembers(RefreshCommanderScrollView);
    }

    /// <summary>
    /// Always lays out five rows. Row i shows the member of commander type i + 1, and null means an
    /// empty slot.
    /// </summary>
    private void RefreshCommanderScrollView()
    {
        int showNum = CCountrySys.Instance.CountryCommanderMembers.Count;
        List<CScrollGet> cSGL = new List<CScrollGet>();
        cSGL.Add(new CScrollGet(0, 5, delegate (Transform trans, int transIndex)
        {
            RefreshCommanderItem(trans, transIndex, CCountrySys.Instance.GetComanderByType(transIndex+1));
        }));
        m_commanderScrollView.GetScrollView(cSGL);
    }

    /// <summary>
    /// Names the row "commander_" plus its index for the click handlers. Every action button is
    /// hidden first and then re-enabled only where the rules below allow, so reused rows carry none
    /// over.
    /// </summary>
    private void RefreshCommanderItem(Transform trans, int transIndex, VoiceCommanderMember commanderMember)
    {
        trans.name = "commander_" + transIndex;
        Transform level = GetTrans(trans, "level");
        Transform job_name = GetTrans(trans, "job_name");
        Transform player_name = GetTrans(trans, "player_name");
        Transform gender = GetTrans(trans, "gender");
        Transform vip = GetTrans(trans, "VIPRoot");
        Transform time = GetTrans(trans, "time");
        Transform noCommander = GetTrans(trans, "noCommander");
        Transform up = GetTrans(trans, "up");
        Transform down = GetTrans(trans, "down");
        Transform outging = GetTrans(trans, "outgoing");
        Transform appoint = GetTrans(trans, "appointment");

        SetActive(job_name, commanderMember != null);
        SetActive(player_name, commanderMember != null);
        SetActive(gender, commanderMember != null);
        SetActive(vip, commanderMember != null);
        SetActive(time, commanderMember != null);
        SetActive(noCommander, commanderMember == null);
        SetActive(up, false);
        SetActive(down, false);
        SetActive(outging, false);
        SetActive(appoint, false);

        // The viewer's own commander type. The up, down and appoint buttons below are shown only
        // when this is 1.
        int my_comander_type = CCountrySys.Instance.GetMyComanderTypeByRid(0);

        // Slot label formatted with the 1-based slot number, so row 0 reads as slot 1.
        SetLabel(level, TextData.GetText(2000141, (transIndex + 1).ToString()));
        if (commanderMember != null)
        {
            // Members with the general job use a fixed text entry instead of a lookup in
            // m_countryJobData.
            if (commanderMember.job != COUNTRY_DEF.CURRENTJOB_GENERAL)
            {
                SetLabel(job_name, CCountrySys.Instance.m_countryJobData[commanderMember.job].m_name);
            }
            else
            {
                SetLabel(job_name, TextData.GetText(2000159));
            }
            SetLabel(player_name, commanderMember.role_name);
            ResAvatar ra = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(commanderMember.avtar);
            if (ra != null)
            {
                SetGender(gender, ra.sex);
            }
            SetLabel(time, TextData.GetText(commanderMember.is_online == 1 ? 4010 : 4011));
            SetVipTrans(vip, commanderMember.vip, true);
            // The top row never gets move or leave buttons. "Up" is grayed on row 1, since moving
            // up from there would reach row 0, and "down" is grayed on row 4, the last of the
            // five.
            if (transIndex != 0)
            {
                if (my_comander_type == 1)
                {
                    SetActive(up, true);
                    SetActive(down, true);
                    SetGray(up, transIndex == 1, transIndex == 1);
                    SetGray(down, transIndex == 4, transIndex == 4);
                }
                // Only the player's own row offers the leave button.
                if (commanderMember.rid == CAccMgr.Instance.RID)
                {
                    SetActive(outging, true);
                }
            }
        }
        else
        {
            // Empty slots offer appointment only to a viewer whose commander type is 1.
            if (my_comander_type == 1)
            {
                SetActive(appoint, true);
            }
        }
    }

    /// <summary>
    /// Sends change code 5 with the player's own rid and current commander type.
    /// </summary>
    public void OnOutgoingClick()
    {
        int comander_type = CCountrySys.Instance.GetMyComanderTypeByRid(0);
        CCountrySys.Instance.OnChangeCommander(CAccMgr.Instance.RID, 5, comander_type);
    }

    /// <summary>
    /// Opens a member's profile only for a viewer whose current job is 1, and never for row 0. The
    /// row index plus one is the commander type to look up.
    /// </summary>
    private void OnCommanderItemClick(GameObject gb)
    {
        if(gb == null || gb.transform.parent == null || !gb.transform.parent.name.Contains("commander_"))
        {
            return;
        }
        if(CCountrySys.Instance.GetCurrentJob() != 1 
            || gb.transform.parent.name == "commander_0")
        {
            return;
        }
        var str = gb.transform.parent.name.Substring("commander_".Length);
        ShowWatchPeopleWindow(int.Parse(str)+1, gb);
    }

    /// <summary>
    /// Skips empty slots and the player's own entry. The role info is stored in UITempDataPool
    /// before the watch window opens. Once it has opened, InitWindowState is set before
    /// InitWatchState runs, so the watch window shows its commander section and hides the PvP, team
    /// and other sections.
    /// </summary>
    private void ShowWatchPeopleWindow(int type,GameObject gb)
    {
        VoiceCommanderMember member = CCountrySys.Instance.GetComanderByType(type);
        if (member == null || (int)member.rid == CAccMgr.Instance.RID)
        {
            return;
        }
        CRoleInfo info = new CRoleInfo((int)member.rid, member.role_name, member.level, member.avtar,3,member.vip);
        info.m_country = CAccMgr.Instance.CountryType;
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(info);
        CWatchPeopleData CWPD = new CWatchPeopleData(gb.transform, info);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, CWPD);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, RessType.RT_Window, true, 0, "", delegate ()
        {
            HandleWatchPeopleWindow hwpw = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.watch_people_ui_window) as HandleWatchPeopleWindow;
            hwpw.InitWindowState = delegate (Transform transform)
            {
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "country"), true);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "line4"), false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "btn_pvp"), false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "bg1"), false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "team"), false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "commander_dis"), true);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "appoint_dis"), false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "custom_dis"), false);
            };
            hwpw.InitWatchState(CAccMgr.Instance.RID, member.rid);
        });
    }

    /// <summary>
    /// Both candidate items appear only when two candidates exist. Otherwise both stay hidden, for
    /// example while the rank request has not answered yet.
    /// </summary>
    private void InitImmigrantUI()
    {
        Transform itemA = GetTrans(immigrantInfo, "immigrantItem1");
        Transform itemB = GetTrans(immigrantInfo, "immigrantItem2");
        if (m_canImmCountrys == null || m_canImmCountrys.Count < 2)
        {
            SetActive(itemA, false);
            SetActive(itemB, false);
        }
        else
        {
            InitImmigrantItem(itemA, m_canImmCountrys[0]);
            InitImmigrantItem(itemB, m_canImmCountrys[1]);
            SetActive(itemA, true);
            SetActive(itemB, true);
        }
    }

    private void InitImmigrantItem(Transform item, CountryRankData m_canImmCountry)
    {
        SetLabel(GetTrans(item, "name"), CCountrySys.GetCountryNameById(m_canImmCountry.countryId),true);
        SetLabel(GetTrans(item, "lable"), GetCountryStrongStr(m_canImmCountry), true);
        SetLabel(GetTrans(item, "num"), GetImmCost(m_canImmCountry).ToString(), true);
    }

    /// <summary>
    /// Checks run in a fixed order, and the first failure shows its tip and stops: cooldown,
    /// country war, diamonds against the cost for the target's rank, guild, team, the job must be
    /// the general value, and the scene must be the main city. Only then is the confirm dialog
    /// opened.
    /// </summary>
    private void CountryImmigrate(CountryRankData countryRankData)
    {
        if (GetDiffTime() > 0)
        {
            ShowTips(1100050);
            return;
        }
        if (CountryWarSys.Instance.CountryWarStart)
        {
            ShowTips(2000011);
            return;
        }
        if (PackSys.CreateInstance().GetDiamond() < GetImmCost(countryRankData))
        {
            HandleDiamondNotEngough();
            return;
        }
        if (GuildSys.Instance.CheckHasJoinGuild())
        {
            WindowRoot.ShowTips(1100034);
            return;
        }
        if(TeamSys.Instance.IsInTeam())
        {
            ShowTips(2000645);
            return;
        }
        if (CCountrySys.Instance.GetCurrentJob() != COUNTRY_DEF.CURRENTJOB_GENERAL)
        {
            ShowTips(1100035);
            return;
        }
        if (SceneManager.Instance == null || SceneManager.Instance.m_curSceneType != SceneType.MainCity)
        {
            ShowTips(1100037);
            return;
        }
        // HandleErrorWindow is set up through static fields, so the text and OK callback are
        // assigned before the dialog opens below. The request is sent only if the player confirms.
        HandleErrorWindow.m_contentStr = TextData.GetText(1100036);
        HandleErrorWindow.m_okCallBack = delegate (System.Object p1, System.Object p2)
        {
            CSPackageBody body = new CSPackageBody();
            body.countryImmigrate = new CSCountryImmigrate();
            body.countryImmigrate.country = countryRankData.countryId;
            body.countryImmigrate.rank = countryRankData.rank;
			CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_IMMIGRATE, body, delegate (SCPackage msg)
            {
				// On the server reply, both country windows close and chat and country data are
				// refreshed. A success dialog then reuses the same static fields with a callback
				// that only closes it.
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_management_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_ui_window, false);
                if (CChatSys.Instance.CheckCanSpeakInCommander())
                {
                    CChatSys.Instance.SendSetSpokerReq(CHAT_TYPE.Commander);
                }
                CCountrySys.Instance.RefreshCountInfo();
                CChatSys.Instance.RefreshChatData();
                HandleErrorWindow.m_contentStr = TextData.GetText(1100049);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 4, "");
                HandleErrorWindow.m_okCallBack = delegate (System.Object _p1, System.Object _p2)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                };
				//Immigrate successfully
				{
					//Set immigrate countDown.
					int cur_server_time = TimerSys.Instance.GetCurrentDateTime();
					// Sets the local cooldown right away, so the countdown starts without waiting
					// for fresh country data. For example, a current time of 10000 plus a
					// configured cooldown of 3600 stores 13600.
					int immigrate_cool_down = (int)ConstantsData.GetValue(501206);
					int immigrate_count_down = cur_server_time + immigrate_cool_down;
					if (CCountrySys.Instance != null && CCountrySys.Instance.m_countryInfo != null && CCountrySys.Instance.m_countryInfo.m_useInfo != null)
					{
						CCountrySys.Instance.m_countryInfo.m_useInfo.m_immigrate_cd = immigrate_count_down;
					}
				}
            },null
            );
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "");
    }

    /// <summary>
    /// Builds the candidates from country ids 1 to 3, skipping the player's own, which gives two
    /// entries when the player's country is one of those ids. A country with no rank entry gets
    /// rank 0, and an entry with rank 0 is treated as rank 2. For example, a player in country 2,
    /// with country 1 ranked 3 and country 3 absent, gives [{1, 3}, {3, 0}]. Find runs inside each
    /// iteration, so the captured i is always the current id.
    /// </summary>
    private void InitCanImmCountry()
    {
        m_canImmCountrys.Clear();
        var data = RankSys.Instance.GetDataByType(RankEnum.TYPE_COUNTRY);
        for (int i = 1; i < 4; i++)
        {
            if (i != CAccMgr.Instance.CountryType)
            {
                var canImmCountryRankInfo = data.countryInfos.Find(x => i == x.country_id);
                CountryRankData immCountryData = new CountryRankData();
                immCountryData.countryId = i;
                immCountryData.rank = canImmCountryRankInfo == null ? 0 : canImmCountryRankInfo.rank == 0 ? 2 : canImmCountryRankInfo.rank;
                m_canImmCountrys.Add(immCountryData);
            }
        }
    }


    /// <summary>
    /// Picks the diamond cost by rank: rank 3 and rank 1 each have their own constant. Every other
    /// rank, including 0, 2 and a null argument, falls back to the third constant.
    /// </summary>
    private int GetImmCost(CountryRankData countryRankData)
    {
        if(countryRankData == null)
        {
            return (int)ConstantsData.GetValue(501058);
        }
        if (countryRankData.rank == 3)
        {
            return (int)ConstantsData.GetValue(501060);
        }
        if (countryRankData.rank == 1)
        {
            return (int)ConstantsData.GetValue(501059);
        }
        return (int)ConstantsData.GetValue(501058);
    }

    /// <summary>
    /// Picks the strength text with the same rank rules as GetImmCost, so the label and the cost
    /// shown for a country always use the same rank case.
    /// </summary>
    private string GetCountryStrongStr(CountryRankData countryRankData)
    {
        if (countryRankData == null)
        {
            return TextData.GetText(400739);
        }
        if (countryRankData.rank == 3)
        {
            return TextData.GetText(400738);
        }
        if (countryRankData.rank == 1)
        {
            return TextData.GetText(400737);
        }
        return TextData.GetText(400739);
    }

    /// <summary>
    /// Remaining cooldown as the stored immigrate timestamp minus the current server time. Zero or
    /// less means immigration is not blocked by cooldown, and RefreshCD formats positive values as
    /// seconds.
    /// </summary>
    private int GetDiffTime()
    {
        return (int)(CCountrySys.Instance.m_countryInfo.m_useInfo.m_immigrate_cd - TimerSys.Instance.GetCurrentDateTime());
    }

    #region officer
    /// <summary>
    /// Officer list state. The row prefab is loaded and released by m_officerScrollViewItemName, so
    /// both calls must use the same name.
    /// </summary>
    private TortaDorScollView m_officerScrollView;
    private Transform m_officerScrollViewRootNode;
    private GameObject m_officerScrollViewItem;
    private List<CScrollConstruct> m_officerScrollViewCSCList;
    private string m_officerScrollViewItemName = "officerItem";

    Vector2 m_officerScrollViewScale = new Vector2(0,0);
    #endregion

    #region commander
    /// <summary>
    /// Commander list state. Its row template comes from inside commander_window, so it has no
    /// asset name to release.
    /// </summary>
    private TortaDorScollView m_commanderScrollView;
    private Transform m_commanderScrollViewRootNode;
    private GameObject m_commanderScrollViewItem;
    private List<CScrollConstruct> m_commanderScrollViewCSCList;
    private Vector2 m_commanderScrollViewScale = new Vector2(0, 0);
    #endregion

    #region financial
    /// <summary>
    /// Financial list state. The view is created and cleared, but no method here fills it.
    /// </summary>
    private TortaDorScollView m_financialScrollView;
    private Transform m_financialScrollViewRootNode;
    private GameObject m_financialScrollViewItem;
    private List<CScrollConstruct> m_financialScrollViewCSCList;
    private string m_financialScrollViewItemName = "financialItem";
    private Vector2 m_financialScrollViewScale = new Vector2(0, 0);
    #endregion

    #region immigrant
    /// <summary>
    /// Immigration candidates, filled asynchronously by InitCanImmCountry. Index 0 and index 1 back
    /// immigrantItem1/btnImmigrant1 and immigrantItem2/btnImmigrant2.
    /// </summary>
    List<CountryRankData> m_canImmCountrys = new List<CountryRankData>();
    #endregion
}
/// <summary>
/// A candidate country id with its rank, where 0 means the rank data had no entry for that country.
/// </summary>
class CountryRankData
{
    public int countryId = 0;
    public int rank = 0;
}
