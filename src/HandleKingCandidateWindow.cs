/*
 * Shows the king election candidates in a vertical scroll list, the sitting king's details, a
 * countdown and a button to enter the campaign. Opening the window reads the last election reply
 * from UITempDataPool, works out whether the local player is already a candidate, then builds the
 * list and the button. Each UpdatePerSecond tick refreshes the countdown and the button, and after
 * 30 ticks asks the server for a new reply, which goes back into the pool and reruns the same
 * setup. The RefreshKingCandidate event and the enroll reply also replace or patch m_datas and
 * rebuild the list. All time checks count back from the vote end time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;


public class HandleKingCandidateWindow : WindowRoot
{
    TortaDorLimitScrollView m_rankScrollView = null;
    UnityEngine.GameObject m_rankItem = null;
    UnityEngine.Transform m_timerLabel;
    UnityEngine.Transform m_notInTimeLabel;
    UnityEngine.Transform m_campaignBtn;

    int m_dataItemCount = 0;
    Transform m_selectTrans = null;
    int m_selectRid = 0;
    /// <summary>
    /// Candidate rows, indexed the same way as scroll items; replaced whole by pool data, by the
    /// refresh event or by the enroll reply, and patched in place by RefreshMoney.
    /// </summary>
    List<KingElectItem> m_datas;

    /// <summary>
    /// Vote end time minus 4 hours, set in GetDataFromDataPool; the countdown in
    /// RefreshKingThroneTime runs down to this moment, not to the vote end itself.
    /// </summary>
    int m_beginCampaginTs = 0;

    int m_costDiamond = 0;
    /// <summary>
    /// True when the local player's RID appears in m_datas; decides whether the campaign button
    /// opens the purchase window or the enroll confirmation.
    /// </summary>
    bool m_iamin = false;

    /// <summary>
    /// Cell size handed to the scroll view for each candidate row.
    /// </summary>
    Vector2 m_rankItemScale = new Vector2(485f, 45f);


	/// <summary>
	/// Each tick updates the countdown and the button and counts itself; on reaching 30,
	/// RefreshWindow zeroes the count and requests new data, so with one tick per second the list
	/// reloads about every 30 seconds unless the refresh event resets the count first.
	/// </summary>
	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		RefreshKingThroneTime();
		InitBtn();
        m_refreshInter++;
        if (m_refreshInter >= 30)
        {
            RefreshWindow();
        }
	}
    /// <summary>
    /// Ticks since the last request or since event data arrived; reset by RefreshWindow and by the
    /// refresh event when it brings a non-empty list.
    /// </summary>
    int m_refreshInter = 0;

	public override void InitWindow(bool open = true, int state = 0)
	{
        InitCamera(open, true, -1, false);

		base.InitWindow(open, state);

		// The detail setup reads the pooled election reply, so it runs only when opening.
		if (open)
		{
			InitWindowDetail();
		}
	}

	protected override void ClearMemory()
	{
        base.ClearMemory();

        // Null until InitScrollView first runs, so closing before the list was built skips this
        // step.
        if (null != m_rankScrollView)
        {
            m_rankScrollView.ClearAndDestoryFromMemory();
        }

        m_rankItem = null;
    }

	protected override void CreateWindow()
	{
		base.CreateWindow();

		SetUIElement();

        AddHandler();
	}

    void AddHandler()
    {
        // Drops handlers this window already registered, so running CreateWindow again still
        // leaves a single handler for the event.
        EventSys.Instance.RemoveHander(this);

        EventSys.Instance.AddHander(EEventType.RefreshKingCandidate,
            (eventId, p1, p2) =>
            {

                // p2 carries a candidate list and p1 an amount; a null or empty list keeps the
                // current rows and adds p1 to the player's own money, while a non-empty list
                // replaces all rows and restarts the 30-tick count.
                List<KingElectItem> infos = p2 as List<KingElectItem>;
                bool isNewData = false;
                if (infos != null && infos.Count > 0)
                {
                    m_datas = infos;
                    isNewData = true;
                    m_refreshInter = 0;
                }

                RefreshMoney((int)p1, isNewData);
            });
    }

	void InitWindowDetail()
	{
        // Order matters: m_datas must be loaded before the list reads its count and the button
        // reads m_iamin.
        GetDataFromDataPool();

        InitScrollView();

        InitBtn();

	}

    void InitCurrentKingINfo(SCCountryKingElectInfoRsp data)
    {
        if (null == data)
        {
            return;
        }

        // Fills the king panel under king_bg; the country label shows the local player's own
        // country name.
        Transform self = GetTrans("king_bg");
        SetVipTrans(GetTrans(self, "vip"), data.kingVIP);
        SetLabel(GetTrans(self, "name"), data.kingName);
        SetSex(GetTrans(self, "gender"), data.kingVIP);
        SetLabel(GetTrans(self, "label_lv_2"), "Lv.".LinkString(data.kingLevel));
        SetLabel(GetTrans(self, "label_bangpai_2"), data.kingGuildName);
        SetLabel(GetTrans(self, "label"), CCountrySys.Instance.GetCountryName(CCountrySys.Instance.m_countryInfo.m_country));

        // With no VIP level the name is moved to x = 55, keeping its y and z.
        if (data.kingVIP <= 0)
        {
            Transform trans = GetTrans(self, "name");
            if (null != trans)
            {
                trans.localPosition = new Vector3(55, trans.localPosition.y, trans.localPosition.z);
            }
        }
    }

    void GetDataFromDataPool()
    {
        SCCountryKingElectInfoRsp data = (SCCountryKingElectInfoRsp)UITempDataPool.GetData(EnumUITempData.ETD_KingCampaignItem);
        m_datas = data.infos;

        // 4 * 60 * 60 = 14400 seconds, so a vote ending at 100000 gives a closing phase that
        // starts at 85600.
        m_beginCampaginTs = CCountrySys.Instance.m_countryInfo.m_kingVoteEndTime - 4 * 60 * 60;

        InitIamIn();        
        InitCurrentKingINfo(data);
    }

    void InitIamIn()
    {
        // Linear scan for the local RID; null entries are skipped, and an empty list leaves the
        // flag false.
        for (int i = 0; i < m_datas.Count; ++i)
        {
            KingElectItem item = m_datas[i];
            if (null != item && item.rid == CAccMgr.Instance.RID)
            {
                m_iamin = true;
                return;
            }
        }

        m_iamin = false;

    }

    void RefreshMoney(int increaseCount, bool newData)
    {
        // With a new list the increment is not applied; otherwise only the first row with the
        // player's RID gets it, and nothing changes if the player is not listed. For example,
        // money 300 with increaseCount 50 becomes 350.
        if (!newData)
        {
            for (int i = 0; i < m_datas.Count; ++i)
            {
                if (m_datas[i].rid == CAccMgr.Instance.RID)
                {
                    m_datas[i].money += increaseCount;
                    break;
                }
            }
        }


        // Rebuilds the rows but keeps the current scroll position.
        InitScrollView(false);
    }

	void SetUIElement()
	{
        m_timerLabel = GetTrans(GetTrans("content"), "label_time");
        m_notInTimeLabel = GetTrans(GetTrans("rank_window"), "label_empty");
        m_campaignBtn = GetTrans("btn_campaign");
        m_rankItem = GetTrans("kingMemberItem").gameObject;
        // The row template stays hidden; InitScrollView passes it to the scroll view as the item
        // prefab.
        SetActive(m_rankItem, false);

        // Countdown prefix text, read once here and joined with the remaining time in
        // RefreshKingThroneTime.
        m_timerText = TextData.GetText(2000323);

        // Enroll price in diamonds, shown in the confirmation text and compared with the balance
        // in SendJoinCampaign.
        m_costDiamond = (int)ConstantsData.GetValue(EnumConstants.KingCampaignApplyCost);
        SetLabel(GetTrans("label_1"), TextData.GetText(2000324));

        //初始化在状态为不在其中
        m_iamin = false;
    }

    /// <summary>
    /// 初始化ScrollView
    /// </summary>
    void InitScrollView(bool resetPos = true)
    {
        // The scroll view is created on the first call only; later calls just reset the callback
        // and the item count.
        if (null == m_rankScrollView)
        {
            Transform parent = GetTrans("rank_scroll_view_root");
            m_rankScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(parent.gameObject);
            m_rankScrollView.Init(parent,
                                  m_rankItem,
                                  null,
                                  null,
                                  null,
                                  m_rankItemScale,
                                  new Vector2(1, 6),
                                  LimitScrollViewDirection.SVD_Vertical,
                                  true); 
            GetTrans(parent, "rank_scroll_view_root").localPosition = new Vector3(-285, 0, 0);
        }
        // Clears the highlight on the row last picked in OnItemClicked.
        SetActive(GetTrans(m_selectTrans, "bg3"), false);

        // Row count follows m_datas, and the callback fills the row at each index from m_datas at
        // that index.
        m_dataItemCount = m_datas.Count;
        m_rankScrollView.SetInitItemCall((Transform tr,int index) =>
            {
                SetRankItem(tr, index);
            });

        m_rankScrollView.InitItemCount(m_dataItemCount, resetPos);

        UIDraggableCamera draggableCamera = m_rankScrollView.getDraggableCamera();
        if (draggableCamera != null)
        {
            // Only a full reset moves the camera to y = 84; x and z are kept.
            if (resetPos)
            {
                draggableCamera.transform.localPosition = new Vector3(draggableCamera.transform.localPosition.x, 84, draggableCamera.transform.localPosition.z);
            }

            // The camera's SpringPosition, if any, is disabled on every build, with or without a
            // reset.
            SpringPosition sp = draggableCamera.GetComponent<SpringPosition>();
            if (sp != null)
            {
                sp.enabled = false;
            }
        }


    }

	void InitBtn()
	{
        // While joining is open the button is enabled; an existing candidate sees the add child
        // and others see the title. Outside that period only the title is shown.
        if (IsCanJoin())
        {
            SetGray(m_campaignBtn, false);
            Settouched(m_campaignBtn, false);

            SetActive(GetTrans(m_campaignBtn, "add"), m_iamin);
            SetActive(GetTrans(m_campaignBtn, "btn_title"), !m_iamin);
        }
        else
        {
            SetActive(GetTrans(m_campaignBtn, "add"), false);
            SetActive(GetTrans(m_campaignBtn, "btn_title"), true);
        }
    }


    bool IsCanJoin()
    {
        // Rejected when the player currently holds the king job or when no king RID is set.
        if (null == CCountrySys.Instance ||
            CCountrySys.Instance.GetCurrentJob() == (int)ECCMainType.ECCMainType_King ||
            CCountrySys.Instance.GetRid((int)ECCMainType.ECCMainType_King) == 0)
        {
            return false;
        }
        // Only a guild leader passes.
        if (null == GuildSys.Instance || 
            GuildSys.Instance.GetSelfGuildID() <= 0 || 
            GuildSys.Instance.GetGuildMyJob() != GuildTitleType.Leader)
        {
            return false;
        }

        int now = TimerSys.Instance.GetCurrentDateTime();
        int endTime = CCountrySys.Instance.m_countryInfo.m_kingVoteEndTime;
        // Open from 12 hours before vote end up to, but not including, 4 hours before. With the
        // end at 100000, now = 56800 or 85599 passes, while 56799 and 85600 fail.
        if (now >= (endTime - 4 * 60 * 60) || now < endTime - 12 * 60 * 60)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// 设置某项数据
    /// </summary>
    /// <param name="trans">Trans.</param>
    /// <param name="index">Index.</param>
    void SetRankItem(UnityEngine.Transform trans,int index)
    {
        SetRankItem(trans, index, m_datas[index]);
    }

    void SetRankItem(UnityEngine.Transform trans, int transIndex, KingElectItem data)
    {
        if (data == null || trans == null)
        {
            return;
        }
        // The row name carries the RID after the 6-character guild_ prefix, which OnItemClicked
        // parses back.
        trans.name = "guild_" + data.rid;
        SetActive(GetTrans(trans, "LoadBtn"), false);
        SetActive(GetTrans(trans, "information"), true);

        UnityEngine.Transform tBang = GetTrans(trans, "bangpai");
        UnityEngine.Transform tName = GetTrans(trans, "name");
        UnityEngine.Transform tSelect = GetTrans(trans, "bg3");
        UnityEngine.Transform tVip = GetTrans(trans, "VIPRoot");
        UnityEngine.Transform tMoney = GetTrans(trans, "money");
        UnityEngine.Transform tGen = GetTrans(trans, "gender");
        UnityEngine.Transform tRank = GetTrans(trans, "rank");
        UnityEngine.Transform tVipIco = GetTrans(trans, "VIP_ico");

        SetLabel(tRank, data.rank);
        // The VIP icon marks the rank 1 row only.
        SetActive(tVipIco, data.rank == 1);
        SetLabel(tMoney, data.money);
        SetLabel(tBang, data.guildName);
        SetLabel(tName, data.guildLeaderName);
        SetVipTrans(tVip, data.vip);
        // bg3 highlights the player's own row.
        SetActive(tSelect, data.rid == CAccMgr.Instance.RID);
        SetSex(tGen, data.avatar);
    }

    void SetSex(Transform trans, int avatar)
    {
        // A missing avatar entry hides the gender mark.
        ResAvatar resAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(avatar) as ResAvatar;

        if (null == resAvatar)
        {
            SetActive(trans, false);
            return;
        }

        // sex 1 shows ♂ in color [26d4df]; any other value shows ♀ in [f51414].
        if (resAvatar.sex == 1)
        {
            SetActive(trans, true);
            SetLabel(trans, "[26d4df]♂");
        }
        else
        {
            SetActive(trans, true);
            SetLabel(trans, "[f51414]♀");
        }

    }


    /// <summary>
    /// 处理窗口控件的点击事件
    /// </summary>
    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before the base handler runs.
        if (null == gb || !CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;
        if ("btn_close" == name || "bg_blk" == name)
        {
            InitWindow(false);
        }
        else if ("btn_campaign" == name)
        {
            OnCampaignBtnClick();
        }

    }

    string m_timerText = "";
    void RefreshKingThroneTime()
    {
        int now = TimerSys.Instance.GetCurrentDateTime();
        int gap = m_beginCampaginTs - now;

        // The countdown is shown only while the closing phase is more than 0 and at most 8 hours
        // away, so from 12 to 4 hours before vote end. With the start at 85600 and now = 80000,
        // the gap is 5600 seconds and the label shows that duration.
        if (gap <= 0 || gap > 8 * 60 * 60)
        {
            SetActive(m_timerLabel, false);
        }
        else
        {
            SetActive(m_timerLabel, true);
            SetLabel(m_timerLabel, m_timerText.LinkString(TortaDorTools.GetSecToStr(gap)));
        }

        // The not-in-time label covers the whole period before joining opens 12 hours ahead of
        // vote end.
        if (null != CCountrySys.Instance && now < CCountrySys.Instance.m_countryInfo.m_kingVoteEndTime - 12 * 60 * 60)
        {
            SetActive(m_notInTimeLabel, true);
        }
        else
        {
            SetActive(m_notInTimeLabel, false);
        }
    }

    void RefreshWindow()
    {
        // The count resets when the request is sent, not when the reply arrives, so a lost reply
        // waits another 30 ticks for the next try.
        m_refreshInter = 0;

        CSPackageBody body = new CSPackageBody();

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_INFO,
            body,
            (msg) =>
            {
                if (msg == null || msg.body == null || msg.body.countryKingElectInfoRsp == null)
                {
                    return;
                }
                // The reply replaces the pooled data, and the whole detail setup reruns from it,
                // including a reset of the list position.
                UITempDataPool.InsetData(EnumUITempData.ETD_KingCampaignItem, msg.body.countryKingElectInfoRsp);
                InitWindowDetail();
            },
            null,
            true,
            false,
            null,
            false
            );
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="trans">Trans.</param>
    void OnItemClicked(UnityEngine.Transform trans)
    {
        // The previous highlight is found by name from m_selectRid; before any pick this looks for
        // guild_0.
        SetActive(GetTrans(GetTrans("guild_" + m_selectRid), "bg3"), false);

        m_selectTrans = trans;
        // Substring(6) strips the guild_ prefix set in SetRankItem, so guild_1234 gives 1234.
        m_selectRid = int.Parse(trans.name.Substring(6));

        SetActive(GetTrans(m_selectTrans, "bg3"), true);
    }

    /// <summary>
    /// 参选按钮按下
    /// </summary>
    void OnCampaignBtnClick()
    {
        // 如果是参选者
        if (m_iamin)
        {
            // An existing candidate goes to the purchase window instead of enrolling again.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.king_purchase_window, true);


            return;
        }

        // 不在时间内不能报名
        if (!CCountrySys.Instance.IsInCompaignTime())
        {
            // Uses the country system's own campaign-time check rather than IsCanJoin's
            // 12-to-4-hour test.
            WindowRoot.ShowTips(2000357);
            return;
        }

        if (null == GuildSys.Instance || 
            GuildSys.Instance.GetSelfGuildID() <= 0 || 
            GuildSys.Instance.GetGuildMyJob() != GuildTitleType.Leader)
        {
            WindowRoot.ShowTips(2000358);
            return;
        }



        // The dialog is configured through static fields on HandleErrorWindow before it opens;
        // SendJoinCampaign runs only from its OK callback.
        HandleErrorWindow.m_contentStr = TextData.GetText(2000318, new string[] { m_costDiamond.ToString() });
        HandleErrorWindow.m_yesTextID = 2000101;
        HandleErrorWindow.m_noTextID = 2000102;
        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
        {
            SendJoinCampaign();
        };
        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);



    }

    /// <summary>
    /// 发送参选信息
    /// </summary>
    void SendJoinCampaign()
    {
        var packageSys = PackSys.CreateInstance();
        int diamond = packageSys.GetDiamond();
        // The balance is checked locally first; a short balance shows a one-button notice and
        // sends nothing.
        if (m_costDiamond > diamond)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(2000509);
            HandleErrorWindow.m_yesTextID = 2000101;
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.error_ui_window,
                RessType.RT_CommonWindow,
                true,
                cbIndex: 0);
            return;
        }


        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_ENROLL,
            body,
            (msg) =>
            {
                if (msg == null || 
                    msg.body == null || 
                    msg.body.countryKingElectEnrollRsp == null)
                {
                    return;
                }

                // 更新之
                m_datas = msg.body.countryKingElectEnrollRsp.infos;
                // After the reply's list replaces all rows, m_iamin is recomputed before the list
                // and button are rebuilt, so the button can switch to the add child.
                InitIamIn();
                InitScrollView();
                InitBtn();

                // 提示
                WindowRoot.ShowTips(TextData.GetText(2000335));

            },
            null,
            true,
            false,
            null,
            true);

    }

}
