/*
 * Guild collecting info window. It shows a list of the player's task-line rewards, a list of guild
 * reward tiers from the gather table, and a time label with open and go-ahead buttons that refresh
 * every second. Row sizes are taken from each template's bg1 widget at creation. The tier list is
 * read and sorted once and kept until ClearMemory. m_setingLeftTime makes sure the idle label and
 * buttons are written only once, until the countdown runs again or ResetTimeAndBtn asks for
 * another write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildCollectWindow : WindowRoot
{
	//我的挖矿奖励
	#region 组件变量
	
	private Vector2 m_minItemScale = new Vector2(264, 48);						//我的挖矿奖励物品Item尺寸
	private TortaDorScollView m_mineScrollView = null;
	private GameObject m_mineItem = null;
	/// <summary>
	/// Colour codes by row index. Rows past the third use the last code.
	/// </summary>
	private string[] m_mineItemBBCode = new string[]{"[0eadef]", "[d335d1]", "[fe6d2b]"};
	
	#endregion
	#region 组件变量
	
	private Vector2 m_guildItemScale = new Vector2(440, 48);						//公会挖矿奖励物品Item尺寸
	private TortaDorScollView m_guildScrollView = null;
	private GameObject m_guildItem = null;
	
	#endregion
	//
	private Transform m_timeTrans = null;
	private Transform m_openBtn = null;
	private Transform m_goaheadBtn = null;
	//
	private List<ResGather> m_rewardCfgList = null;

	/// <summary>
	/// When true, the next refresh with no time left rewrites the idle label and buttons.
	/// </summary>
	private bool m_setingLeftTime = true;				//当前正设置时间信息

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, true, false, false, -1);
		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		this.m_timeTrans = GetTrans("label_time");
		this.m_openBtn = GetTrans("btn_kaiqi");
		this.m_goaheadBtn = GetTrans("btn_goahead");
		m_mineItem = GetTrans("mineItem").gameObject;
		m_guildItem = GetTrans("guildItem").gameObject;
        SetActive(m_mineItem, false);
        SetActive(m_guildItem, false);
		// The row width is bg1's width plus 2 for spacing. For example, 262 gives 264. If bg1 or
		// its widget is missing, the default sizes stay.
		Transform bgTrans = GetTrans(m_mineItem.transform, "bg1");
		UIWidget widget = null;
		if(bgTrans != null)
		{
			 widget = bgTrans.GetComponent<UIWidget>();
			if(widget != null)
			{
				this.m_minItemScale.x = widget.width + 2;		//2间隔
				this.m_minItemScale.y = widget.height;
			}
		}
		bgTrans = GetTrans(m_guildItem.transform, "bg1");
		if(bgTrans != null)
		{
			 widget = bgTrans.GetComponent<UIWidget>();
			if(widget != null)
			{
				this.m_guildItemScale.x = widget.width + 2;		//2间隔
				this.m_guildItemScale.y = widget.height;
			}
		}
	}

	protected override void ClearMemory()
	{
		if(m_mineScrollView != null)
		{
			m_mineScrollView.ClearAndDestoryFromMemory();
		}
		if(m_guildScrollView != null)
		{
			m_guildScrollView.ClearAndDestoryFromMemory();
		}
		if(m_rewardCfgList != null)
		{
			m_rewardCfgList.Clear();
			m_rewardCfgList = null;
		}

		base.ClearMemory();
	}	

	#region 个体化	

	private void InitWindowDetail()
	{
		m_setingLeftTime = true;
		RefreshMineReward();
		RefreshGuildReward();
		RefreshTimeAndBtn();
	}

	#region 我的玩家挖矿奖励	

	private void RefreshMineReward()
	{
		List<Task> TaskLine = GuildSys.Instance.m_guildCollectTaskLine;
		if(TaskLine.Count > 0)
		{
			if(m_mineScrollView == null)
			{
				List <CScrollConstruct> csList = new List <CScrollConstruct> ();
		        csList.Add(new CScrollConstruct(m_mineItem, m_minItemScale, 1));
				
		        m_mineScrollView = new TortaDorScollView (GetTrans("mine_scroll_root"), csList, ScrollViewDirection.SVD_Vertical, null, false);
			}

			List<CScrollGet> sCrollGet = new List<CScrollGet>();
		    sCrollGet.Add(new CScrollGet(0, TaskLine.Count,  delegate(Transform trans, int index)
		        {
		            // The closure keeps TaskLine, so rows read the list taken at this refresh.
		            SetMineRewardItem(trans, index, TaskLine[index]);
		        }));
		
		    m_mineScrollView.GetScrollView(sCrollGet, true);	
		}
		else if(m_mineScrollView != null)
		{
			m_mineScrollView.Clear();
		}
	}

	private void SetMineRewardItem(Transform trans, int index, Task task)    //from 0
	{
		string level;
		// Index 0 uses the first colour. Index 5 falls back to the last one.
		if(index < m_mineItemBBCode.Length)
		{
			level = m_mineItemBBCode[index];
		}
		else
		{
			level = m_mineItemBBCode[m_mineItemBBCode.Length -1];
		}

		// For example, index 0 with title "X" gives "Lv1: X" after the colour code.
		SetLabel(GetTrans(trans, "txet"), TortaDorString.LinkString(level, "Lv",(index+1),": ", task.tasktitle));
		//!< 设置道具列表
		ResLevelRewardID id = new ResLevelRewardID(9 + index, CAccMgr.Instance.Level);
		ResLevelReward levelReward = ResourceSys.Instance.GetEntry<ResLevelRewardList>(id) as ResLevelReward;			//等级区间奖励表
		if(levelReward != null && levelReward.item.Count > 0)
		{
			SetRewardItem(GetTrans(trans, "item"), levelReward.item[0].id, levelReward.item[0].num);
		}

		//!< 是否完成
		TaskStatus status = TaskSys.Instance.GetGuildCollectLine();
		if(GuildSys.Instance.CanJoinGuildCollect() && GuildSys.Instance.IsGuildCollectOpen())
		{
			// The done label shows only while collecting is open and joinable, and only when the
			// line state is unknown or the current task has passed this one.
			if(status.m_state == TaskStateType.TST_Unknow || status.m_task.ID > task.ID)
			{
				SetActive(GetTrans(trans, "biaoqian"), true);
			}
			else					//未完成
			{
				SetActive(GetTrans(trans, "biaoqian"), false);
			}
		}
		else						//不可参与或未开启
		{
			SetActive(GetTrans(trans, "biaoqian"), false);
		}
	}

	#endregion
	#region 公会挖矿奖励

	private void RefreshGuildReward()
	{
		//!< 初始数据
		if(m_rewardCfgList == null)
		{
			// Built once from every gather table entry and sorted by ID in ascending order.
			this.m_rewardCfgList = new List<ResGather>(4);
			var table = ResourceSys.Instance.GetTable<ResGatherList>();
			foreach(ResGather cfg in table.Values)
			{
				this.m_rewardCfgList.Add(cfg);
			}
			this.m_rewardCfgList.Sort(delegate(ResGather a, ResGather b)
										{
											return a.ID - b.ID;
										});
		}
		if(m_rewardCfgList.Count > 0)
		{
			if(m_guildScrollView == null)
			{
				List <CScrollConstruct> csList = new List <CScrollConstruct> ();
		        csList.Add(new CScrollConstruct(m_guildItem, m_guildItemScale, 1));
				
		        m_guildScrollView = new TortaDorScollView (GetTrans("guild_scroll_root"), csList, ScrollViewDirection.SVD_Vertical, null, false);
			}

			List<CScrollGet> sCrollGet = new List<CScrollGet>();
		    sCrollGet.Add(new CScrollGet(0, m_rewardCfgList.Count,  delegate(Transform trans, int index)
		        {
		            SetGuildRewardItem(trans, m_rewardCfgList[index]);
		        }));
		
		    m_guildScrollView.GetScrollView(sCrollGet, true);
		}
		else if(m_guildScrollView != null)
		{
			m_guildScrollView.Clear();
		}
	}

	private void SetGuildRewardItem(Transform trans, ResGather res)
	{
		if(res.allItem.Count > 0)
		{
			SetRewardItem(GetTrans(trans, "item1"), res.allItem[0].id, res.allItem[0].num);
		}
		else
		{
			SetActive(GetTrans(trans, "item1"), false);
		}
		if(res.superItem.Count > 0)
		{
			SetRewardItem(GetTrans(trans, "item2"), res.superItem[0].id, res.superItem[0].num);
		}
		else
		{
			SetActive(GetTrans(trans, "item2"), false);
		}
		//!< 描述
		if(res.ID >= m_rewardCfgList.Count)		//end
		{
			SetLabel(GetTrans(trans, "label_num"), TextData.GetText(2000681, res.min.ToString()));
		}
		else
		{
			SetLabel(GetTrans(trans, "label_num"), TextData.GetText(2000680, res.min.ToString()));
		}
	}

	#endregion

	#region 操作相关

	private void RefreshTimeAndBtn()
	{
		int leftTime = GuildSys.Instance.GetGuildCollectLeftTime();
		// While time remains, each tick rewrites the countdown and shows an active go-ahead
		// button. It also sets the flag, so the idle state is written once when the countdown
		// ends.
		if(leftTime > 0)
		{
			m_setingLeftTime = true;
			SetActive(this.m_timeTrans, true);
			SetLabel(this.m_timeTrans, 	TortaDorString.LinkString("[0eef48]", TextData.GetText(2000682, TortaDorTools.GetTimeStrMinSec(leftTime))));

			SetActive(m_openBtn, false);
			SetActive(m_goaheadBtn, true);
			SetGray(m_goaheadBtn, false);
		}
		else
		{
			// Writing the idle state only once stops the label and buttons from being reset every
			// second.
			if(m_setingLeftTime)
			{			
				m_setingLeftTime = false;
				
				//时间信息
				string timeInfo = GuildSys.Instance.GetGuildCollectOpenTimeStr(false);
				if(!string.IsNullOrEmpty(timeInfo))
				{
					SetActive(this.m_timeTrans, true);
					SetLabel(this.m_timeTrans, timeInfo);
				}
				else
				{
					SetActive(this.m_timeTrans, false);
				}
				//按钮图片
				if(GuildSys.Instance.CanSetGuildCollect())
				{
					SetActive(m_openBtn, true);
					SetActive(m_goaheadBtn, false);
				}
				else
				{
					SetActive(m_openBtn, false);
					SetActive(m_goaheadBtn, true);
					SetGray(m_goaheadBtn, true);
				}
			}
		}
	}

	//时间改变
	public void ResetTimeAndBtn()
	{
		// Forces the idle label and buttons to be written again on the next tick.
		m_setingLeftTime = true;
	}

	protected override void UpdatePerSecond ()
	{
		base.UpdatePerSecond();
		// Called every second, so the countdown and the switch to the idle state follow the time
		// left.
		RefreshTimeAndBtn();
	}

	#endregion

	#endregion

	#region func

	protected override void HandleWidgetClick(GameObject gb)
	{	
		if (!CheckBtnCanClick(gb)) return;
		//
		base.HandleWidgetClick(gb);
		//
		string name = gb.name;
		
		switch(name)
		{			
			case "btn_close":
			case "bg_blk":
			{
				InitWindow(false);	
			}
				break;

			case "btn_kaiqi":
			{
				if(GuildSys.Instance.CanSetGuildCollect())
				{
					// Opening the time window is allowed only for members who can set the
					// collecting time.
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_time_ui_window, true);
				}
			}
				break;
			case "btn_goahead":
			{
				if(GuildSys.Instance.CanJoinGuildCollect())
				{
					// Jumps with fixed arguments, then closes this window.
					WindowRoot.GoAhead(83, 9, 0, true);
					//
					this.InitWindow(false);
				}
				else
				{
					// The tip shows the level needed to join.
					WindowRoot.ShowTips(TextData.GetText(2000813, GuildSys.Instance.m_guildCollectJoinLv.ToString()));
				}
			}
				break;
			default:
				break;
		}
	}

	#endregion
}
