/*
 * Runs three guild features from one partial class: a booty list that members apply for, a
 * dice-driven tower board with per-floor rewards, and guard duty with salary payouts, plus a small
 * state dispatch at the end. A request is sent, and its reply callback patches the cached state in
 * m_data or in the m_yabiaoData and m_leftGuard fields, then refreshes whichever window is loaded
 * and re-posts red-point events. Windows load through TortaDorWindowMgr, so callbacks fetch the
 * window again and return quietly when it is absent. On the tower, Roll adds the dice result to
 * m_totalSteps, and the window's m_onMoveEnd callback, OnMoveEnd, later derives grid and layer
 * from that total. canClick is cleared on a roll and set again when the reward popup closes.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;

public partial class GuildSys : ISystem {

    /// <summary>
    /// Builds a distinct list of reward ids from every guild level whose m_openLevel is at or below
    /// guildLevel, taking both stage and finish rewards. The list is created only when null and is
    /// never cleared here, so repeated calls only add ids; ClearBootyList sets it to null so the
    /// next call starts fresh. Nothing happens when there is no guild info.
    /// </summary>
    private void InitGuildBootyTableData(int guildLevel)
    {
		if (NullUtil.IsNull (m_data.m_guildInfo)) {
			return;
		}
		if (NullUtil.IsNull (m_guildBootiesID)) {
			m_guildBootiesID = new List<int> ();
		}
		// Contains keeps each id once; e.g. stage rewards [7, 9] and finish rewards [9, 12] yield
		// 7, 9, 12 in that order.
		foreach(KeyValuePair<int, CGuildFuBenLevel> item in Instance.getAllLevelList())
		{
			CGuildFuBenLevel level =  item.Value;
			if(level.m_openLevel <= guildLevel)
			{
				
				for(int i =0; i < level.m_stageRewardList.Count; i++)
				{
					int reward = level.m_stageRewardList[i].id;
					if(!m_guildBootiesID.Contains(reward))
						m_guildBootiesID.Add(reward);
				}
				for(int i =0; i < level.m_finishRewardList.Count; i++)
				{
					int reward = level.m_finishRewardList[i].id;
					if(!m_guildBootiesID.Contains(reward))
						m_guildBootiesID.Add(reward);
				}
			}
		}
    }

	/// <summary>
	/// Pushes the cached booty data into the shop window if it is loaded; otherwise nothing
	/// happens, so callers can use it whether or not the window is open.
	/// </summary>
	private void RefreshGuildShopWindow()
	{
		HandleGuildShopWindow wnd = GetShopWindow ();
		if (NullUtil.IsNull (wnd)) {
			return;
		}
		wnd.RefreshBootyWindow (m_data.m_bootyData);
	}

	/// <summary>
	/// Returns null both when the window is not loaded and when the loaded root is not a
	/// HandleGuildShopWindow.
	/// </summary>
	private HandleGuildShopWindow GetShopWindow()
	{
		WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot (TortaDorWindowEnum.guild_booty_ui_window, "");
		if (NullUtil.IsNull (window)) {
			return null;
		}
		HandleGuildShopWindow wnd = window as HandleGuildShopWindow;
		if (NullUtil.IsNull (wnd)) {
			return null;
		}
		return wnd;
	}
    
	private void ViewBooty()
	{
		ShowShopInfoWindow (true);
	}

	private void ViewShop()
	{
        SceneBaseWindow.OpenStore(StoreSys.EnumStoreType.EST_Booty);
	}

	private void ViewItemDetail(int index)
	{
		ShowBootyApplyWindow (index, true);
	}

	/// <summary>
	/// If the player already holds an application on some booty, a confirmation shows the old
	/// item's name, the player's rank on it and the new item's name first; otherwise the request
	/// goes straight out. An index at or past the end of m_bootyData is ignored.
	/// </summary>
	private void ApplyBooty(int index)
	{
		if (m_data.m_bootyData.Count <= index) {
			return;
		}

		int itemID = m_data.m_bootyData[index].itemid;
		int selfApplied = IsSelfAppliedBooty ();
		// IsSelfAppliedBooty returns an item id or -1, so any positive value means the local role
		// is already in some booty's reqRole list.
		if (selfApplied > 0) {
			if (NullUtil.IsNull (GetBootyByID (selfApplied))) {
				return;
			}
			ResItem oldItem = GameRoot.GetGameSystem<ResourceSys> ().GetEntry<ResItemsList> (selfApplied) as ResItem;
			ResItem newItem = GameRoot.GetGameSystem<ResourceSys> ().GetEntry<ResItemsList> (itemID) as ResItem;
			// Rank is the 1-based position of the local role id in that booty's reqRole list.
			int selfRank = GetBootyRank (selfApplied, (int)CAccMgr.Instance.RID);
			// Both confirm and cancel are passed, so ShowGuildTipsWindow switches the dialog to
			// type 2.
			ShowGuildTipsWindow (true,
				TextData.GetText (EnumText.ET_Guild422),
				TextData.GetText (EnumText.ET_Guild421, new string[]{ oldItem.name, TortaDorTools.GetChineseNumeric (selfRank), newItem.name }),
				delegate() {
				// The dialog stays open until the reply arrives and is closed in the reply
				// callback, before the local state is patched.
				SendApplyBooty (itemID, delegate(SCPackage msg) {
					ShowGuildTipsWindow (false);
					OnReqBooty (itemID);
					RefreshGuildShopWindow ();
					CheckBootyRedPoint ();
				});
			},
				delegate() {
				ShowGuildTipsWindow (false);
			});
		} else {
			SendApplyBooty (itemID, delegate(SCPackage msg) {
				OnReqBooty (itemID);
				RefreshGuildShopWindow ();
				CheckBootyRedPoint ();
			});
		}
	}

	/// <summary>
	/// Mirrors a successful application locally by adding the local role id to the matching booty's
	/// reqRole list once; it stops at the first booty with that item id.
	/// </summary>
	private void OnReqBooty(int itemID)
	{
		for (int i = 0; i < m_data.m_bootyData.Count; i++) {
			if (m_data.m_bootyData [i].itemid == itemID) {
				if (!m_data.m_bootyData [i].reqRole.Contains (CAccMgr.Instance.RID)) {
					m_data.m_bootyData [i].reqRole.Add (CAccMgr.Instance.RID);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Returns the booty's item id when the local role has applied for it, and -1 when it has not
	/// or when no booty has that id.
	/// </summary>
	public int IsSelfAppliedBooty(int bootyID)
	{
		ZlpInfo data = GetBootyByID (bootyID);
		if (NullUtil.IsNull (data)) {
			return -1;
		}
		return IsSelfAppliedBooty (data);
	}

	public int IsSelfAppliedBooty(ZlpInfo data)
	{
		for (int j = 0; j < data.reqRole.Count; j++) {
			if (data.reqRole[j] == CAccMgr.Instance.RID) {
				return data.itemid;
			}
		}
		return -1;
	}

	/// <summary>
	/// Scans the cached booties and returns the item id of the first one the local role has applied
	/// for, or -1 when none match or the data is missing.
	/// </summary>
	public int IsSelfAppliedBooty()
	{
		if (m_data != null && m_data.m_bootyData != null) {
			for (int i = 0; i < m_data.m_bootyData.Count; i++) {
				int id = IsSelfAppliedBooty (m_data.m_bootyData [i]);
				if (id > 0) {
					return id;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Linear search by item id; returns the first match or null.
	/// </summary>
	private ZlpInfo GetBootyByID(int bootyID)
	{
		for (int i = 0; i < m_data.m_bootyData.Count; i++) {
			if (m_data.m_bootyData[i].itemid == bootyID) {
				return m_data.m_bootyData[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the 1-based position of rid in the booty's reqRole list, or -1 when the booty or the
	/// rid is absent; e.g. reqRole [40, 57, 63] with rid 57 gives 2.
	/// </summary>
	public int GetBootyRank(int bootyID, int rid)
	{
		for (int i = 0; i < m_data.m_bootyData.Count; i++) {
			if (m_data.m_bootyData [i].itemid == bootyID) {
				for (int j = 0; j < m_data.m_bootyData [i].reqRole.Count; j++) {
					if (rid == m_data.m_bootyData [i].reqRole [j]) {
						return j + 1;
					}
				}
			}
		}
		return -1;
	}

	private void ClearBootyList()
	{
		m_guildBootiesID = null;
	}

	/// <summary>
	/// Opens or closes the guild tips window; the setup runs in the load callback, so it takes
	/// effect once the window is available. The same onConfirm is wired to both confirm buttons.
	/// </summary>
	private void ShowGuildTipsWindow(bool show = true, string title = "", string content = "",
		System.Action onConfirm = null, System.Action onCancel = null, int type = 1)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.guild_tips_ui_window, RessType.RT_Window, show, 0, "", delegate() {
			HandleGuildTipsWindow wnd = GetGuildTipWindow ();
			if (NullUtil.IsNull (wnd)) {
				return;
			}
			if (show) {
				wnd.m_onConfirm1Clicked = onConfirm;
				wnd.m_onConfirm2Clicked = onConfirm;
				wnd.m_onCancelClicked = onCancel;
				// A call that supplies both callbacks is promoted to type 2 unless it asked for
				// type 3; e.g. the default type 1 with confirm and cancel becomes 2, while confirm
				// alone stays 1.
				if (type != 3 && !NullUtil.IsNull(onConfirm) && !NullUtil.IsNull(onCancel)) {
					type = 2;
				}
				wnd.RefreshView (title, content, type);
			} else {
				wnd.ClearDelegate ();
			}
		});
	}

	private HandleGuildTipsWindow GetGuildTipWindow()
	{
		WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot (TortaDorWindowEnum.guild_tips_ui_window, "");
		if (NullUtil.IsNull (window)) {
			return null;
		}
		HandleGuildTipsWindow wnd = window as HandleGuildTipsWindow;
		if (NullUtil.IsNull (wnd)) {
			return null;
		}
		return wnd;
	}

	/// <summary>
	/// Shorthand for closing; with show false the empty texts, zero value and null callback are
	/// never applied.
	/// </summary>
	private void ShowGuildTips2Window(bool show = true) 
	{
		ShowGuildTips2Window ("", "", 0, null, show);
	}

	/// <summary>
	/// Uses the same load-callback pattern as ShowGuildTipsWindow, with onConfirm wired to the
	/// window's m_onApply.
	/// </summary>
	private void ShowGuildTips2Window(string title, string content, int combatValue, System.Action onConfirm, bool show = true)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.guild_tips2_ui_window, RessType.RT_Window, show, 0, "", delegate() {
			HandleGuildTips2Window wnd = GetGuildTips2Window ();
			if (NullUtil.IsNull (wnd)) {
				return;
			}
			if (show) {
				wnd.m_onApply = onConfirm;
				string highLight = "";
				// The combat value gets one color prefix when it exceeds the player's current
				// total attack combat, and the other when it is equal or lower.
				if (combatValue > CombatValue.GetCurrentTotalAttackCombat ()) {
					highLight = "[f51414]" + combatValue;
				}
				else {
					highLight = "[19d42b]" + combatValue;
				}
				wnd.RefreshView (title, content, highLight);
			} else {
				wnd.ClearDelegate ();
			}
		});
	}

	private HandleGuildTips2Window GetGuildTips2Window()
	{
		WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot (TortaDorWindowEnum.guild_tips2_ui_window, "");
		if (NullUtil.IsNull (window)) {
			return null;
		}
		HandleGuildTips2Window wnd = window as HandleGuildTips2Window;
		if (NullUtil.IsNull (wnd)) {
			return null;
		}
		return wnd;
	}

    /// <summary>
    /// Opening pulls tower data from the server only when none is cached; later opens reuse
    /// m_data.m_diceData and rely on local updates from rolls, purchases and rewards. Closing hides
    /// the window and then clears its delegates if it is still reachable.
    /// </summary>
    public void ShowGuildTreasureTowerWindow(bool show = true)
    {
        if (show)
        {
            if (NullUtil.IsNull(m_data.m_diceData))
            {
                PullTreasureTowerInfo(delegate (SCPackage msg) {
                    SetTreasureTowerData(msg);
                    OpenTreasureTowerGuildWindow();
                }, true);
            }
            else {
                OpenTreasureTowerGuildWindow();
            }
        }
        else {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, show, 0, "");

            HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
            if (NullUtil.IsNull(wnd))
                return;
            wnd.ClearDelegate();
        }
    }

    /// <summary>
    /// Stores the server's dice data and rebuilds m_totalSteps as one step count across layers. The
    /// grid decrement must come before the total is computed, because the total is built from the
    /// adjusted grid.
    /// </summary>
    void SetTreasureTowerData(SCPackage msg) {
        m_data.m_diceData = msg.body.guildDiceDataRsp;
        //修正索引值（后端从1开始，前端从0开始）
        m_data.m_diceData.currGrid--;
        // With m_steps of 20, layer 2 and a server grid of 6, currGrid becomes 5 and m_totalSteps
        // is 1 * 20 + 5 = 25.
        m_totalSteps = (m_data.m_diceData.layer - 1) * m_steps + m_data.m_diceData.currGrid;
        CheckTreasureRedPoint();
    }

    /// <summary>
    /// Wires the tower window's buttons and move-end callback to this class, then draws the cached
    /// dice data. canClick is set to true at once, not inside the load callback.
    /// </summary>
    void OpenTreasureTowerGuildWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, RessType.RT_Window, true, 0, "", delegate () {
            HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
            if (NullUtil.IsNull(wnd))
                return;

            wnd.m_onBuyClicked = BuyRollTimes;
            wnd.m_onRollClicked = Roll;
            wnd.m_onBoxClicked = ReceiveAward;
            wnd.m_onBoxPressed = ShwoBoxReward;
            wnd.m_onMoveEnd = OnMoveEnd;
            wnd.refreshNum = RefreshNums;

            wnd.RefreshView(m_data.m_diceData);
        });
        canClick = true;
    }

    void RefreshTreasureTowerGuildWindow() {
        // Redraws only while the window is loaded and open, so calls from reply callbacks do
        // nothing after it closes.
        HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(wnd))
            return;
        if (wnd.m_open)
        {
            wnd.RefreshView(m_data.m_diceData);
        }
    }

    /// <summary>
    /// Refuses with a tip when no purchases remain; otherwise it fills BuyDiamondWindow's static
    /// title, content and type before opening that window with the tower cost and the count already
    /// bought.
    /// </summary>
    void BuyRollTimes() {
        if (GetTreasureLeftBuyTimes() <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild442));
            return;
        }
        BuyDiamondWindow.desTitle          = TextData.GetText(EnumText.ET_Guild437, new string[]{ ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyCost).ToString() });
        BuyDiamondWindow.desContent        = GetTreasureAlreadyBuyTimesStr();
        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_BuyCangbaoge);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0, "");
    }

    /// <summary>
    /// The allowance is the buy-times constant plus the dice-time constant plus gift_times, minus
    /// the rolls already made (times) and still held (surplus_times). E.g. constants 5 and 5,
    /// gift_times 1, times 4 and surplus_times 2 give 11 - 6 = 5.
    /// </summary>
    public int GetTreasureLeftBuyTimes()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyTimes) + (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceTime) + m_data.m_diceData.gift_times
            - (m_data.m_diceData.surplus_times + m_data.m_diceData.times);
    }
    /// <summary>
    /// The count shown is times + surplus_times - (5 + gift_times); e.g. times 4, surplus_times 3
    /// and gift_times 1 give 1.
    /// </summary>
    public string GetTreasureAlreadyBuyTimesStr()
    {
        return TortaDorString.LinkString(TextData.GetText(EnumText.ET_Guild467,
            new string[] { (m_data.m_diceData.times + m_data.m_diceData.surplus_times - (5 + m_data.m_diceData.gift_times)).ToString() }));
    }

    /// <summary>
    /// Checks diamonds for times multiplied by the per-roll cost constant; e.g. 3 rolls at a cost
    /// of 20 need 60. On reply, surplus_times grows by times locally, the counter and red points
    /// refresh and cb runs. Without enough diamonds the shortage handler runs and cb is not called.
    /// </summary>
    public void BuyTimes(int times, System.Action cb = null)
    {
        if (CheckDiamondEnough(times * (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyCost)))
        {
            SendBuyDiceTimes(times, delegate (SCPackage msg) {
                m_data.m_diceData.surplus_times += times;
                RefreshTimes();
                CheckTreasureRedPoint();
                if (cb != null) {
                    cb();
                }
            });
        }
        else {
            WindowRoot.HandleDiamondNotEngough();
        }
    }

    /// <summary>
    /// Updates only the remaining-roll counter, and only while the tower window is loaded and open.
    /// </summary>
    public void RefreshTimes()
    {
        HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(wnd))
            return;
        if (wnd.m_open)
            wnd.SetTimes(m_data.m_diceData.surplus_times);
    }

    void RefreshNums()
    {
        HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(wnd))
            return;
        if (wnd.m_open)
            wnd.RefreshNumberDisplay(m_data.m_diceData);
    }

    /// <summary>
    /// Blocks further clicks before the request goes out; OnCloseRewardWindow releases the block
    /// after the move's popup closes.
    /// </summary>
    void Roll()
    {
        canClick = false;
        HandleGuildTreasureTowerWindow guildWindow = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(guildWindow))
            return;


        // Sets PackSys.m_isNeedDelayRefresh, which DelayDisplayLoad clears after showing the
        // held-back bag changes.
        PackSys.CreateInstance().m_isNeedDelayRefresh = true;

        SendRollDice(delegate (SCPackage msg) {
            if (!guildWindow.isJump)
                SoundManager.instance.PlaySounds(EnumUISounds.UI_cangbaoge_zhitouzi, 0.25f, null);


            // The roll result is added to m_totalSteps right away while the window animates;
            // OnMoveEnd derives grid and layer from the new total when the move ends.
            guildWindow.StartRoll(msg.body.guildDiceStartRsp.num);

            m_totalSteps += msg.body.guildDiceStartRsp.num;

            m_data.m_diceData.times++;
            m_data.m_diceData.surplus_times--;
            // surplus_times is clamped at zero, so a roll made with no counted rolls left does not
            // drive it negative.
            if (m_data.m_diceData.surplus_times < 0)
            {
                m_data.m_diceData.surplus_times = 0;
            }
            guildWindow.SetTimes(m_data.m_diceData.surplus_times);
            CheckTreasureRedPoint();
        });
    }

    /// <summary>
    /// Only a floor whose status is 1 can be claimed, and rewardStatus is indexed floor - 1, so
    /// floor 1 reads index 0. On success the status becomes 2 and the view redraws. The result
    /// window then lists the rewards of the first table entry with type 2, each amount scaled by
    /// the constant keyed 220020 + floor - 1, so floor 3 reads 220022.
    /// </summary>
    void ReceiveAward(int floor)
    {
        if (m_data.m_diceData.rewardStatus[floor - 1] != 1)
            return;
        PackSys.CreateInstance().m_isNeedDelayRefresh = true;
        SendGetTreasureTowerFloorReward(floor, delegate (SCPackage msg) {
            m_data.m_diceData.rewardStatus[floor - 1] = 2;
            RefreshTreasureTowerGuildWindow();
            HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
            if (NullUtil.IsNull(wnd))
                return;
            wnd.ShowLingQuEffect(floor);
            Dictionary<object, global::ProtoBuf.IExtensible> cangbaogeTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCangbaogeList>();
            // The result window's callback shows the bag changes held back by
            // m_isNeedDelayRefresh.
            HandleTaskResultWindow.m_cbk = delegate(int id) {
                PackSys.CreateInstance().showDelayBagChangeData();
            };
            foreach (var item in cangbaogeTable)
            {
                ResCangbaoge entry = item.Value as ResCangbaoge;
                if (entry.type == 2)
                {
                    List<RewardItem> rewardList = new List<RewardItem>();
                    for (int i = 0; i < entry.reward.Count; i++)
                    {
                        // Scaled amounts are truncated by the int cast; e.g. 15 scaled by 1.5
                        // gives 22.
                        RewardItem rewardItem = new RewardItem(entry.reward[i].id, (int)(entry.reward[i].num * ConstantsData.GetValue(220020 + floor - 1)), 0);
                        rewardList.Add(rewardItem);
                    }
                    UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(EnumText.ET_Guild438,
                        new string[] { TortaDorTools.GetChineseNumeric(floor) }), rewardList));
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
                    // Returning after the first matching entry means only one entry's rewards are
                    // shown.
                    return;
                }
            }
        });
    }

    /// <summary>
    /// Preview of a floor box. It uses the same first type-2 entry and the same floor scaling as
    /// ReceiveAward, so the two must change together to keep preview and payout matching. Hiding
    /// only calls ShowRewardTips with show false.
    /// </summary>
    void ShwoBoxReward(int floor, bool show = true)
    {
        HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(wnd))
            return;
        if (show)
        {
            Dictionary<object, global::ProtoBuf.IExtensible> cangbaogeTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCangbaogeList>();
            foreach (var item in cangbaogeTable)
            {
                ResCangbaoge entry = item.Value as ResCangbaoge;
                if (entry.type == 2)
                {
                    List<string> iconList = new List<string>();
                    List<int> qualityList = new List<int>();
                    List<string> nameList = new List<string>();
                    for (int i = 0; i < entry.reward.Count; i++)
                    {
                        var reward = entry.reward[i];
                        ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(reward.id) as ResItem;
                        iconList.Add(resItem.icon); qualityList.Add(resItem.quality); 
                        nameList.Add(resItem.name + " x" + (int)(reward.num * ConstantsData.GetValue(220020 + floor - 1)));
                    }
                
                    wnd.ShowRewardTips(show, iconList, qualityList, nameList);
                    return;
                }
            }
        }
        else {
            wnd.ShowRewardTips(show);
        }
    }

    /// <summary>
    /// Runs when the token finishes moving and derives currGrid and layer from m_totalSteps. On
    /// reaching a higher layer, it marks the reward for the floor just left as claimable if unset
    /// and resets every grid status; then it marks the landing grid. With m_steps 20 and a total of
    /// 42, the grid is 2 and the layer 3, so rewardStatus[1] becomes 1.
    /// </summary>
    void OnMoveEnd()
    {
        HandleGuildTreasureTowerWindow wnd = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(wnd))
            return;
        m_data.m_diceData.currGrid = m_totalSteps % m_steps;
        int layer = m_totalSteps / m_steps + 1;
        if (layer > m_data.m_diceData.layer)
        {
            m_data.m_diceData.layer = layer;

            // Only layers 2 to 5 set a floor status, and the status is raised from 0 or below to
            // 1, never lowered from 2.
            if (layer <= 5 && m_data.m_diceData.rewardStatus[layer - 2] <= 0)
            {
                m_data.m_diceData.rewardStatus[layer - 2] = 1;
            }

            for (int i = 0; i < m_data.m_diceData.diceGridRewardStatus.Count; i++)
            {
                m_data.m_diceData.diceGridRewardStatus[i] = 0;
            }
        }

        for (int i = 0; i < m_data.m_diceData.diceGridRewardStatus.Count; i++)
        {
            if (i == m_data.m_diceData.currGrid)
            {
                m_data.m_diceData.diceGridRewardStatus[i] = 1;
            }
        }
        wnd.RefreshView(m_data.m_diceData);
        // Grid 0 grants no item; it gives a gift roll, raising gift_times and surplus_times by
        // one. Any other grid looks up its table entry through diceGridInfos and shows that
        // entry's first reward, scaled by the floor constant for the current layer.
        if (m_data.m_diceData.currGrid != 0)
        {
            int cangBaoGeIndex = m_data.m_diceData.diceGridInfos[m_data.m_diceData.currGrid];
            ResCangbaoge cangBaoge = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCangbaogeList>(cangBaoGeIndex) as ResCangbaoge;
            ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(cangBaoge.reward[0].id) as ResItem;
            float coefficient = -1f;
            int finalReward = -1;
            // Layer 4 and any higher or unexpected layer use the floor 4 coefficient; e.g. a
            // reward of 10 with a coefficient of 1.5 on layer 2 gives 15.
            switch (m_data.m_diceData.layer)
            {
                case 1:
                    coefficient = (float)ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
                    finalReward = (int)(cangBaoge.reward[0].num * coefficient);
                    break;
                case 2:
                    coefficient = (float)ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
                    finalReward = (int)(cangBaoge.reward[0].num * coefficient);
                    break;
                case 3:
                    coefficient = (float)ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
                    finalReward = (int)(cangBaoge.reward[0].num * coefficient);
                    break;
                case 4:
                default:
                    coefficient = (float)ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
                    finalReward = (int)(cangBaoge.reward[0].num * coefficient);
                    break;
            }
            // Closing the result window flushes the held-back bag changes, refreshes the roll
            // counter and re-enables clicks.
            ShowResultWindow(resItem.ID, finalReward, true, delegate (object param1, object params2) {
                DelayDisplayLoad();
                RefreshTimes();
                OnCloseRewardWindow();
            });
            wnd.SetCheckIcon(m_data.m_diceData.currGrid);
        }
        else {
            m_data.m_diceData.gift_times++;
            m_data.m_diceData.surplus_times++;
            CheckTreasureRedPoint();
            wnd.isScale = true;
            wnd.SetTimes(m_data.m_diceData.surplus_times);
            // Closing this tip also re-enables clicks, so both branches end with canClick set to
            // true.
            ShowTipsWindow(true, TextData.GetText(100471), 1023, 0, delegate (object param1, object param2) {
                OnCloseRewardWindow();
            });
        }
    }

    void OnCloseRewardWindow()
    {
        canClick = true;
    }

    /// <summary>
    /// Shows the bag changes held back while m_isNeedDelayRefresh was set, then clears the flag.
    /// </summary>
    public void DelayDisplayLoad()
    {
        PackSys.CreateInstance().showDelayBagChangeData();
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
    }

    private HandleGuildTreasureTowerWindow GetGuildTreasureTowerWindow()
    {
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_treasuretower_ui_window, "");
        if (NullUtil.IsNull(window))
        {
            return null;
        }
        HandleGuildTreasureTowerWindow wnd = window as HandleGuildTreasureTowerWindow;
        if (NullUtil.IsNull(wnd))
        {
            return null;
        }
        return wnd;
    }

    /// <summary>
    /// Posts the main-city red-point event with the current CheckGuildRedPoint result, then posts
    /// the guild red-point event with no arguments.
    /// </summary>
    void CheckTreasureRedPoint() {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
    }

    public bool CanTreasureRedPoint()
    {
        // This returns false when the level is too low or m_data is null; otherwise
        // m_data is dereferenced next.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem) || m_data == null)
        {
            return false;
        }
        // Missing dice data counts as a reason to show the dot, so the tower is flagged before its
        // first pull, as it is while rolls remain.
        if (m_data.m_diceData == null || m_data.m_diceData.surplus_times > 0)
        {
            return true;
        }
        // Status 1 is the same value that ReceiveAward accepts for a claim.
        if (m_data.m_diceData.rewardStatus != null)
        {
            for (int i = 0; i < m_data.m_diceData.rewardStatus.Count; i++)
            {
                if (1 == m_data.m_diceData.rewardStatus[i])
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 帮会押镖守卫战相关
    public int LeftGuardSalary
    {
        // Set by the last pull, reduced by successful payouts, and reset to 0 by ResetYabiaoGuard.
        get { return m_leftGuardSalary; }
    }
    public int LeftGuardTime
    {
        // OnStartGuard lowers this by one on each successful start.
        get { return m_leftGuardTime; }
    }
    public List<CarriageItem> YabiaoData
    {
        // Sorted by id on each pull; GetYabiaoGuardGuildName relies on that order.
        get { return m_yabiaoData; }
    }

    /// <summary>
    /// Opening first pulls fresh guard data and opens the window in the reply. It then wires the
    /// salary, store and start-guard actions if the window is reachable right after opening;
    /// closing needs no data.
    /// </summary>
    public void ShowYaBiaoGuildGuardWindow(bool isOpen = true)
    {
        if (isOpen)
        {
            PullYabiaoGuardData(() =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_husong_ui_window, true, 0, "");

                var wnd = GetYaBiaoGuildGuardWindow();
                if (wnd != null)
                {
                    wnd.m_actionDistributeSalary = ShowYaBiaoGuildSalaryWindow;
                    wnd.m_actionStore = OpenYaBiaoStore;
                    wnd.m_actionStartGuard = OnStartGuard;
                }
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_husong_ui_window, isOpen, 0, "");
        }
    }

    /// <summary>
    /// Refuses with a tip when the player has not joined a guild; otherwise it opens the salary
    /// window and fills it from m_data.m_guildMembers.
    /// </summary>
    public void ShowYaBiaoGuildSalaryWindow()
    {
        if (!CheckHasJoinGuild())
        {
            WindowRoot.ShowTips(TextData.GetText(68015));
            return;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_salary_ui_window, true, 0, "");

        var wnd = this.GetYaBiaoGuildSalaryWindow();
        if (wnd != null)
        {
            wnd.m_actionDistributeSalary = OnDistributeSalary;
            wnd.RefreshScrollView(m_data.m_guildMembers);
        }
    }

    // 获取押镖帮会守卫窗口
    private HandleGuildYaBiaoGuardWindow GetYaBiaoGuildGuardWindow()
    {
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_husong_ui_window, "");
        if (NullUtil.IsNull(window))
        {
            return null;
        }
        return window as HandleGuildYaBiaoGuardWindow;
    }

    // 获取押镖帮会发放工资窗口
    private HandleGuildYaBiaoSalaryWindow GetYaBiaoGuildSalaryWindow()
    {
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_salary_ui_window, "");
        if (NullUtil.IsNull(window))
        {
            return null;
        }
        return window as HandleGuildYaBiaoSalaryWindow;
    }

    // 发放工资
    private void OnDistributeSalary(Dictionary<int, HandleGuildYaBiaoSalaryWindow.SalaryShowData> salaryMap)
    {
        // Only members present in salaryMap with a positive salary are sent, and their total is
        // kept for the local update; e.g. amounts 30, 0 and 20 send two items totalling 50.
        CSPackageBody body = new CSPackageBody();
        body.escortGiveSalary = new CSEscortGiveSalary();
        int giveSalary = 0;
        HandleGuildYaBiaoSalaryWindow.SalaryShowData showData;
        for (int i = 0; i < m_data.m_guildMembers.Count; i++)
        {
            if (salaryMap.TryGetValue(m_data.m_guildMembers[i].rid, out showData))
            {
                if (showData.m_salary > 0)
                {
                    SalaryItem info = new SalaryItem();
                    info.rid = m_data.m_guildMembers[i].rid;
                    info.salary = showData.m_salary;
                    body.escortGiveSalary.items.Add(info);
                    giveSalary += showData.m_salary;
                }
            }
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_GIVE_SALARY, body, (SCPackage msg) =>
        {
            // The local salary pool shrinks only after a zero errno; a failed reply leaves the
            // state and the windows untouched.
            if (msg.head.errno == 0)
            {
                m_leftGuardSalary -= giveSalary;

                var salaryWnd = this.GetYaBiaoGuildSalaryWindow();
                if (salaryWnd != null)
                {
                    salaryWnd.OnDistributeSalarySuccess();
                }

                var guardWnd = this.GetYaBiaoGuildGuardWindow();
                if (guardWnd != null)
                {
                    guardWnd.RefreshSalary();
                }
            }
        });
    }

    // 打开镖车商店
    private void OpenYaBiaoStore()
    {
        SceneBaseWindow.OpenStore(StoreSys.EnumStoreType.EST_YaBiao);
    }

    // 开始守卫
    // param: departureId 出发地Id
    private void OnStartGuard(int departureId)
    {
        CSPackageBody body = new CSPackageBody();
        body.escortProtectOpen = new CSEscortProtectOpen();
        body.escortProtectOpen.id = departureId;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_PROTECT_OPEN, body, (SCPackage msg) =>
        {
            // On success the carriage with departureId is labelled with this guild's name, one
            // guard start is used up, and CountryYaBiaoSys is notified too.
            if (msg.head.errno == 0)
            {
                for (int i = 0; i < m_yabiaoData.Count; ++i)
                {
                    if (m_yabiaoData[i].id == departureId)
                    {
                        m_yabiaoData[i].name = m_data.m_guildInfo.name;
                        break;
                    }
                }
                m_leftGuardTime--;

                var wnd = GetYaBiaoGuildGuardWindow();
                if (wnd != null)
                {
                    wnd.OnStartGuardSuccess();
                }
                CountryYaBiaoSys.Instance.OnStartGuardSuccess();
            }
        });
    }

    // 拉取押镖帮会守卫数据
    public void PullYabiaoGuardData(System.Action cb = null)
    {
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_PROTECT_INFO, body, (SCPackage msg) =>
        {
            // cb runs even when the response carries no guard data, so callers cannot assume the
            // fields were updated.
            if (msg.body.guildEscortProtectInfoRsp != null)
            {
                m_yabiaoData = msg.body.guildEscortProtectInfoRsp.items;
                m_leftGuardSalary = msg.body.guildEscortProtectInfoRsp.sallary;
                m_leftGuardTime = msg.body.guildEscortProtectInfoRsp.rest_times;

                // Sorted ascending by id so GetYabiaoGuardGuildName can index by id offset.
                m_yabiaoData.Sort((CarriageItem a, CarriageItem b) =>
                {
                    return a.id - b.id;
                });
            }

            if (cb != null)
                cb();
        });
    }

    // 重置押镖帮会守卫数据
    public void ResetYabiaoGuard()
    {
        // After a reset, GetYabiaoGuardGuildName returns an empty string until the next pull.
        m_yabiaoData = null;
        m_leftGuardSalary = 0;
        m_leftGuardTime = 0;
    }

    // 获取指定镖车的守卫信息
    public string GetYabiaoGuardGuildName(int resId)
    {
        if (m_yabiaoData == null || m_yabiaoData.Count <= 0)
        {
            return "";
        }
        // Treats ids as consecutive from the first carriage's id; with ids 101, 102 and 103, a
        // resId of 102 maps to index 1, and ids out of range give an empty string.
        resId -= m_yabiaoData[0].id;
        if (resId < 0 || resId >= m_yabiaoData.Count)
        {
            return "";
        }
        return m_yabiaoData[resId].name;
    }

    // 显示押镖帮会守卫按钮上的红点
    public bool CheckYabiaoRedPoint()
    {
        // The dot shows only when guard duty is unlocked for the guild, starts remain and the
        // local player is the guild leader.
        return CheckGuildFunctionLevel(GuildMenuType.YaBiaoGuard, false) && m_leftGuardTime != 0
            && GetGuildMyJob() == GuildTitleType.Leader;
    }

    /// <summary>
    /// Ignores the call when the peach party function is closed or when state equals m_curState.
    /// State 1 starts eating by finding a position, if eating is allowed and not already under way;
    /// state 3 ends it; other values do nothing. m_curState is not changed here.
    /// </summary>
    public void OnEatPeach(int state)
    {
        if (!IsOpenPeachPartyFunction() || m_curState == state)
        {
            return;
        }
        if (1 == state)
        {
            if (!IsCanEatPeach() || IsEatingPeach())
            {
                return;
            }
            FindPosToEatPeach();
        }
        else if (3 == state)
        {
            EndEatPeach();
        }
    }
}
