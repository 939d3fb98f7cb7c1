/*
 * Runs a workshop window where the player opens an equipment-level row in a collapsible menu,
 * picks one compose recipe inside it, sees its stats and cost, and asks the server to craft it.
 * InitWindow takes the make type from state, takes workshop data from CCountrySys and refills the
 * menu scroll view, whose rows RefreshEquipMenuItem fills. It then starts a coroutine that waits a
 * frame and opens the first row. Opening a row loads that level's recipes into nowEquipComposes,
 * reuses or clones item rows, and selects the first; selecting sets nowSelectCompose and fills the
 * detail panel and cost. Rows carry their data in their names, "equipMenu_<level>" and
 * "equipItem_<index>", which are parsed back with Substring(10).
 */
#define T4MTOOLS_WIN
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using User = tortador.User;

public class HandleGongfangWindow : WindowRoot
{
	#region 数据
	/// <summary>
	/// The numeric values matter: the window state is cast to this enum, and it is cast back to int
	/// for server requests, text ids and red-point checks.
	/// </summary>
	private enum MakeType{
		Weapon = 1,//武器
		Clothes = 2,//防具
		Accessories = 3//饰品
	}
	
	/// <summary>
	/// Replaced by the state on every open, and used to pick the compose dictionary key, the row
	/// texts and the make type sent to the server.
	/// </summary>
	private MakeType currMakeType = MakeType.Clothes;
	/// <summary>
	/// Replaced by the reference held in CCountrySys on every open; make_times is written back here
	/// after a successful craft.
	/// </summary>
	private tortador.SCCountryWorkshopRsp countryWorkshop = new tortador.SCCountryWorkshopRsp();
	#endregion
	
	#region 组件
	private GameObject selectMenu;
	private GameObject selectEquipItem;
	private UITable menuTable;
	
	private Transform txt_num_title;
	
	private Transform itemContent;
	
	private Transform contribute_num;
	private Transform labelMyCont;
	private Transform dazao_num;
	private Transform dazao_time;
	private TortaDorScollView m_MenuScrollView;//菜单滚动视图
	#endregion

	/// <summary>
	/// Recipes of the currently open menu level; index i matches item row i and the number parsed
	/// from "equipItem_i".
	/// </summary>
	private List<zenrelin.Compose> nowEquipComposes;
	private zenrelin.Compose nowSelectCompose;
	private EquipData nowSelectEquipData;

	/// <summary>
	/// Pool of item rows shared by all menu levels; each row is moved under whichever menu's
	/// content is open, and the list is cleared on each open.
	/// </summary>
	private List<Transform> equipItemTrans;
	private Transform EquipShowItemPre;
	
	private List<Transform> labeldes;
	/// <summary>
	/// Static flag that every red point in this window also requires, so no red point shows while
	/// it is false.
	/// </summary>
	public static bool isFirstClick = false;
	/// <summary>
	/// 创建窗口
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		//如果菜单滚动视图是空的，则创建一个滚动视图在滚动窗口的位置
        if (m_MenuScrollView == null)
		{
			// Built only the first time; later opens reuse it and InitMenuScrollView refills it.
			// The one-column, top-pivot UITable lets an expanded row push the rows below it down
			// when Reposition runs.
			m_MenuScrollView = new TortaDorScollView(GetTrans("menu_scroll_view"),
                GetTrans("EquipMenuPre").gameObject, Vector2.zero, ScrollViewDirection.SVD_Vertical, 1);
			m_MenuScrollView.m_hasShowd = false;
			menuTable = TortaDorTools.GetOrAddComponent<UITable>(m_MenuScrollView.m_itemParentTrans.gameObject);
			menuTable.pivot = UIWidget.Pivot.Top;
			menuTable.columns = 1;
		}
		txt_num_title = GetTrans("txt_num_title");

		equipItemTrans = new List<Transform>();
		EquipShowItemPre = GetTrans("EquipShowItemPre");

		itemContent = GetTrans("itemContent");

		contribute_num = GetTrans("contribute_num");
		
		dazao_num = GetTrans("dazao_num");
		dazao_time = GetTrans("dazao_time");
		
