/*
 * Runs a donation window that serves either the country panel or the guild panel, chosen by the
 * state passed to InitWindow and kept in m_state. Opening it shows the nodes for that panel, fills
 * each donate_<id> node from the country or guild donation table, and greys buttons by comparing
 * the donations already made with a configured limit. A click on a donateBtn takes the id from its
 * parent node's name, checks the cost item in the pack and sends a donate request. The success
 * callback shows the rewards, raises the local counters, and redraws labels and buttons. Events
 * registered in CreateWindow redraw the labels when country or guild info changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleCountryDonateWindow : WindowRoot
{
    Transform m_gold;
    Transform m_donate;
    Transform m_donateTime;
    //本地显示总建设度
    Transform m_totoalFeat;
    //本地显示每日建设度
    Transform m_dayFeat;
    int m_state = 0;//0 表示国家面板， 1表示工会面板
    /// <summary>
    /// The camera is set up before the base init, and state is stored only when opening. Closing
    /// with InitWindow(false) leaves m_state as it was, so the event handlers still branch on the
    /// last opened panel.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            SetTransActive(state);
            InitWindowDetial();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_gold = GetTrans("tresury");
        m_donate = GetTrans("donateNode");
        m_donateTime = GetTrans("donate_time");
        m_totoalFeat = GetTrans("total_feat");
        m_dayFeat = GetTrans("day_feat");

        // Handlers are added once, when the window is created. The country event redraws whichever
        // panel is current, because RefreshWindow branches on m_state. The guild event only
        // redraws while the guild panel is shown.
        EventSys.Instance.AddHander(EEventType.CountryRefreshInfo, (eventId, p1, p2) =>
        {
            CountryRefreshInfo();
        });
        EventSys.Instance.AddHander(EEventType.RrfreshGuildDonateWindow, (eventId, p1, p2) =>
        {
            if (m_state == 1)
            {
                RefreshWindow();
            }
        });
    }

    /// <summary>
    /// Labels and counters are drawn first, then the per-donation texts, then the button gray
    /// state. The last step depends on the same counters the first one shows.
    /// </summary>
    void InitWindowDetial()
    {
        RefreshWindow();
        if (m_state == 0)//国家捐赠
            SetCountryDonateItem();
        else//工会捐赠
            SetGuildDonateItem();
        RefreshDonateBtnState();
    }

    /// <summary>
    /// 设置国家捐赠Item的显示
    /// </summary>
    void SetCountryDonateItem()
    {
        SetLabel(GetTrans(GetTrans("donate_time"), "label"), TextData.GetText(1100064));
        foreach (var item in CCountrySys.Instance.m_donateData)
        {
            SetDonateItemText(item.Value.m_id, TortaDorString.LinkString(TextData.GetText(400720), ":"),
                TortaDorString.LinkString("+", item.Value.m_getItemList[0].num), TortaDorString.LinkString(TextData.GetText(400741), ":"),
                TortaDorString.LinkString("+", item.Value.m_treasuryValue), item.Value.m_costItem.num);
        }
    }

    /// <summary>
    /// 设置工会捐赠Item的显示
    /// </summary>
    void SetGuildDonateItem()
    {
        SetLabel(GetTrans(GetTrans("donate_time"), "label"), TextData.GetText(1100065));
        foreach (var item in GuildSys.Instance.GetGuildDonateTable())
        {
            SetDonateItemText(item.Value.m_id, TextData.GetText(400151),
                TortaDorString.LinkString("+", item.Value.m_guildExp), TortaDorString.LinkString(TextData.GetText(400742), ":"),
                TortaDorString.LinkString("+", item.Value.m_getItemList[0].num), item.Value.m_costItem.num);
        }
    }

    /// <summary>
    /// Each donate_&lt;id&gt; node under donateNode has an addfeat and an addtresury child. The
    /// first name/count pair goes into addfeat, the second into addtresury, and the cost goes on
    /// the button. For guild donations addfeat therefore carries guild exp and addtresury the first
    /// reward item count.
    /// </summary>
    void SetDonateItemText(int donateId, string getName1, string getCount1, string getName2, string getCount2, int costCount)
    {
        Transform node = GetTrans(m_donate, TortaDorString.LinkString("donate_", donateId));
        SetLabel(GetTrans(GetTrans(node, "addfeat"), "num"), getCount1, true);
        SetLabel(GetTrans(node, "addfeat"), getName1, true);
        SetLabel(GetTrans(GetTrans(node, "addtresury"), "num"), getCount2, true);
        SetLabel(GetTrans(node, "addtresury"), getName2, true);
        SetLabel(GetTrans(GetTrans(node, "donateBtn"), "num"), costCount);
    }

    void RefreshDonateBtnState()
    {
        if (m_state == 0)//国家捐赠
        {
            int havaDonateTime = CCountrySys.Instance.DonateTime;
            foreach (var item in CCountrySys.Instance.m_donateData)
            {
                // Only ids other than 3 can be greyed here, and only once DonateTime reaches
                // CountryDonateTime; donate_3 stays clickable past the limit.
                bool isGray = (item.Value.m_id != 3 && havaDonateTime >= (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime));
                RefreshBtnState(item.Value.m_id, isGray);
                SetActive(GetTrans(GetTrans(m_donate, "donate_3"), "addtresury"), true);
                // On the pass for id 3 with the limit reached, donate_3 hides its addfeat part
                // while addtresury stays visible, matching the callback, which then grants only
                // the treasury reward.
                SetActive(GetTrans(GetTrans(m_donate, "donate_3"), "addfeat"), (item.Value.m_id == 3 && havaDonateTime >= (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime)) ? false : true);
            }
        }
        else//工会捐赠
        {
            int havaDonateTime = GuildSys.Instance.m_data.m_guildInfo.donate_times;
            Dictionary<int, GuildDonateData> dic = GuildSys.Instance.GetGuildDonateTable();
            // Greys every guild button when the count of members still able to gain exp from
            // donating is zero or below.
            bool isGrayByNum = (GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Donate) <= 0);
            foreach (var item in dic)
            {
                bool isGray = (havaDonateTime >= (int)ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount) ? true : false);
                if (isGray == false && isGrayByNum) isGray = isGrayByNum;
                // For id 3 the result is ANDed with "no donations yet". Example with limit 3 and
                // member quota 5: at 3 donations ids 1 and 2 turn gray, but id 3 stays enabled
                // because the count is above 0. At 0 donations with quota 0, all three buttons are
                // gray.
                if (item.Value.m_id == 3)
                    isGray &= (havaDonateTime > 0 ? false : true);
                RefreshBtnState(item.Value.m_id, isGray);
                SetActive(GetTrans(GetTrans(m_donate, "donate_3"), "addfeat"), true);
                // Mirrors the country rule with the children swapped. Past the reward limit,
                // donate_3 hides addtresury, which holds the item count in guild mode.
                SetActive(GetTrans(GetTrans(m_donate, "donate_3"), "addtresury"), (item.Value.m_id == 3 && havaDonateTime >= (int)ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount)) ? false : true);
            }
        }
    }
    /// <summary>
    /// Looks up the guild table entry for the current guild level and returns its memberNum, or 0
    /// when no entry exists. The result is the denominator of the today label.
    /// </summary>
    int GetGuildMemMaxCount()
    {
        var temp = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(GuildSys.Instance.m_data.m_guildInfo.level);
        if (!(temp == null))
        {
            zenrelin.ResGuild resData = (temp as zenrelin.ResGuild);
            return resData.memberNum;
        }
        return 0;
    }
    /// <summary>
    /// Builds the same donate_&lt;id&gt; node name as SetDonateItemText. Besides the gray look, the
    /// button is made untouchable so clicks stop reaching HandleWidgetClick.
    /// </summary>
    void RefreshBtnState(int donateId, bool isGray)
    {
        Transform node = GetTrans(m_donate, TortaDorString.LinkString("donate_" + donateId));
        SetGray(GetTrans(node, "donateBtn"), isGray);
        if (isGray == true)
            SetUntouched(GetTrans(node, "donateBtn"));
        else
            Settouched(GetTrans(node, "donateBtn"));
        SetUILabelEffectColor(GetTrans(GetTrans(node, "donateBtn"), "label"), isGray);
        SetUILabelEffectColor(GetTrans(GetTrans(node, "donateBtn"), "num"), isGray);
    }

    /// <summary>
    /// Sets the outline color of the first UILabel under the given transform: one fixed color for
    /// the gray state and another otherwise. A missing transform or label is ignored silently.
    /// </summary>
    void SetUILabelEffectColor(Transform trans, bool isGray)
    {
        if (null == trans)
        {
            return;
        }
        UILabel label = trans.GetComponentInChildren<UILabel>();
        if (null == label)
        {
            return;
        }

        if (isGray)
        {
            label.effectColor = new Color(24f / 255f, 24f / 255f, 24f / 255f);
        }
        else
        {
            label.effectColor = new Color(105f / 255f, 27f / 255f, 7f / 255f);
        }
    }

    /// <summary>
    /// 进运显示不同界面的Transform组件
    /// </summary>
    /// <param name="state">传入参数</param>
    void SetTransActive(int state)
    {
        // Any state other than 0 is treated as the guild panel.
        bool isCoutry = (state == 0);
        SetLabel(GetTrans("title_label"), TextData.GetText(isCoutry ? EnumText.CountryDonateTitle : EnumText.GuildDonateTitle));
        SetActive(GetTrans("total_feat"), isCoutry);
        SetActive(GetTrans("day_feat"), isCoutry);
        SetActive(GetTrans("tresury"), isCoutry);
        SetActive(GetTrans("guildgongxun"), !isCoutry);
        SetActive(GetTrans("progress"), !isCoutry);
        SetActive(GetTrans("today_lable"), !isCoutry);
    }

    /// <summary>
    /// count is added to the treasury figure for display only. The country callback passes the
    /// donated treasury value so the label shows the new total at once.
    /// </summary>
    void RefreshWindow(int count = 0)
    {
        if (m_state == 0)//国家捐赠
        {
            int maxTime = (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime);
            // Remaining donations are the limit minus those made. For example, a limit of 5 with 2
            // made gives "3/5".
            int showTime = maxTime - CCountrySys.Instance.DonateTime;
            int maxFeat = (int)ConstantsData.GetValue(EnumConstants.CountryDayFeatNum);
            SetLabel(GetTrans(m_gold, "num"), "[4be432]" + (CCountrySys.Instance.GetTresury() + count));
            SetLabel(GetTrans(m_totoalFeat, "num"), "[4be432]" + CCountrySys.Instance.TotalFeat);
            SetLabel(GetTrans(m_dayFeat, "num"), "[4be432]" + CCountrySys.Instance.DayFeat + "/" + maxFeat.ToString());
            SetLabel(GetTrans(m_donateTime, "num"), showTime.ToString() + "/" + maxTime);
        }
        else//工会捐赠
        {
            if (GuildSys.Instance.m_data != null && GuildSys.Instance.m_data.m_guildInfo != null)
            {
                var data = GuildSys.Instance.m_data.m_guildInfo;
                int leve = data.level;
                // Remaining guild donations are clamped at zero, and the prefix changes once none
                // are left. For example, a limit of 5 with 7 made gives 0 and the second prefix.
                int showCount = (int)ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount) - data.donate_times;
                showCount = showCount < 0 ? 0 : showCount;
                string countStr = showCount > 0 ? "[4be432]" : "[f82b2b]";
                SetLabel(GetTrans(m_donateTime, "num"), TortaDorString.LinkString(countStr, showCount, "/", (int)ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount)));
                SetLabel(GetTrans(GetTrans("guildgongxun"), "num"), PackSys.CreateInstance().GetSPItemCountByID(100095));
                SetLabel(GetTrans(GetTrans("progress"), "label"), TortaDorString.LinkString(TextData.GetText(400148), leve.ToString()));
                int allCount = GetGuildMemMaxCount();
                string color = GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Donate) > 0 ? "[0eef48]" : "[f82b2b]";
                SetLabel(GetTrans(GetTrans("today_lable"), "num"), TortaDorString.LinkString(color, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Donate), "/", allCount));
                SetGuildInfo();
            }
        }
    }

    /// <summary>
    /// Shows exp progress for the current guild level. Text 68018 replaces the numbers when the
    /// level equals the table row count and exp is at least one below that level's requirement. The
    /// bar fill is exp divided by the required exp.
    /// </summary>
    void SetGuildInfo()
    {
        var gon = GuildSys.Instance.m_data.m_guildInfo;
        var temp2 = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(gon.level);
        var ctt = ResourceSys.Instance.GetTable<zenrelin.ResGuildList>().Count;

        if (NullUtil.IsNull(temp2))
            return;
        zenrelin.ResGuild resData = (temp2 as zenrelin.ResGuild);
        if (gon.level == ctt && gon.exp >= resData.exp - 1)
        {
            SetLabel(GetTrans(GetTrans("progress"), "num"), TextData.GetText(68018));
        }
        else
        {
            SetLabel(GetTrans(GetTrans("progress"), "num"), TortaDorString.LinkString(GetShowNumber(gon.exp, 1000000), "/", GetShowNumber(resData.exp, 1000000)));
        }
        GetTrans(GetTrans("progress"), "progressbarexp").GetComponent<UISprite>().fillAmount = gon.exp / (float)resData.exp;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;
        // Buttons are told apart by GameObject name. "btn" and "backBtn" both close the window.
        switch (gb.name)
        {
            case "donateBtn":
                OnDonateBtnClick(gb);
                break;
            case "btn":
            case "backBtn":
                InitWindow(false);
                break;
            default:
                break;
        }
    }

    void OnDonateBtnClick(GameObject gb)
    {
        if (gb == null || gb.transform.parent == null)
            return;
        int index = 0;
        // Skips the 7-character "donate_" prefix of the parent name, so a parent named donate_2
        // yields id 2. A non-numeric rest makes TryParse fail and the click is ignored.
        if (int.TryParse(gb.transform.parent.name.Substring(7), out index))
        {
            if (m_state == 0)//国家捐赠
                CountryDonate(index);
            else//工会捐赠
                GuildDonate(index);
        }
    }

    /// <summary>
    /// The cost check runs before anything is sent. A shortage of the configured coin or diamond
    /// item opens the matching prompt, and a shortage of any other item just returns.
    /// </summary>
    void CountryDonate(int index)
    {
        var donateData = CCountrySys.Instance.GetDonateData(index);
        if (donateData == null)
            return;
        var costItemData = PackSys.CreateInstance().GetItemByID(donateData.m_costItem.id);
        if (costItemData.num < donateData.m_costItem.num)
        {
            if (donateData.m_costItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
                WindowRoot.HandleCoinNotEngough();
            else if (donateData.m_costItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_DiamondID))
                WindowRoot.HandleDiamondNotEngough();
            return;
        }
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.countryDonate = new tortador.CSCountryDonate();
        body.countryDonate.id = index;
        // Everything after the request happens in the success callback. The failure callback is
        // empty, so a failed request leaves the counters and display unchanged.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_DONATE, body, msg =>
         {
             var dic = CCountrySys.Instance.m_donateData;
             if (!dic.ContainsKey(index))
                 return;
             var getItemList = dic[index].m_getItemList;
             List<RewardItem> list = new List<RewardItem>();
             // This compares the country donation count with CountryDonateTime. Items, drops and
             // merit are granted only while the count is below that limit; the treasury reward is
             // always added.
             bool isStateAwardLeave = (CCountrySys.Instance.DonateTime < (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime));
             if (isStateAwardLeave)
             {
                 for (int i = 0; i < getItemList.Count; i++)
                 {
                     list.Add(new RewardItem(getItemList[i].id, getItemList[i].num));
                 }
                 list.AddRange(GetCountryDropItem(index));
             }
             // The treasury reward is appended whether or not the donation limit has been reached.
             list.Add(new RewardItem(100197, dic[index].m_treasuryValue));
             CCountrySys.Instance.ShowGetSalaryUIWindow(list);
             if (isStateAwardLeave)
             {
                 // Merit added today is capped at CountryDayFeatNum. For example, with a cap of
                 // 100, DayFeat 90 and a reward of 20, only 10 is added, so DayFeat becomes 100
                 // and TotalFeat grows by 10.
                 int maxFeat = (int)ConstantsData.GetValue(EnumConstants.CountryDayFeatNum);
                 int currFeat = dic[index].m_getItemList[0].num;
                 if (CCountrySys.Instance.DayFeat + currFeat > maxFeat)
                     currFeat = maxFeat - CCountrySys.Instance.DayFeat;
                 CCountrySys.Instance.DayFeat += currFeat;
                 CCountrySys.Instance.TotalFeat += currFeat;
                 // The limit test above uses the count from before this increment, so the donation
                 // that reaches the limit still earns items and merit.
                 CCountrySys.Instance.DonateTime += 1;
             }
             RefreshWindow(dic[index].m_treasuryValue);
             RefreshDonateBtnState();
             DataEyeSys.Instance.onEventCountryDonate(index);
             // Equality means the red-point refresh fires once, on the donation that brings the
             // count exactly to the limit.
             if (CCountrySys.Instance.DonateTime == (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime))
                 EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
         },
        () =>
        {

        });
    }

    /// <summary>
    /// Forwards to CCountrySys with a fixed first argument and the donation id as the quality.
    /// </summary>
    List<RewardItem> GetCountryDropItem(int quality)
    {
        var dropList = CCountrySys.Instance.GetCountryDropItem(15, quality);
        return dropList;
    }

    /// <summary>
    /// The donation record is fetched before sending, and the callback reuses that captured object
    /// rather than looking it up again.
    /// </summary>
    void GuildDonate(int index)
    {
        var donate = GuildSys.Instance.GetDonateDataById(index);
        if (donate == null)
            return;
        var costItemData = PackSys.CreateInstance().GetItemByID(donate.m_costItem.id);
        if (costItemData.num < donate.m_costItem.num)
        {
            if (donate.m_costItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
                WindowRoot.HandleCoinNotEngough();
            else if (donate.m_costItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_DiamondID))
                WindowRoot.HandleDiamondNotEngough();
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.guildDonate = new tortador.CSGuildDonate();
        body.guildDonate.id = index;

        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DONATE, body, msg =>
         {
             var data = GuildSys.Instance.m_data.m_guildInfo;
             var getItemList = donate.m_getItemList;
             List<RewardItem> list = new List<RewardItem>();
             // Items are granted only while donate_times is below the reward limit. The check uses
             // the value from before the increment further down, while guild exp (item 100100) is
             // always added.
             if (data.donate_times < (int)ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount))
             {
                 for (int i = 0; i < getItemList.Count; i++)
                 {
                     list.Add(new RewardItem(getItemList[i].id, getItemList[i].num));
                 }
             }
             list.Add(new RewardItem(100100, donate.m_guildExp));

             CCountrySys.Instance.ShowGetSalaryUIWindow(list);
             GuildSys.Instance.m_data.m_guildInfo.donate_times += 1;
             RefreshWindow();
             RefreshDonateBtnState();
             DataEyeSys.Instance.onEventGuildDonate(index);
         },
        () =>
        {

        });
    }

    /// <summary>
    /// Event entry point that redraws the labels for the current panel without touching button
    /// states.
    /// </summary>
    void CountryRefreshInfo()
    {
        RefreshWindow();
    }
}
