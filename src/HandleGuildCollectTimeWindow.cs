/*
 * Lets a member pick one of the configured guild collecting start times and submit it. On open, it
 * reads the time list and the current choice from GuildSys, builds the list once, and fills rows
 * named "timeItem_<index>" with start–end text and a check mark. A checkbox click moves the mark
 * and updates m_curSelect by parsing the row name. OK greys the button and sends the selection to
 * SetGuildCollectTime. The window closes on success, and the button is un-greyed on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildCollectTimeWindow : WindowRoot
{

	#region 组件变量
	
	private Vector2 m_timeItemScale = new Vector2(320, 52);						//时间点Item尺寸
	private TortaDorScollView m_timeScrollView = null;
	private GameObject m_timeItem = null;
	
	#endregion
	
	// 记录变量
	private int m_curSelect = -1;						//当前选中

	public override void InitWindow(bool open  = true, int state = 0)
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

		// The template row is hidden. The scroll view clones it for each row.
		m_timeItem = GetTrans("timeItem").gameObject;
        SetActive(m_timeItem, false);
	}

	protected override void ClearMemory()
	{
		if(m_timeScrollView != null)
		{
			m_timeScrollView.ClearAndDestoryFromMemory();
		}

		base.ClearMemory();
	}	

	#region 个体化	

	private void InitWindowDetail()
	{
		List<int> cfgList = GuildSys.Instance.m_guildCollectOpenTimeCfg;
		// A negative id is clamped to 0, so with none set the first row is checked. For example,
		// -1 becomes 0.
		this.m_curSelect = Mathf.Max(GuildSys.Instance.m_guildOpenTimeID, 0);
		if(cfgList.Count > 0)
		{
			if(m_timeScrollView == null)
			{
				List <CScrollConstruct> csList = new List <CScrollConstruct> ();
		        csList.Add(new CScrollConstruct(m_timeItem, m_timeItemScale, 1));
				
		        m_timeScrollView = new TortaDorScollView (GetTrans("time_scroll_root"), csList, ScrollViewDirection.SVD_Vertical, null, false);
			}
			List<CScrollGet> sCrollGet = new List<CScrollGet>();
		    sCrollGet.Add(new CScrollGet(0, cfgList.Count,  delegate(Transform trans, int index)
		        {
		            // The row index becomes the row id and matches m_curSelect. The list value is
		            // the start time.
		            SetTimeItem(trans, index, cfgList[index]);
		        }));
		
		    m_timeScrollView.GetScrollView(sCrollGet, true);
		}
		else if(m_timeScrollView != null)
		{
			// An empty configuration clears any rows left from before.
			m_timeScrollView.Clear();
		}		

		// Un-greys OK in case an earlier submit left it grey.
		SetGray(GetTrans("btn_OK"), false);
	}

	private void SetTimeItem(Transform trans, int id, int openTime)
	{
		trans.name = "timeItem_" + id;
		// The end time is openTime plus m_guildCollectOpeningTime. Both are formatted as hour:min.
		SetLabel(GetTrans(trans, "txet"), TortaDorString.LinkString(TortaDorTools.GetTimeStrHourMin(openTime), " - ", TortaDorTools.GetTimeStrHourMin(openTime + GuildSys.Instance.m_guildCollectOpeningTime)));
		if(this.m_curSelect == id)
        {
            SetActive(GetTrans(trans, "checkMark"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "checkMark"), false);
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
		
		switch(name)
		{
			case "btn_close":
			case "bg_blk":
			case "btn_cancel":
			{
				InitWindow(false, 0);	
			}
				break;
			case "btn_OK":
			{
				//按钮置灰,等待服务器回复
				SetGray(gb.transform, true);
				//
				GuildSys.Instance.SetGuildCollectTime(m_curSelect, 
                    (bool suc) =>
                    {
                        // suc is the server's reply passed back by SetGuildCollectTime.
                        if(suc)
                        {
				            InitWindow(false, 0);									
                        }
                        else
                        {
				            SetGray(gb.transform, false);		//重置按钮状态		
                        }
                    });
			}
				break;
			case "checkBox":
			{
				OnTimeCheckBoxClick(gb.transform);	
			}
				break;
			default:
				break;
		}
	}

	private void OnTimeCheckBoxClick(Transform trans)
	{
		int selectID = 0;
		// The row name is split on '_'. For example, "timeItem_3" sets selectID to 3. Other names
		// leave the selection unchanged.
		string[] parse = trans.parent.name.Split('_');
		if(parse.Length == 2 && parse[0] == "timeItem" && Int32.TryParse(parse[1], out selectID))
		{
	        // The previous mark is cleared by finding its row through m_curSelect's name before
	        // the new id is stored.
	        SetActive(GetTrans(GetTrans("timeItem_" + this.m_curSelect), "checkMark"), false);
	        SetActive(GetTrans(trans, "checkMark"), true);
	        m_curSelect = selectID;
		}
	}

	#endregion
}
