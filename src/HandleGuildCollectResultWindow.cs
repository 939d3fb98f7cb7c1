/*
 * Shows the result of a guild collecting event from the push data saved in GuildSys: the total,
 * the count for each level, the player count, reward items and the treasure count. If there is no
 * saved data, the window closes as soon as it opens. Its three close buttons clear the saved data,
 * so the result is not shown again. Reward slots item1, item2 and so on under label_3 are filled
 * in order: task-line rewards first, then the collecting tier rewards. Unused slots are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildCollectResultWindow : WindowRoot
{
	public override void InitWindow(bool open  = true, int state = 0)
	{
		InitCamera(open, false, false, false, -1);
		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetail();
		}
	}

	#region 个体化	

	private void InitWindowDetail()
	{
		SCGuildCollectClosePush pushData = GuildSys.Instance.m_savedGuildCollectResultData;
		if (pushData == null)
		{
			InitWindow(false, 0);
			return;
		}

		SetLabel(GetTrans("label_1"), TextData.GetText(2000688, pushData.total_num.ToString()));

		// Missing entries default to 0. For example, level_nums {40,12} gives superNum 40 and
		// playerNum 0. superNum picks the reward tier.
		int superNum = pushData.level_nums.Count > 0 ? pushData.level_nums[0] : 0;
		int playerNum = pushData.level_nums.Count >= 3 ? pushData.level_nums[2] : 0;

		string resultStr = "";
		string numStr = TextData.GetText(2000690);
		for (int i = 0, iMax = pushData.level_nums.Count; i < iMax; i++)
		{
			// One line per level, joined by newlines. Text 2000690 gets the count and the 1-based
			// level.
			resultStr = TortaDorString.LinkString(resultStr, TextData.GetText(numStr, pushData.level_nums[i].ToString(), (i+1).ToString()), '\n');
		}
		resultStr = TortaDorString.LinkString(resultStr, TextData.GetText(2000689, playerNum.ToString()));
		SetLabel(GetTrans("label_2"), resultStr);

		Transform itemRoot = GetTrans("label_3");
		int curIndex = 1;		//道具索引
		//任务奖励
		TaskStatus status = TaskSys.Instance.GetGuildCollectLine();
		List<Task> line = GuildSys.Instance.m_guildCollectTaskLine;
		for (int i = 0, iMax = line.Count; i < iMax; i++)
		{
			//可领取
			if(status.m_state == TaskStateType.TST_Unknow || status.m_task.ID > line[i].ID || (line[i].ID == status.m_task.ID && status.m_state == TaskStateType.TST_Finished))
			{
				// The reward is keyed by 9 plus the task's position and the account level.
				ResLevelRewardID id = new ResLevelRewardID(9 + i, CAccMgr.Instance.Level);
				ResLevelReward levelReward = ResourceSys.Instance.GetEntry<ResLevelRewardList>(id) as ResLevelReward;			//等级区间奖励表
				if(levelReward != null && levelReward.item.Count > 0)
				{
					SetRewardItem(GetTrans(itemRoot, "item" + curIndex), levelReward.item[0].id, levelReward.item[0].num);
					curIndex ++;
				}
			}
		}
		//采集数量奖励
		ResGather rewardCfg = null;
		var table = ResourceSys.Instance.GetTable<ResGatherList>();
		// Takes the first tier whose min to max range contains superNum. If ranges overlap, the
		// table's iteration order decides.
		foreach(ResGather cfg in table.Values)
		{
			if(cfg.min <= superNum && superNum <= cfg.max)
			{
				rewardCfg = cfg;
				break;
			}
		}
		if(rewardCfg != null)
		{
			SetRewardItem(GetTrans(itemRoot, "item" + curIndex), rewardCfg.allItem[0].id, rewardCfg.allItem[0].num);
			curIndex ++;
			// The super item is added only when the player can set the guild collecting time.
			if(GuildSys.Instance.CanSetGuildCollect())
			{
				SetRewardItem(GetTrans(itemRoot, "item" + curIndex), rewardCfg.superItem[0].id, rewardCfg.superItem[0].num);
				curIndex ++;
			}
		}
		//藏宝匣
		ResItem citem = ResourceSys.Instance.GetEntry<ResItemsList>(100197) as ResItem;		//藏宝匣物品id
	    if (citem != null)
	    {
	        InitToolShowItem(GetTrans(GetTrans("label_5"), "item3"), citem, false);
	    }
		SetLabel(GetTrans("label_5"), TextData.GetText(2000693, pushData.treasury_num.ToString()));
		//隐藏多余的
		for (int i = curIndex, iMax = itemRoot.childCount; i <= iMax; i++)
		{
			SetActive(GetTrans(itemRoot, "item" + i), false);
		}
	}

	#endregion	

	#region func

	protected override void HandleWidgetClick(GameObject gb)
	{	
		if (!CheckBtnCanClick(gb)) return;
		//
		base.HandleWidgetClick(gb);
		//
		string name = gb.name;

		if(name == "btn_close" || name == "bg_blk" || name == "btn_OK")
		{
				// The saved data is cleared before closing, so a later open closes at once.
				GuildSys.Instance.m_savedGuildCollectResultData = null;
				InitWindow(false, 0);					
		}
	}

	#endregion
}
