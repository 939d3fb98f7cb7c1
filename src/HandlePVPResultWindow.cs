/*
 * Fills the end-of-battle result panel for the mode chosen by the open state. The state is kept in
 * m_sta so the exit button can act per mode. State 10 shows a fixed victory, 100 a CTeamFuBenSys
 * result, 101 a guild war result based on the player's guild rank, 1 an arena win, and any other
 * value an arena loss. Arena rewards come from a level-based prize table plus buff items, scaled
 * by a multiplier read from Lua. Reward slots follow a shared two-slot pattern that packs shown
 * items into the lowest slots and hides unused ones. On an arena exit click, the panel may first
 * switch to a best-rank award view before leaving the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HandlePVPResultWindow : WindowRoot
{
    /// <summary>
    /// Open state saved for OnClickExitBtn, which branches on the same values as InitWindowDetail.
    /// </summary>
    private int m_sta;

    public override void InitWindow(bool open = true, int state = 0) 
    {
        m_sta = state;
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Hides the battle UI window as soon as this result window is created.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, false);
    }

    protected override void HandleWidgetClick(GameObject gb)
	{
        // The click gate is checked with the extra argument false, unlike the default call.
        if (!CheckBtnCanClick(gb, false)) return;
		base.HandleWidgetClick(gb);
		
		if (gb == null) return;
		
		string name = gb.name;
		
		if (name == "Exit_btn")
		{	
            OnClickExitBtn();
		}
	}

    /// <summary>
    /// State 10 closes and returns to the previous scene. State 100 only sends the quit request and
    /// leaves the window open. State 101 returns to the wait area, requests the rank list and
    /// closes. Any other state is the arena path.
    /// </summary>
    private void OnClickExitBtn()
    {
        if (m_sta == 10)
        { 
            InitWindow(false);
            SceneManager.Instance.ReturnLastScene();
        }
        else if (m_sta == 100) {
            GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
        }
        else if (m_sta == 101) {
            GameRoot.GetGameSystem<CGuildWarSys>().ReturnToWaitArea();
            GameRoot.GetGameSystem<CGuildWarSys>().JustShowCityWarPersonRankReq(1);
            this.InitWindow(false);
        }
        else 
		{
            tortador.SCArenaBestRankChangePush arena = GameRoot.GetGameSystem<PVPSys>().GetAwardInfo();
            int selfRank = GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank;
            PVPSys.EnemyInfo enemy = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
            // finish is true when the player's current rank number is below the enemy's rank
            // number.
            bool finish = selfRank < enemy.base_data.rank;

            // With no award info, finish set, or an award count of 0, the player leaves directly.
            // Otherwise this click turns the panel into the best-rank award view and does not
            // leave.
            if (arena == null || finish || arena.item.num == 0)
            {
                SceneManager.Instance.ReturnLastScene();
                InitWindow(false);
            }
            else 
            {
                SetActive(GetTrans("seal1"), false);
                SetActive(GetTrans("seal2"), false);
                SetActive(GetTrans("win"), false);

                SetActive(GetTrans("break_record"), true);
                // The text gets the current rank and the gap to the best rank. For example, best
                // 50 and current 30 give "30" and "20".
                SetLabel(GetTrans("award_desc"), TextData.GetText(EnumText.ET_PVPRanking2, new string[2] { arena.currRank.ToString(), (arena.bestRank - arena.currRank).ToString() }));
                SetLabel(GetTrans("award_diamond"), arena.item.num);
                // The award info is cleared only after its values have been copied into the
                // labels.
                GameRoot.GetGameSystem<PVPSys>().ClearAwardInfo();
            }
        }        
    }
    
    private void InitWindowDetail(int state)
    {
        // The multiple panel is hidden for every state.
        SetActive(GetTrans("mulitple"), false);

        // Fixed victory layout: the first reward slot shows only ggzj_label, and the second slot
        // is hidden.
        if (state == 10)
        {
            SetActive(GetTrans("victory"), true);
            SetActive(GetTrans("win"), true);
            SetActive(GetTrans("teamfuben_root"), false);
            SetActive(GetTrans("break_record"), false);
            SetActive(GetTrans("defeat"), false);
            SetActive(GetTrans("new_correct"), false);
            SetActive(GetTrans("win_award_0"), true);
            SetActive(GetTrans(GetTrans("win_award_0"), "describe_0"), false);
            SetActive(GetTrans(GetTrans("win_award_0"), "win_item_0"), false);
            SetActive(GetTrans(GetTrans("win_award_0"), "win_item_icon_0"), false);
            SetActive(GetTrans(GetTrans("win_award_0"), "ggzj_label"), true);
            SetActive(GetTrans("win_award_1"), false);
            SetActive(GetTrans("win_desc"), true);
            SetActive(GetTrans("win_guildwar_desc"), false);
            EventSys.Instance.AddEventNow(EEventType.LevelComplete, null, null); 
        }
        else if (state == 100) {
            HandleShowTeamFuBenWindow();
        }
        else if (state == 101) {

            SetActive(GetTrans("victory"), false);
            SetActive(GetTrans("defeat"), false);
            SetActive(GetTrans("teamfuben_root"), false);
            SetActive(GetTrans("break_record"), false);

            // Rank -1 shows a defeat with "0". Ranks 1 to 16 show a victory naming the rank. Any
            // other value shows a defeat naming it; for example, rank 20 shows "20".
            int rank = CGuildWarSys.Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID());

            if (rank == -1) {
                SetActive(GetTrans("defeat"), true);
                SetLabel(GetTrans("lose_desc"), TextData.GetText(EnumText.ET_GUILDWARCOUNTRYNOTGETWARDESC, new string[1] { "0" }));
                SetActive(GetTrans("lose_award_0"), false);
                SetActive(GetTrans("lose_award_1"), false);
            }
            else if(rank > 0 && rank <= 16)
            {
                SetActive(GetTrans("victory"), true);
                SetActive(GetTrans("win"), true);
                SetActive(GetTrans("win_desc"), false);
                SetActive(GetTrans("win_guildwar_desc"), true);
                SetLabel(GetTrans("win_guildwar_desc"), TextData.GetText(EnumText.ET_GUILDWARCOUNTRYGETWARDESC, new string[1] { rank.ToString() }));
                SetActive(GetTrans("new_correct"), false);
                SetActive(GetTrans("win_award_0"), false);
                SetActive(GetTrans("win_award_1"), false);
            }else{
                SetActive(GetTrans("defeat"), true);
                SetLabel(GetTrans("lose_desc"), TextData.GetText(EnumText.ET_GUILDWARCOUNTRYNOTGETWARDESC, new string[1] { rank.ToString() }));
                SetActive(GetTrans("lose_award_0"), false);
                SetActive(GetTrans("lose_award_1"), false);
            }
        }
        else 
        {
            // ggzj_label is turned off here because state 10 turns it on in the same shared slot.
            SetActive(GetTrans(GetTrans("win_award_0"), "ggzj_label"), false);

            PVPSys pvpsys = GameRoot.GetGameSystem<PVPSys>();
            PVPSys.EnemyInfo enemy = pvpsys.GetEnemyInfo();
            ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
            
            // Arena prizes are looked up by the player's own level.
            zenrelin.Arenaprize1 prize = (zenrelin.Arenaprize1)res.GetEntry<zenrelin.ResArenaprize1List>(CPlayer.GetSelf().m_level);

            List<tortador.CSItem> itemBuff = pvpsys.GetBuffItems();
            List<zenrelin.Item> items;
            
            // The Lua multiplier for type 6 is kept as a double for scaling amounts. Its truncated
            // int only drives the seals, so 1.5 hides the seals (shown as 1) but still scales
            // rewards by 1.5.
            double m_MultipleNum =  GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", new object[1] { 6 });
            int mulitple = (int)m_MultipleNum;

            if (mulitple > 1) {
                SetActive(GetTrans("seal1"), true);
                SetActive(GetTrans("seal2"), true);
                SetLabel(GetTrans(GetTrans("seal1"), "label"), "x" + mulitple);
                SetLabel(GetTrans(GetTrans("seal2"), "label"), "x" + mulitple);
                PlayTweensInChildren(GetTrans("seal1"), true);
                PlayTweensInChildren(GetTrans("seal2"), true);
            }else{
                SetActive(GetTrans("seal1"), false);
                SetActive(GetTrans("seal2"), false);
            }

            // The victory sound is played on both the win and the loss path.
            SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
            
            // State 1 uses the win items. Every other arena state uses the lose items.
            if (state == 1)
            {
                items = prize.winitem;
            }
            else 
            {
                items = prize.loseitem;
            }
            // Each amount is the base count plus every buff item with the same id. For example,
            // base 10 plus buffs of 5 and 3 gives 18; with a 1.5 multiplier the label later shows
            // 27.
            double[] nums = new double[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                nums[i] = items[i].num;
                for (int j = 0; j < itemBuff.Count; j++) 
                {              
                    if (items[i].id == itemBuff[j].id) 
                    {
                        nums[i] += itemBuff[j].num;
                    }
                }
            }

            if (state == 1)
            {//胜利
                SetActive(GetTrans("victory"), true);
                SetActive(GetTrans("win"), true);
                SetActive(GetTrans("teamfuben_root"), false);
                SetActive(GetTrans("break_record"), false);
                SetActive(GetTrans("defeat"), false);

                int idx = 0;
                int tmp = -1;
                // Only the first two items are considered. tmp counts filled slots, so shown items
                // take slots 0 and 1 in order. Amounts [0, 5] put item 1 in slot 0 and hide slot 1
                // (index 2-(0+1)). Two zero amounts hide slot 1 and then slot 0.
                for (; idx < 2; idx++)
                { 
                    if (items.Count > idx && nums[idx] > 0)
                    {
                        zenrelin.ResItem resItem = (zenrelin.ResItem)res.GetEntry<zenrelin.ResItemsList>(items[idx].id);
                        tmp++;
                        SetActive(GetTrans("win_award_" + tmp), true);                    
                        SetLabel(GetTrans("win_item_" + tmp), ((Int32)(nums[idx]*m_MultipleNum)));
                        if (HasIcon1(resItem.ID))
                        {
                            SetSprite(GetTrans("win_item_icon_" + tmp), resItem.icon1);
                        }
                        else
                        {
                            SetSprite(GetTrans("win_item_icon_" + tmp), resItem.icon);
                        }
                    }
                    else if (tmp < idx) {
                        SetActive(GetTrans("win_award_" + (2 - (idx - tmp))), false);
                    }
                }

                SetLabel(GetTrans("win_desc"), TextData.GetText(EnumText.ET_PVPWin, new string[1] { enemy.base_data.name }));

                // When the current rank number is greater than the enemy's, the enemy's rank is
                // shown with the UP marker. Otherwise the no-change text is shown.
                if (GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank > enemy.base_data.rank)
                {
                    SetLabel(GetTrans("win_rank"), enemy.base_data.rank);
                    SetActive(GetTrans(GetTrans("rank_info"), "UP"), true);
                }
                else 
                {
                    SetLabel(GetTrans("win_rank"), TextData.GetText(EnumText.ET_PVPNORANKCHANGE));
                    SetActive(GetTrans(GetTrans("rank_info"), "UP"), false);
                }
                EventSys.Instance.AddEventNow(EEventType.LevelComplete, null, null); 
            }
            else
            {//失败
                SetActive(GetTrans("victory"), false);
                SetActive(GetTrans("defeat"), true);
                int idx = 0;
                int tmp = -1;
                // Same slot packing as the win path, but an amount of zero still counts as shown.
                // After a slot is filled tmp equals idx, so the hide check only fires for skipped
                // items.
                for (; idx < 2; idx++)
                { 
                    if (items.Count > idx && nums[idx] >= 0)
                    {
                        zenrelin.ResItem resItem = (zenrelin.ResItem)res.GetEntry<zenrelin.ResItemsList>(items[idx].id);
                        tmp++;
                        SetActive(GetTrans("lose_award_" + tmp), true);                    
                        SetLabel(GetTrans("lose_item_" + tmp), ((Int32)(nums[idx]*m_MultipleNum)));
                        if (HasIcon1(resItem.ID))
                        {
                            SetSprite(GetTrans("lose_item_icon_" + tmp), resItem.icon1);
                        }
                        else {
                            SetSprite(GetTrans("lose_item_icon_" + tmp), resItem.icon);
                        }
                    }

                    if (tmp < idx)
                    {
                        SetActive(GetTrans("lose_award_" + (2 - (idx - tmp))), false);
                    }
                }

                SetLabel(GetTrans("lose_desc"), TextData.GetText(EnumText.ET_PVPLost, new string[1] { enemy.base_data.name }));
                // The no-change label is hidden when the current rank number is greater than the
                // enemy's, and shown with text otherwise.
                if (GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank > enemy.base_data.rank)
                {
                    SetActive(GetTrans("rankNoChange_de"), false);
                }
                else 
                {
                    SetActive(GetTrans("rankNoChange_de"), true);
                    SetLabel(GetTrans("rankNoChange_de"), TextData.GetText(EnumText.ET_PVPNORANKCHANGE));
                }
            }
        }
    }


    /// <summary>
    /// Victory layout for CTeamFuBenSys: the description carries the activity name and own score.
    /// Own rewards, and the friend's rewards when present, use the same two-slot packing as the
    /// arena with num greater than 0.
    /// </summary>
    private void HandleShowTeamFuBenWindow()
    {
        SetActive(GetTrans("victory"), true);
        SetActive(GetTrans("win"), false);
        SetActive(GetTrans("defeat"), false);
        SetActive(GetTrans("teamfuben_root"), true);
        SetActive(GetTrans("win_desc"), true);
        SetActive(GetTrans("win_guildwar_desc"), false);
        int ownscore = GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_ownScore;
        SetLabel(GetTrans(GetTrans("teamfuben_root"), "win_desc"), TextData.GetText(EnumText.ET_TEAM_FUBEN_WIN_DESC, 
            new string[2] { GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name, ownscore.ToString() }));
        SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
        
        Transform own = GetTrans("win_own");
        Transform friend = GetTrans("win_friend");
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        List<zenrelin.Item> items1 = GameRoot.GetGameSystem<CTeamFuBenSys>().getOwnPrizeList();
        int idx = 0;
        int tmp = -1;

        for (; idx < 2; idx++)
        {
            if (items1.Count > idx && items1[idx].num > 0)
            {
                zenrelin.ResItem resItem = (zenrelin.ResItem)res.GetEntry<zenrelin.ResItemsList>(items1[idx].id);
                tmp++;
                SetActive(GetTrans(own, "win_award_" + tmp), true);
                // Amounts are multiplied by m_rewardsTimes, and each slot also gets the item name
                // with a full-width colon.
                SetLabel(GetTrans(own, "win_item_" + tmp), items1[idx].num * CTeamFuBenSys.Instance.m_rewardsTimes);
                SetLabel(GetTrans(own, "describe_" + tmp), resItem.name + "：");
                if (HasIcon1(resItem.ID))
                {
                    SetSprite(GetTrans(own, "win_item_icon_" + tmp), resItem.icon1);
                }
                else
                {
                    SetSprite(GetTrans(own, "win_item_icon_" + tmp), resItem.icon);
                }
            }
            else if (tmp < idx) {
                SetActive(GetTrans(own, "win_award_" + (2 - (idx - tmp))), false);
            }

        }
        SetLabel(GetTrans(own, "txt_point"), GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_ownScore);
        // Without friend info, or before the friend is loaded, the own panel is centered and the
        // friend panel hidden. Otherwise the own panel moves to x -252 so both panels fit side by
        // side.
        if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null || !CTeamFuBenSys.Instance.m_friendIsLoad)
        {
            own.localPosition = Vector3.zero;
            SetActive(friend, false);
        }
        else
        {
            own.localPosition = new Vector3(-252f, 0f, 0f);
            SetActive(friend, true);
            SetLabel(GetTrans(friend, "txt_point"), GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_friendScore);
            // The friend title is the friend's name followed by the helper text.
            SetLabel(GetTrans(friend, "txt_title"), GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo().name + TextData.GetText(EnumText.ET_TEAM_FUBEN_HELPER));

            List<zenrelin.Item> items2 = GameRoot.GetGameSystem<CTeamFuBenSys>().getFriendPrizeList();
            idx = 0;
            tmp = -1;
            for (; idx < 2; idx++)
            {
                if (items2.Count > idx && items2[idx].num > 0)
                {
                    zenrelin.ResItem resItem = (zenrelin.ResItem)res.GetEntry<zenrelin.ResItemsList>(items2[idx].id);
                    tmp++;
                    SetActive(GetTrans(friend, "win_award_" + tmp), true);
                    SetLabel(GetTrans(friend, "describe_" + tmp), resItem.name + "：");
                    SetLabel(GetTrans(friend, "win_item_" + tmp), items2[idx].num * CTeamFuBenSys.Instance.m_rewardsTimes);
                    if (HasIcon1(resItem.ID))
                    {
                        SetSprite(GetTrans(friend, "win_item_icon_" + tmp), resItem.icon1);
                    }
                    else
                    {
                        SetSprite(GetTrans(friend, "win_item_icon_" + tmp), resItem.icon);
                    }
                }
                else if (tmp < idx)
                {
                    SetActive(GetTrans(friend, "win_award_" + (2 - (idx - tmp))), false);
                }
            }
        }

    }

}
