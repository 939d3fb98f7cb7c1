/*
 * Shows a rules and rewards help window with four panels, chosen by the open state. State 0 is the
 * arena, 1 the world boss, 2 real-time PVP and 3 cross-server 1v1. Each panel's Init method
 * activates its own root, hides the other three, and for three of the panels sets m_rootTrans so
 * later lookups are relative to that panel. The real-time PVP and 1v1 panels each build a
 * one-entry scroll view once and fill it through a callback. That callback gets the player's rank
 * from Lua and searches the battle prize table for the reward band around that rank. The arena
 * panel takes its rank from PVPSys.m_data[0] and searches the Arenaprize2 table in the same way.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using tortador;
using zenrelin;
public class HandlePVPRuleWindow : WindowRoot
{
	private TortaDorScollView m_introScrollView;

	private string m_introName = "pvp_introduction";

	private GameObject m_introGB;

	private Vector2 m_scale = new Vector2 (0f, 1130f);
	private TortaDorScollView m_worldInfoScrollView;

	private string m_worldBossInfoName = "worldBoss_introduction";

	private GameObject m_worldBossInfoGB;

	private Vector2 m_worldBossInfoScale = new Vector2 (0, 120);

	private TortaDorScollView m_rtPvpIntroScrollView;
	private string m_rtPvpInfoName = "rtpvp_introduction";
	private GameObject m_rtPvpInfoGB;
	/// <summary>
	/// Both the real-time PVP and the cross-server 1v1 scroll views are built with this value.
	/// </summary>
	private Vector2 m_rtPvpscale = new Vector2 (0f, 2f);

    private TortaDorScollView m_CSpvp1v1ScrollView;
    private string m_pvp1v1InfoName = "pvp1v1_introduction";
    private GameObject m_pvp1v1InfoGB;

	/// <summary>
	/// Set by the arena, real-time PVP and 1v1 panels but not by the world boss panel.
	/// SetRankingData and SetAwardData read under it, so it must be set before they run.
	/// </summary>
	private Transform m_rootTrans = null;

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open);

		base.InitWindow (open, state);

		if (open) {
			InitWindowDetail (state);
		}

		// Runs on both the open and the close path, since it sits outside the open check.
		SetLabel (GetTrans (GetTrans (GetTrans ("scroll_view_root"), "pvp_rule"), "lable"), TextData.GetText (5000022));
	}
	#region 事件
	protected override void CreateWindow ()
	{
		base.CreateWindow ();
	}

	protected override void HandleWidgetClick (GameObject gb)
	{
		if (!CheckBtnCanClick (gb)) {
			return;
		}

		base.HandleWidgetClick (gb);

		if (gb == null)
			return;

		switch (gb.name) {
		case "bg_blk":
		case "btn_close":
			{
				InitWindow (false);
				break;
			}
		}
	}
	#endregion
	#region 逻辑
	private void InitWindowDetail (int state)
	{
		// A state outside 0 to 3 fills no panel.
		switch (state) {
		case 0:
			{
				InitPvpRule ();
				break;
			}
		case 1:
			{
				InitWorldBossRoot ();
				break;
			}
		case 2:
			{
				InitRTPVPSVRule ();
				break;
			}
        case 3:
            {
                InitCSPVPRoot_1V1();
                break;
            }
		}
	}

	private void InitPvpRule ()
	{
		SetActive (GetTrans ("pvpRoot"), true);
		SetActive (GetTrans ("worldBossRoot"), false);
		SetActive (GetTrans ("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);

		// Must be assigned before the two calls below, which look up "record", "label_top" and
		// "label" under it.
		m_rootTrans = GetTrans ("pvpRoot");

		SetRankingData ();
		SetAwardData ();
	}

	private void InitWorldBossRoot ()
	{
		SetActive (GetTrans ("pvpRoot"), false);
		SetActive (GetTrans ("worldBossRoot"), true);
		SetActive (GetTrans ("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);

		SetLabel (GetTrans ("worldBosstitle"), TextData.GetText ((int)EnumText.ET_WB_HelpTipsDesc3));

		SetLabel (GetTrans ("worldBossTips1"), TextData.GetText ((int)EnumText.ET_WB_HelpTipsDesc1));

		SetLabel (GetTrans ("worldBossTips2"), TextData.GetText ((int)EnumText.ET_WB_HelpTipsDesc2));

		// The asset is loaded each time this panel opens, but the scroll view is only built on the
		// first open, using the asset loaded then.
		m_worldBossInfoGB = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_worldBossInfoName, RessStorgeType.RST_Never, null);

		if (m_worldInfoScrollView == null) {
			m_worldInfoScrollView = new TortaDorScollView (GetTrans ("wordbossScroll_view_root"), m_worldBossInfoGB, m_worldBossInfoScale, ScrollViewDirection.SVD_Vertical, 1, 0);
		}

		// The first transform of the one-entry view gets the introduction text.
		Transform trans = m_worldInfoScrollView.GetScrollView (1, false, 0) [0];

		SetLabel (GetTrans (trans, "label_introduction"), TextData.GetText ((int)EnumText.ET_WB_HelpTipsDesc4));

		InitWorldBossPrizeRoot ();
	}

	private void InitRTPVPSVRule ()
	{
		SetActive (GetTrans ("rtpvpRoot"), true);
		SetActive (GetTrans ("pvpRoot"), false);
		SetActive (GetTrans ("worldBossRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);

		m_rootTrans = GetTrans ("rtpvpRoot");
		if (m_rtPvpIntroScrollView == null) {
			m_rtPvpInfoGB = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_rtPvpInfoName, RessStorgeType.RST_Never, null);
			// Built once. Its single entry is filled by SetRTRankingData, which is registered here
			// as the show callback.
			m_rtPvpIntroScrollView = new TortaDorScollView (GetTrans (m_rootTrans, "scroll_view_root"), m_rtPvpInfoGB, m_rtPvpscale, ScrollViewDirection.SVD_Vertical, 1, new ItemShowCallBack (SetRTRankingData));
		}

		m_rtPvpIntroScrollView.GetScrollView (1, true, 0);
		m_rtPvpIntroScrollView.setUICameraEnable (true);

	}

	private void SetRTRankingData (Transform trans, int keyIndex, int index)
	{
		SetLabel (GetTrans (trans, "label_secondtitle"), TextData.GetText (182103));

		SetLabel (GetTrans (trans, "label_introduction"), TextData.GetText (182104));

		object[] objs = WindowBaseLua.m_luaMgr.CallLuaFunction ("newPvpDataSys.GetCurBasicInfo");

		if (objs == null || (objs != null && objs.Length == 0))
			return;

		// Lua returns numbers as doubles, so the rank field is unboxed as double before it is cast
		// to int.
		int curRank = (int)(double)SystemBaseLua.GetLuaTableData (objs [0] as LuaTable) ["rank"];

		ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys> ();

		System.Collections.Generic.Dictionary<object, ProtoBuf.IExtensible> itemList = resourceSys.GetTable<zenrelin.ResBattlePrizeList> ();

		zenrelin.BattlePrizeID prizeID = new zenrelin.BattlePrizeID ();

		zenrelin.ResBattlePrize prizeBag = null;

		zenrelin.BattlePrizeID minPrizeID = new zenrelin.BattlePrizeID ();
		minPrizeID.type = 1;
		minPrizeID.rank = 0;

		zenrelin.BattlePrizeID maxPrizeID = new zenrelin.BattlePrizeID ();
		maxPrizeID.type = 1;
		maxPrizeID.rank = 1073741824;
		bool isMaxPrizeID = true;

		// Among type-1 prizes, maxPrizeID becomes the smallest rank at or above curRank and
		// minPrizeID the largest rank below it. For example, with bands 10, 20 and 50 and curRank
		// 15, the max is 20 and the min is 10.
		foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in itemList) {

			zenrelin.ResBattlePrize resBattlePrize = item.Value as zenrelin.ResBattlePrize;

			if (resBattlePrize.ID.type == 1) {
				if (curRank <= resBattlePrize.ID.rank) {
					if (maxPrizeID.rank > resBattlePrize.ID.rank) {
						maxPrizeID = resBattlePrize.ID;
						isMaxPrizeID = false;
					}
				} else {
					if (minPrizeID.rank < resBattlePrize.ID.rank) {
						minPrizeID = resBattlePrize.ID;
					}
				}
			}
		}

		prizeID = maxPrizeID;

		// isMaxPrizeID stays true only when no band reaches curRank. The highest band below it is
		// then used, for example band 50 for curRank 60.
		if (isMaxPrizeID) {
			prizeID = minPrizeID;
		}

		// A rank of 0 or less is treated as unranked and looked up as rank 1.
		if (curRank <= 0) {
			prizeID.type = 1;
			prizeID.rank = 1;
		}

		prizeBag = resourceSys.GetEntry<zenrelin.ResBattlePrizeList> (prizeID) as zenrelin.ResBattlePrize;

		Transform rootTrans = GetTrans (trans, "record");
		int index2 = 0;
		// Reads at most five prize items and skips any with a count of zero or less. index2 counts
		// only the shown icons, so they stay packed from award_icon_0.
		for (int i = 0; i < 5 && prizeBag != null; i++) {
			if (prizeBag.prizeitem.Count <= i || prizeBag.prizeitem [i].num <= 0)
				continue;

			ResItem resItem = resourceSys.GetEntry<zenrelin.ResItemsList> (prizeBag.prizeitem [i].id) as zenrelin.ResItem;
			Transform rewardTrans = GetTrans (rootTrans, string.Concat ("award_icon_", index2));

			SetActive (rewardTrans, true);

			LoadIcon (rewardTrans, resItem.icon1);

			CheckGemIsCanShow (rewardTrans, resItem, false, rewardTrans);

			SetQulity (GetTrans (rewardTrans, "quality"), resItem.quality);


			// The shown amount grows with player level. For example, num 100, efficient 2 and
			// level 30 give X160.
			int rewardCount = prizeBag.prizeitem [i].num + prizeBag.prizeitem [i].efficient * CAccMgr.Instance.Level;
			SetLabel (GetTrans (rewardTrans, string.Concat ("award_value_", index2)), string.Concat ("X", rewardCount));

			InitToolShowItem (rewardTrans, resItem, false, m_rtPvpIntroScrollView);


			index2++;
		}
		while (prizeBag != null && index2 < prizeBag.prizeitem.Count) {
			SetActive (GetTrans (rootTrans, string.Concat ("award_icon_", index2)), true);
			index2++;
		}

		string stageStr = "";

		if (curRank <= 0) {
			stageStr = TextData.GetText (182129);
			SetLabel (GetTrans (trans, "label_top"), stageStr);
		} else {
			// A one-wide band shows a single rank. Past every band the player's own rank is shown.
			// Otherwise the text shows min+1 to max, for example 11 to 20.
			if (maxPrizeID.rank - minPrizeID.rank == 1) {
				stageStr = TextData.GetText (1412, maxPrizeID.rank.ToString ());
			} else {
				if (isMaxPrizeID) {
					stageStr = TextData.GetText (1412, curRank.ToString ());
				} else {
					stageStr = TextData.GetText (1413, (minPrizeID.rank + 1).ToString (), maxPrizeID.rank.ToString ());
				}
			}
			SetLabel (GetTrans (trans, "label_top"), TextData.GetText (182102, curRank.ToString (), stageStr));
		}
	}
	#region 跨服1v1
    private void InitCSPVPRoot_1V1()
    {
        SetActive(GetTrans("pvpRoot"), false);
        SetActive(GetTrans("worldBossRoot"), false);
        SetActive(GetTrans("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), true);

        m_rootTrans = GetTrans("CSpvp1v1_Root");
        // Built once, with SetCSPVPRule_1v1 as the callback that fills its single entry.
        if (m_CSpvp1v1ScrollView == null)
        {
            m_pvp1v1InfoGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_pvp1v1InfoName, RessStorgeType.RST_Never, null);
            m_CSpvp1v1ScrollView = new TortaDorScollView(GetTrans(m_rootTrans, "scroll_view_root"), m_pvp1v1InfoGB, m_rtPvpscale, ScrollViewDirection.SVD_Vertical, 1, new ItemShowCallBack(SetCSPVPRule_1v1));
        }
        m_CSpvp1v1ScrollView.GetScrollView(1, true, 0);
    }
    private void SetCSPVPRule_1v1(Transform trans, int keyIndex, int index)
    {
        SetLabel(GetTrans(trans, "label_secondtitle"), TextData.GetText(187010));
        SetLabel(GetTrans(trans, "label_introduction"), TextData.GetText(187011));
        SetLabel(GetTrans(trans, "label_thirdtitle"), TextData.GetText(187012));

        //获得1v1信息
        LuaSystemRoot luaRoot = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
        double curRank = luaRoot.GetLuaDoubleData("GetMyPvp1v1Rank");
        double stageLv = luaRoot.GetLuaDoubleData("GetMyPvp1v1StageLevel");
        string stageStr = luaRoot.GetLuaStringData("GetMyPvp1v1StageStr");
        int rank = (int)curRank;
        int level = (int)stageLv;

        //当前排名奖励
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        System.Collections.Generic.Dictionary<object, ProtoBuf.IExtensible> itemList = resourceSys.GetTable<zenrelin.ResBattlePrizeList>();
        zenrelin.BattlePrizeID prizeID = new zenrelin.BattlePrizeID();
        prizeID.type = 3;
        zenrelin.ResBattlePrize prizeBag = null;
        // A rank of 0 shows the unranked text and uses the type-3 entry for rank 1.
        if (rank == 0)
        {
            SetLabel(GetTrans(trans, "label_top"), TextData.GetText(187006));
            prizeID.rank = 1;
        }
        else
        {
            int minRank = 0;
            int maxRank = 1073741824;
            zenrelin.ResBattlePrize resBattlePrize = null;
            //获取當前排名区间上下的排名数据
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in itemList)
            {
                resBattlePrize = item.Value as zenrelin.ResBattlePrize;
                if (resBattlePrize.ID.type == 3)
                {
                    // The comparisons here are strict in the opposite direction from
                    // SetRTRankingData. maxRank is the smallest band strictly above rank and
                    // minRank the largest band at or below it.
                    if (rank < resBattlePrize.ID.rank)
                    {
                        if (maxRank > resBattlePrize.ID.rank)
                        {
                            maxRank = resBattlePrize.ID.rank;
                        }
                    }
                    else
                    {
                        if (minRank < resBattlePrize.ID.rank)
                        {
                            minRank = resBattlePrize.ID.rank;
                        }
                    }
                }
            }
            prizeID.type = 3;
            string strLevel = "";
            // For a one-wide band the entry is looked up by the player's own rank; past every band
            // by the highest lower bound; otherwise by the band's upper bound, e.g. bounds 10 and
            // 20 give key 20 and text 11-20.
            if (maxRank - minRank == 1)
            {
                prizeID.rank = rank;
                strLevel += rank;
            }
            else if (maxRank == 1073741824)
            {
                prizeID.rank = minRank;
                strLevel += rank;
            }
            else
            {
                prizeID.rank = maxRank;
                strLevel += (minRank + 1) + "-" + maxRank;
            }
            SetLabel(GetTrans(trans, "label_top"), TextData.GetText(187008, rank.ToString(), strLevel));
        }
        ////获取奖励数据
        prizeBag = resourceSys.GetEntry<zenrelin.ResBattlePrizeList>(prizeID) as zenrelin.ResBattlePrize;
        SetRewardItem(GetTrans(trans, "rewords_1"), prizeBag, m_CSpvp1v1ScrollView);

        ////段位奖励
        SetLabel(GetTrans(trans, "label_middle"), TextData.GetText(187009, stageStr, stageStr));
        // The stage reward is a type-4 prize keyed by the stage level from Lua.
        zenrelin.BattlePrizeID stageId = new zenrelin.BattlePrizeID();
        stageId.type = 4;
        stageId.rank = level;
        zenrelin.ResBattlePrize stagePrizeBag = resourceSys.GetEntry<zenrelin.ResBattlePrizeList>(stageId) as zenrelin.ResBattlePrize;
        SetRewardItem(GetTrans(trans, "rewords_2"), stagePrizeBag,null);

        //段位章程
        Transform viewTransParent = GetTrans(trans, "stage_reward_rule");
        SetLabel(GetTrans(viewTransParent, "label1"), TextData.GetText(187013));
        SetLabel(GetTrans(viewTransParent, "label2"), TextData.GetText(187014));
        SetLabel(GetTrans(viewTransParent, "label3"), TextData.GetText(187015));
        SetLabel(GetTrans(viewTransParent, "label4"), TextData.GetText(187016));
        SetLabel(GetTrans(viewTransParent, "label5"), TextData.GetText(187017));
        zenrelin.BattlePrizeID ruleId = new zenrelin.BattlePrizeID();
        ruleId.type = 4;
        zenrelin.ResBattlePrize ruleBag = null;
        int labelIndex = 5;
        // Looks up stage levels 5, 10, 15 and 20 into item5 down to item2. labelIndex then equals
        // 1, and level 21 fills item1.
        for (int i = 5; i <= 21; i+=5)
        {
            ruleId.rank = i;
            ruleBag = resourceSys.GetEntry<zenrelin.ResBattlePrizeList>(ruleId) as zenrelin.ResBattlePrize;
            SetRewardItem(GetTrans(viewTransParent, "item" + labelIndex), ruleBag, m_CSpvp1v1ScrollView);
            labelIndex--;
        }
        ruleId.rank = 21;
        ruleBag = resourceSys.GetEntry<zenrelin.ResBattlePrizeList>(ruleId) as zenrelin.ResBattlePrize;
        SetRewardItem(GetTrans(viewTransParent, "item" + labelIndex), ruleBag, m_CSpvp1v1ScrollView);
    }
    private void SetRewardItem(Transform rootTrans, zenrelin.ResBattlePrize list_prize, TortaDorScollView scroll = null)
    {
        // Three icon slots. A slot is shown only when the prize list has an entry at that index
        // with a non-zero item ID, and any other slot is hidden.
        for (int i = 0; i < 3; i++)
        {
            Transform prizeTrans = GetTrans(rootTrans, string.Concat("award_icon_", i));
            if (i < list_prize.prizeitem.Count && list_prize.prizeitem[i].id != 0)
            {
                SetActive(prizeTrans, true);
                zenrelin.ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(list_prize.prizeitem[i].id) as zenrelin.ResItem;
                SetSprite(prizeTrans, resItem.icon1);
                SetQulity(GetTrans(prizeTrans, "quality"), resItem.quality);
                SetLabel(GetTrans(prizeTrans, "award_value"), "x" + list_prize.prizeitem[i].num);
                InitToolShowItem(prizeTrans, resItem, false, scroll);
            }
            else
            {
                SetActive(prizeTrans, false);
            }
        }
    }
    #endregion

	private void SetAwardData ()
	{
		tortador.SCArenaDataRsp arenaData = GameRoot.GetGameSystem<PVPSys> ().m_data [0];

		ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys> ();

		System.Collections.Generic.Dictionary<object, ProtoBuf.IExtensible> itemList = resourceSys.GetTable<zenrelin.ResArenaprize2List> ();


		int prize = 1073741824;

		zenrelin.Arenaprize2 prizeBag = null;

		int index = 0;
		// Picks the smallest arena prize ID at or above the current rank. For example, with IDs 10
		// and 50 and rank 30, it picks 50.
		foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in itemList) {
			zenrelin.Arenaprize2 rewardBag = item.Value as zenrelin.Arenaprize2;

			if (arenaData.currRank <= rewardBag.ID) {
				if (prize > rewardBag.ID) {
					prize = rewardBag.ID;
				}
			}

			index++;
			// When no prize ID is at or above the rank, the last table entry is taken as a
			// fallback; this depends on dictionary order.
			if (index == itemList.Count && prize == 1073741824) {
				prize = rewardBag.ID;
			}
		}

		prizeBag = resourceSys.GetEntry<zenrelin.ResArenaprize2List> (prize) as zenrelin.Arenaprize2;

		Transform rootTran = GetTrans (m_rootTrans, "record");

		// Slots are addressed by the prize index i, so a skipped item leaves its "award_ico" slot
		// as it was instead of packing the later ones forward.
		for (int i = 0; i < 5; i++) {
			if (NullUtil.IsNull (prizeBag) || NullUtil.IsNull (prizeBag.prizeitem) || prizeBag.prizeitem.Count <= i || prizeBag.prizeitem [i].num <= 0) {
				continue;
			}

			ResItem resItem = resourceSys.GetEntry<zenrelin.ResItemsList> (prizeBag.prizeitem [i].id) as zenrelin.ResItem;

			Transform rewardTrans = GetTrans (rootTran, "award_ico" + i);

			SetActive (rewardTrans, true);

			LoadIcon (rewardTrans, resItem.icon1);

			CheckGemIsCanShow (rewardTrans, resItem, false, rewardTrans);

			SetQulity (GetTrans (rewardTrans, "bg"), resItem.quality);

			SetLabel (GetTrans (rewardTrans, "value"), "x" + prizeBag.prizeitem [i].num);

			InitToolShowItem (rewardTrans, resItem, false, m_rtPvpIntroScrollView);

		}

	}

	private void SetRankingData ()
	{
		tortador.SCArenaDataRsp arenaData = GameRoot.GetGameSystem<PVPSys> ().m_data [0];

		string stageStr = "";

		System.Collections.Generic.Dictionary<object, ProtoBuf.IExtensible> itemList = GameRoot.GetGameSystem<ResourceSys> ().GetTable<zenrelin.ResArenaprize2List> ();

		int curPrize = 0;
		int maxPrize = 1073741824;
		// curPrize becomes the largest ID below the current rank and maxPrize the smallest ID at
		// or above it. Rank 30 with IDs 10 and 50 gives 10 and 50.
		foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in itemList) {
			zenrelin.Arenaprize2 rewardBag = item.Value as zenrelin.Arenaprize2;

			if (arenaData.currRank > rewardBag.ID) {
				if (curPrize < rewardBag.ID) {
					curPrize = rewardBag.ID;
				}
			} else {
				if (maxPrize > rewardBag.ID) {
					maxPrize = rewardBag.ID;
				}
			}
		}

		// Adjacent bounds show the single value maxPrize. Otherwise the range text gets curPrize
		// and maxPrize as they stand, with no +1 as in the PVP panels.
		if (maxPrize - curPrize == 1) {
			stageStr = TextData.GetText (EnumText.ET_PVPIntroduce2, maxPrize.ToString ());
		} else {
			stageStr = TextData.GetText (EnumText.ET_PVPIntroduce3, curPrize.ToString (), maxPrize.ToString ());
		}

		SetLabel (GetTrans (m_rootTrans, "label_top"), TextData.GetText (EnumText.ET_PVPIntroduce1, arenaData.currRank.ToString ()));

		SetLabel (GetTrans (m_rootTrans, "label_top1"), TextData.GetText (1441, stageStr));

		SetLabel (GetTrans (GetTrans (m_rootTrans, "label"), "num"), arenaData.historyRank);
	}

	private void InitWorldBossPrizeRoot ()
	{
		WorldBossSys sys = WorldBossSys.Instance;

		//第一名奖励
		System.Collections.Generic.List<zenrelin.ResWorldBossPrizeItem> fitstDatas = sys.GetFirstPrize ();

		Transform firstTrans = GetTrans ("rewordNo1");

		InitWorldBossPrize (firstTrans, fitstDatas);

		//击杀奖励
		System.Collections.Generic.List<zenrelin.ResWorldBossPrizeItem> killDatas = sys.GetKillerPrize ();

		Transform killTrans = GetTrans ("rewordsKiller");

		InitWorldBossPrize (killTrans, killDatas);
	}

	private void InitWorldBossPrize (Transform trans, System.Collections.Generic.List<zenrelin.ResWorldBossPrizeItem> dataLs)
	{
		// Each data entry fills one icon and the rest, up to index 3, are hidden, so the layout
		// has four slots.
		for (int i = 0; i < dataLs.Count; i++) {

			SetActive (GetTrans (trans, "award_icon_" + i), true);

			InitWorldBossPrizeItem (GetTrans (trans, "award_icon_" + i), dataLs [i]); 
		}

		for (int i = dataLs.Count; i < 4; i++) {
			SetActive (GetTrans (trans, "award_icon_" + i), false);
		}
	}

	private void InitWorldBossPrizeItem (Transform trans, zenrelin.ResWorldBossPrizeItem data)
	{
		// The item resource is read through the pack system's item object, not straight from the
		// item table as the other panels do.
		zenrelin.ResItem res = PackSys.CreateInstance ().GetItem (data.id).m_resItem;

		LoadIcon (trans, res.icon1);

		InitToolShowItem (trans, res, false);

		SetQulity (GetTrans (trans, "quality"), res.quality);

		CheckGemIsCanShow (trans, res, false, trans);

		// The item name is coloured by its quality.
		SetLabel (GetTrans (trans, "award_value"), TortaDorString.LinkString (GetQualityColorByQuality (res.quality), res.name));

		SetLabel (GetTrans (trans, "num"), GetShowNumber (data.num, 1000000));
	}
	#endregion
}