		labeldes = new List<Transform>();
		// Looks up labeldes_1 to labeldes_4; InitWindowDetial fills them with texts 2004011 to
		// 2004014 by list index.
		for(int i=1;i<=4;i++)
		{
			labeldes.Add(GetTrans("labeldes_"+i));
		}
		
		labelMyCont = GetTrans("labelMyCont");
	}
	
	/// <summary>
	/// 初始化窗口，如果窗口打开，则初始化相机，再初始化窗口，获取玩家信息，初始化滚动视图
	/// </summary>
	/// <param name="open"></param>
	public override void InitWindow(bool open = true, int state = 1)
	{
		InitCamera(open);
		
        base.InitWindow(open, state);
		if (open)
		{
			// State doubles as the make type (1 weapon, 2 clothes, 3 accessories), and the title
			// text id is 2004006+state, so state 2 gives 2004008.
			currMakeType = (MakeType)state;
			countryWorkshop = CCountrySys.Instance.countryWorkshop;
            equipItemTrans.Clear();
			InitMenuScrollView();
            StartCoroutine(InitWindowDetial());
			SetLabel(txt_num_title, TextData.GetText(2004006+state));
		}
	}

    IEnumerator InitWindowDetial()
    {
		for(int i=0;i<4;i++)
		{
			SetLabel(labeldes[i], TextData.GetText(2004011+i));
		}
		
		RefreshMyCont();
		RefreshReTime();
        // Waiting until the end of the frame gives the scroll view time to create its rows before
        // child 0 is clicked; the first row is opened only when no menu is selected yet.
        yield return new WaitForEndOfFrame();
        if (selectMenu == null && m_MenuScrollView.m_itemParentTrans.childCount > 0)
        {
            IsClickMenu(m_MenuScrollView.m_itemParentTrans.GetChild(0).gameObject);
        }
    }
	
	void RefreshMyCont()
	{
		// Item 100900 is the currency that RefreshCost and ComposeEquip compare against the recipe
		// cost.
		SetLabel(labelMyCont, PackSys.CreateInstance().GetItem(100900).m_own.ToString());
		
		SetLabel(dazao_num, countryWorkshop.make_times.ToString());
	}
	
	/// <summary>
	/// Seconds left until the next refresh; it starts at 0, so the first RefreshReTime drops it to
	/// -1 and triggers a fetch.
	/// </summary>
	int nextReTime = 0;
	protected override void UpdatePerSecond()
	{
		RefreshReTime();
	}
	/// <summary>
	/// Called once from InitWindowDetial and then each second. When the count drops below zero it
	/// reloads from GetNextReTime and requests workshop info, whose callback refreshes the
	/// counters; if GetNextReTime returns 3725 the label shows 01:02:05.
	/// </summary>
	void RefreshReTime ()
	{
		nextReTime--;
		if(nextReTime<0)
		{
			nextReTime = (int)CCountrySys.Instance.GetNextReTime();
			CCountrySys.Instance.GetWorkshopInfo((int)currMakeType,(tortador.SCPackage msg)=>{
				RefreshMyCont();
			});
		}
		SetLabel(dazao_time,TextData.GetText(2003013, new string[]{GetTimeStrHourMinSec(nextReTime)}));
	}
	
	/// <summary>
	/// 初始滚动视图的菜单
	/// </summary>
	void InitMenuScrollView()
	{
		//滚动视图列表为空的
		List<CScrollGet> slist = new List<CScrollGet>();
		//构造函数
		slist.Add(new CScrollGet(0, EquipSys.Instance.RedEquipMenus.Count,
			new InitBatchCallBack(RefreshEquipMenuItem)));
		//清空消除滚动视图的内存
		m_MenuScrollView.ClearAndDestoryFromMemory();
		//获取滚动视图
		m_MenuScrollView.GetScrollView(slist);
		//重置滚动视图
		m_MenuScrollView.ResetScrollView();
		//视图的位置
		m_MenuScrollView.m_itemParentTrans.localPosition = new Vector3(0, 240, 0);
	}
	
	bool menuSelfShow = false;
	/// <summary>
	/// Returns false for objects that are not menu rows, so HandleWidgetClick goes on to try item
	/// rows. A different row collapses the old one, expands the new one and rebuilds its items; the
	/// same row only toggles open or closed, with no rebuild.
	/// </summary>
	bool IsClickMenu(GameObject go)
	{
		if(go.name.Contains("equipMenu"))
		{
			//菜单不是空的
			if(selectMenu!=null)
			{
				//显示菜单的打开按钮
				SetActive(GetTrans(selectMenu.transform, "but_dakai"), true);
				//隐藏菜单的收起按钮
				SetActive(GetTrans(selectMenu.transform, "but_shouqi"), false);
				SetActive(GetTrans(selectMenu.transform, "content"), false);
			}
			//选中的菜单不等于这个游戏对象
			if(selectMenu != go)
			{
				//选中的菜单等于这个游戏对象
				selectMenu = go;
				//隐藏菜单的打开按钮
				SetActive(GetTrans(go.transform, "but_dakai"), false);
				//显示菜单的收起按钮
				SetActive(GetTrans(go.transform, "but_shouqi"), true);
				//显示菜单的内容
				SetActive(GetTrans(go.transform, "content"), true);
				//菜单自身显示
				menuSelfShow = true;
			}
			else
			{
				//切换菜单自身的显示
				menuSelfShow = !menuSelfShow;
				//菜单的打开按钮
				SetActive(GetTrans(go.transform, "but_dakai"), !menuSelfShow);
				//菜单的收起按钮
				SetActive(GetTrans(go.transform, "but_shouqi"), menuSelfShow);
				//菜单的内容
				SetActive(GetTrans(go.transform, "content"), menuSelfShow);
				
				//重置
				menuTable.Reposition();
				
				m_MenuScrollView.StopScroll();
				return true;
			}
			//刷新菜单的内容
			RefreshMenuContent();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The key is the level plus 5, 6 or 7 by make type, so level 30 reads key 35 for weapons, 36
	/// for clothes and 37 for accessories; any other make type leaves nowEquipComposes unchanged.
	/// </summary>
	void GetComposeByType(int equiplevel)
	{
		if(currMakeType==MakeType.Weapon)
		{
			nowEquipComposes = EquipSys.Instance.EquipComposeMenuDic[equiplevel+5];
		}
		else if(currMakeType==MakeType.Clothes)
		{
			nowEquipComposes = EquipSys.Instance.EquipComposeMenuDic[equiplevel+6];
		}
		else if(currMakeType==MakeType.Accessories)
		{
			nowEquipComposes = EquipSys.Instance.EquipComposeMenuDic[equiplevel+7];
		}
	}
	
	void RefreshMenuContent()
	{
		//如果鼠标选中的菜单不为空的
		if(selectMenu != null)
		{
			//截取出菜单的子列表
			int equipMenuLv = int.Parse(selectMenu.name.Substring(10));
			Transform content = GetTrans(selectMenu.transform, "content");
			// "equipMenu_" has 10 characters, so Substring(10) of "equipMenu_40" gives the level
			// 40.
			GetComposeByType(equipMenuLv);
			// Pool rows are reused by index, and a new row is cloned from EquipShowItemPre only
			// when the pool is shorter than the recipe list.
			for(int i=0; i<nowEquipComposes.Count; i++)
			{
				//设置信息
				if(equipItemTrans.Count>i)
				{
					//刷新装备道具
					RefreshEequipItem(content, equipItemTrans[i], i);
				}
				else
				{
					//这个变换=克隆装备预制体
					Transform equipItem =
                    GameObject.Instantiate(EquipShowItemPre.gameObject).transform;
					
					//获取或者添加当前游戏对象的组件
					TortaDorTools.GetOrAddComponent<UIDragCamera>(equipItem.gameObject).draggableCamera
					= m_MenuScrollView.getDraggableCamera();
					
					//刷新装备道具
					RefreshEequipItem(content, equipItem, i);
					// The UIDragCamera added above lets a drag that starts on an item row scroll
					// the menu.
					equipItemTrans.Add(equipItem);
				}
			}
		}
		//重置菜单
		menuTable.Reposition();
		
		// Stops the scroll motion after Reposition has moved the rows.
		m_MenuScrollView.StopScroll();
		
		// Selects the first row after rebuilding so the detail panel shows an item when at least
		// one row exists in equipItemTrans.
		Transform equip0 = equipItemTrans.Count > 0 ? equipItemTrans[0] : null;
		if(equip0!=null)
		{
			IsClickEquipItem(equip0.gameObject);
		}
	}
	
	//刷新菜单中的装备
	void RefreshEquipMenuItem(Transform trans, int transIndex)
	{
		//装备菜单的等级
		int equipMenuLv = EquipSys.Instance.RedEquipMenus[transIndex];
		// Rounds the player level down to a multiple of 10, so level 47 gives 40; only the menu
		// row for that level can show a red point.
		int baseLv = CAccMgr.Instance.Level - CAccMgr.Instance.Level%10;
		
		trans.name = "equipMenu_" + equipMenuLv;
		//设置打造武器,防具,首饰的文本信息
		SetLabel(trans, TextData.GetText(2004018+(int)currMakeType, new string[]{equipMenuLv.ToString()}));
		//设置小菜单根据等级显示
		SetActive(trans, equipMenuLv <= CAccMgr.Instance.Level);
		
		//设置红点信息
		SetActive(GetTrans(trans, "redPoint"),
			equipMenuLv == baseLv
		    &&EquipSys.Instance.CheckHasCountryEquipRed((int)currMakeType+4,false)
			&&isFirstClick);
	}

	void RefreshEequipItem(Transform content, Transform trans, int transIndex)
	{
		trans.parent = content;
		trans.localScale = Vector3.one;
		// Rows are stacked 78 units apart from y=-60, so index 2 sits at y=-216.
		trans.localPosition = new Vector3(-59, -60 + -78 * transIndex);
		//装备道具
		Transform itemName = GetTrans(trans, "name");
		// Returns before the row is renamed, so a row without a "name" child is not recognised as
		// an item when clicked.
		if(itemName==null)
		{
			return;
		}
		Transform lvup = GetTrans(trans, "lvup");
		trans.name = "equipItem_" + transIndex;
		
		//菜单
		zenrelin.Compose item = nowEquipComposes[transIndex];
		EquipData equipData = new EquipData(item.ID);
		if(equipData == null || equipData.m_tableData == null)
		{
			return;
		}
		
		String qualityColor = WindowRoot.GetqulityColor(equipData.m_tableData.quality);
		SetLabel(itemName, qualityColor + equipData.m_tableData.name);
		
		Transform ico = GetTrans(trans, "ico");
		Transform quality = GetTrans(trans, "quality");
		
		LoadIcon(ico, equipData.m_tableData.icon);
		SetQulity(quality, equipData.m_tableData.quality);
		
		//设置文本
		if(Version.Instance.IsLvNumberFormat())
		{
			SetLabel(GetTrans(trans, "txt_present"),
            	TextData.GetText(400034)+ equipData.m_tableData.equiplevel + WindowRoot.GetQualityTextByQuality(equipData.m_tableData.quality) 
	             + WindowRoot.GetEquipTypeText((EquipPos)equipData.m_tableData.pos, (EquipWeaponType)equipData.m_tableData.set));
		}
		else  
		{
			SetLabel(GetTrans(trans, "txt_present"),
                equipData.m_tableData.equiplevel + TextData.GetText(400034)+ WindowRoot.GetQualityTextByQuality(equipData.m_tableData.quality) 
	             + WindowRoot.GetEquipTypeText((EquipPos)equipData.m_tableData.pos, (EquipWeaponType)equipData.m_tableData.set));
		}

		// With nothing selected the comparison is against 0. The selected row is highlighted and
		// stored in selectEquipItem so the next selection can clear its highlight.
		if (item.ID == (nowSelectCompose==null?0:nowSelectCompose.ID))
		{
			SetActive(GetTrans(trans, "item_bg1"), true);
			selectEquipItem = trans.gameObject;
		}
		else
			SetActive(GetTrans(trans, "item_bg1"), false);
			
		SetActive(GetTrans(trans, "redPoint"),
		    EquipSys.Instance.CheckBetterCountryEquip(item)&&isFirstClick);
		
		// The panel child is shown when the equipment level is above the player's level.
		SetActive(GetTrans(trans,"panel"),equipData.m_tableData.equiplevel>CAccMgr.Instance.Level);
	}

	bool IsClickEquipItem(GameObject go)
	{
		if(go.name.Contains("equipItem_"))
		{
			if(selectEquipItem!=null)
			{
				//隐藏选中背景
				SetActive(GetTrans(selectEquipItem.transform, "item_bg1"), false);
			}
			selectEquipItem = go;
			SetActive(GetTrans(go.transform, "item_bg1"), true);
			
			// "equipItem_" also has 10 characters, so "equipItem_3" selects nowEquipComposes[3].
			int selectEquipIndex = int.Parse(selectEquipItem.name.Substring(10));
			nowSelectCompose = nowEquipComposes[selectEquipIndex];
			
			//刷新装备内容
			RereshEquipContent();
			return true;
		}
		return false;
	}
	
	void RereshEquipContent()
	{
		if(nowSelectCompose==null) return;
		Transform icon = GetTrans(itemContent, "icon");
		Transform ico = GetTrans(itemContent, "ico");
		Transform quality = GetTrans(itemContent, "quality");
		Transform labelAttr = GetTrans(itemContent, "labelAttr");
		Transform labelname = GetTrans(itemContent, "labelname");

		nowSelectEquipData = new EquipData(nowSelectCompose.ID);
		// Stops before the icon, labels and cost are filled when the equipment has no table data.
		if(nowSelectEquipData.m_tableData == null) return;
		
		//加载图标和品质
		LoadIcon(ico, nowSelectEquipData.m_tableData.icon);
		SetQulity(quality, nowSelectEquipData.m_tableData.quality);
		
		//加载名字和属性
		SetLabel(labelname, WindowRoot.GetqulityColor(nowSelectEquipData.m_tableData.quality) + nowSelectEquipData.m_tableData.name);

		SetLabel(labelAttr, GetAttr(nowSelectEquipData));
		
		//点击装备area
		InitToolClickEquip(icon, nowSelectEquipData, null, null);
		
		//装备数量,消耗数量
		RefreshCost();
	}
	
	void RefreshCost()
	{
		// Only the first cost entry is shown; when the owned amount of item 100900 is too low, the
		// number is prefixed with the colour tag "[f82b2b]".
		if(nowSelectCompose!=null && nowSelectCompose.cost != null && nowSelectCompose.cost.Count>0)
		{
			int hasCont = PackSys.CreateInstance().GetItem(100900).m_own;
			int costCont = nowSelectCompose.cost[0].num;
			if(hasCont >= costCont)
			{
				SetLabel(contribute_num, GetShowNumber(costCont, 100000));
			}
			else
			{
				SetLabel(contribute_num, "[f82b2b]" + GetShowNumber(costCont, 100000));
			}
		}
	}
	
	//打造装备
	void ComposeEquip()
	{
		if(nowSelectCompose==null) return;
		//消耗数量
		if(nowSelectCompose.cost != null && nowSelectCompose.cost.Count>0)
		{
			int hasCont = PackSys.CreateInstance().GetItem(100900).m_own;
			int costCont = nowSelectCompose.cost[0].num;
			if(hasCont<costCont)
			{
				WindowRoot.ShowTips(2003023);
				return;
			}
		}
		// The craft request uses nowSelectEquipData, which RereshEquipContent sets. The callback
		// does nothing unless the response carries a compose body; otherwise it opens the success
		// window with the new equipment, stores make_times, refreshes counters, cost and red
		// points, and raises the global red-point event.
		CCountrySys.Instance.WorkShopCompose(nowSelectEquipData.m_equipID.equip_id, (int)currMakeType, (tortador.SCPackage msg)=>{
			if(msg!=null&&msg.body!=null&&msg.body.countryWorkshopComposeRsp!=null)
			{
				tortador.SCCountryWorkshopComposeRsp composeRsp = msg.body.countryWorkshopComposeRsp;
				
				HandleDaZaoCGWindow.equipItem = composeRsp.equip_info;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.dazaochenggong_ui_window,true);
				countryWorkshop.make_times = composeRsp.make_times;
				RefreshMyCont();
				RefreshCost();
				RefreshRedPoint();
				EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
			}	
		});
	}
	
	//刷新红点
	void RefreshRedPoint(bool refreshData=false)
	{
		// Finds the menu row for the rounded-down level by its name and sets its red point.
		int baseLv = CAccMgr.Instance.Level - CAccMgr.Instance.Level%10;
		Transform menutrans = GetTrans("equipMenu_" + baseLv);
		SetActive(GetTrans(menutrans, "redPoint"),EquipSys.Instance.CheckHasCountryEquipRed((int)currMakeType+4, false));
		
		//截取出菜单的子列表
		int equipMenuLv = int.Parse(selectMenu.name.Substring(10));
		Transform content = GetTrans(selectMenu.transform, "content");
		// Relies on selectMenu and nowEquipComposes having been set by an opened menu.
		for(int i=0; i<nowEquipComposes.Count; i++)
		{
			if(equipItemTrans.Count>i)
			{
				zenrelin.Compose item = nowEquipComposes[i];
				SetActive(GetTrans(equipItemTrans[i], "redPoint"), EquipSys.Instance.CheckBetterCountryEquip(item)&&isFirstClick);
			}
		}
	}

	//获取装备的信息
	private string GetAttr(EquipData ed)
	{
		// Builds one line per positive attribute, in the order hp, attack, defense, magic defense,
		// crit, hit, dodge, each ending with a newline; a zero value is left out, and a null
		// argument returns an empty string.
		string msg = "";
		if (ed == null)
			return msg;

		//装备的属性
		msg = "";
		string endLine = "\n";
		if (ed.m_totalAttr.hp > 0)
		{
			msg += TextData.GetText(1014, new string[] { ": ", ed.m_totalAttr.hp.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.attack > 0)
		{
			msg += TextData.GetText(1016, new string[] { ": ", ed.m_totalAttr.attack.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.defense > 0)
		{
			msg += TextData.GetText(1018, new string[] { ": ", ed.m_totalAttr.defense.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.magicDefense > 0)
		{
			msg += TextData.GetText(1019, new string[] { ": ", ed.m_totalAttr.magicDefense.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.crit > 0)
		{
			msg += TextData.GetText(1021, new string[] { ": ", ed.m_totalAttr.crit.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.hit > 0)
		{
			msg += TextData.GetText(1020, new string[] { ": ", ed.m_totalAttr.hit.ToString() });
			msg += endLine;
		}
		if (ed.m_totalAttr.dodge > 0)
		{
			msg += TextData.GetText(1015, new string[] { ": ", ed.m_totalAttr.dodge.ToString() });
			msg += endLine;
		}
		
		return msg;
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks that CheckBtnCanClick rejects stop here before the base handler runs.
		if(!CheckBtnCanClick(gb, false))
		{
			return;
		}
		
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}

		switch (gb.name)
		{
		case "btn_close":
			InitWindow(false);
			break;
		case "btn_jilu":
			ShowDZJL();
			break;
		case "btn_compose":
			ComposeEquip();
			break;
		case "helpBtn":
			//显示帮助信息
			HandleHelpInfoWindow.m_title = TextData.GetText(2003021);
			HandleHelpInfoWindow.m_content = TextData.GetText(2003020);
			HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window,true);
			break;
		// Any other name is tried first as a menu row and then as an item row.
		default:
			if(IsClickMenu(gb))
				break;
			IsClickEquipItem(gb);
			break;
		}
	}
	
	//显示打造记录
	void ShowDZJL()
	{
		CCountrySys.Instance.GetWorkShopComposeInfo((tortador.SCPackage msg)=>{
			if(msg!=null&&msg.body!=null&&msg.body.countryComposeInfoRsp!=null)
			{
				// The record window reads this static field, so it is set before the window opens.
				HandleDaZaoJLWindow.countryComposeInfo = msg.body.countryComposeInfoRsp;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.dazaojilu_ui_window,true);
			}	
		});
	}
	
	//获取剩余的时间
	private string GetTimeStrHourMinSec(long time)
	{
		// Hours are shown only when nonzero, and each part is padded to two digits, so 59 gives
		// "00:59" and 3725 gives "01:02:05".
		long hour = time / 3600;
		long min = (time % 3600) / 60;
		long sec = (time % 3600) % 60;

		string hourstr = hour.ToString();
		if (hour < 10)
			hourstr = "0" + hourstr;
		
		string minstr = min.ToString();
		if (min < 10)
			minstr = "0" + minstr;
		
		string secstr = sec.ToString();
		if (sec < 10)
			secstr = "0" + secstr;

		if (hour > 0)
			return hourstr + ":" + minstr + ":" + secstr;
		
		return minstr + ":" + secstr;
	}
}
