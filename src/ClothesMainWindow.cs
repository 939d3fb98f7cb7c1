/*
 * Drives a Unity window for browsing, buying, activating, equipping and upgrading avatar clothes,
 * with two tabs held in m_curSelfTap: a scrolling list of clothes (0) and an upgrade panel (1).
 * InitWindow decodes the open state and calls InitWindowDetail, which copies the clothes
 * dictionary, id list and worn id from CClothesSys, picks the selected id, draws the preview model
 * and opens the chosen tab. The scroll view calls itemShow for each row and names rows
 * "N_clothesShowItem", so clicks and the per-second countdown can map a row back to
 * m_clothesIdList by its leading number. Clicks go through HandleWidgetClick to handlers that send
 * server requests, and each response callback updates CClothesSys and redraws labels, buttons,
 * power and red points.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class ClothesMainWindow : TopBarRoot
{
	/// <summary>
	/// Row prefab loaded in CreateWindow and handed to the scroll construct; ClearMemory sets it to
	/// null and releases the resource instance.
	/// </summary>
	private GameObject m_clothesItem;
	/// <summary>
	/// Size passed to CScrollConstruct together with the row prefab when the single list layout is
	/// built.
	/// </summary>
	private readonly Vector2 m_infoScrollViewScale = new Vector2 (388, 112);
	/// <summary>
	/// Holds exactly one construct after CreateWindow; it is cleared before the add, so building
	/// the window again never stacks a second layout.
	/// </summary>
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct> ();
	private UIDraggableCamera m_draggableCamera;
	/// <summary>
	/// Counts the rows drawn since the last refresh. It is reset to 0 just before every
	/// GetScrollView call, and itemShow uses it both to name the row and to stop once it reaches
	/// the dictionary count.
	/// </summary>
	private int showItemIndex = 0;
	/// <summary>
	/// Status per clothes id (lock, own, wear, activation and time fields), replaced from
	/// CClothesSys on every refresh; m_clothesIdList gives the display order used by row indices.
	/// </summary>
	private Dictionary<int, CClothesSys.CClothesItem> m_clothesDic = new Dictionary<int, CClothesSys.CClothesItem>();
	private List<int> m_clothesIdList = new List<int> ();
	TortaDorScollView m_scrollView;
	/// <summary>
	/// Id of the clothes currently worn. It feeds the upgrade panel, is the fallback selection, and
	/// is set again after a successful equip response.
	/// </summary>
	private int m_curWearClothesId = 0;
	private int m_vipLevel = 0;
	/// <summary>
	/// Id of the clothes shown in the preview and acted on by btn_equip. InitWindowDetail falls
	/// back to the worn id when the requested id is 0 or not in the list.
	/// </summary>
	private int m_curTouchClothesId = 0;
	/// <summary>
	/// Row of the last clicked item, or null when the selection came from code. The network
	/// callbacks redraw this row after equip, activate or buy.
	/// </summary>
	private Transform m_curTouchTrans;
	/// <summary>
	/// Row whose bg_selected highlight is on, so the next click can turn it off. It is set to null
	/// whenever the list or tab is rebuilt.
	/// </summary>
	private Transform m_lastTouchItemTrans;
	/// <summary>
	/// Row that setItemInof_new last drew as worn. sendEquipClothesReq resets its labels to the
	/// not-worn state once a new item is equipped.
	/// </summary>
	private Transform m_lastEquipItemTrans;
	/// <summary>
	/// State of the upgrade checkbox that pays for missing materials with diamonds. It stays set
	/// across tab switches and is re-applied in HandleBtnGoStrongWindow.
	/// </summary>
	private bool m_useDiamondST = false;
    /// <summary>
    /// True while the attribute fly-up animation from PlayQHSucAnim runs; its completion callback
    /// clears it, and closing or reinitialising the window also clears it.
    /// </summary>
    bool m_isPlaySJSucAnim = false;
    private int m_curSelfTap = 0;	//0 套装图鉴 1 铸魂升级
	/// <summary>
	/// Diamond cost shown next to the checkbox, worked out in ShowStrongWindow and never below 0.
	/// </summary>
	private int m_useDiamondNeed = 0;
	/// <summary>
	/// Pedestal object returned by ShowLianHuaTai and passed back on the next call, so each model
	/// refresh can reuse it instead of starting fresh.
	/// </summary>
	private GameObject lianHuaTaiGO;
	/// <summary>
	/// Set after the name label has been moved left once, so repeated calls to SetNameAndVipInfo do
	/// not keep shifting it.
	/// </summary>
	private bool m_nameCorrect = false;
	/// <summary>
	/// The state argument packs two values. The remainder mod 100 selects the tab (10 means
	/// upgrade, anything else means list), and state / 100 is the clothes id to select. For
	/// example, 123410 opens the upgrade tab with id 1234 requested, and 5600 opens the list tab
	/// with id 56.
	/// </summary>
	public override void InitWindow(bool open=true,int state=0)
	{
		
		//camera background
		InitCamera (open, true, true, false);

		base.InitWindow(open,state);
		
		m_curSelfTap = state % 100 == 10 ? 1 : 0;
		if(open)
		{
			InitWindowDetail(state/100);
		}
        else
        {
            // Closing the window clears the animation flag, so a fly-up that was cut off cannot
            // leave it set for the next open.
            m_isPlaySJSucAnim = false;
        }
	}

	protected override void ClearMemory()
	{
		// Frees the list rows, releases the row prefab instance and destroys every child under
		// PlayerControl, which is where showPeople builds the preview model.
		if(m_scrollView != null)
		{
			m_scrollView.ClearAndDestoryFromMemory();
		}
        m_clothesItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem,"clothes_show_item");

		Transform playerControlTrans = GetTrans ("PlayerControl");
		if (playerControlTrans != null) {
			for (int i = 0; i < playerControlTrans.childCount; i++) {
				Transform playerTrans = playerControlTrans.GetChild (i);
				if (playerTrans != null) {
					Destroy(playerTrans.gameObject);
				}
			}
		}
	}
	
	
	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}
	
	private string m_leftTimeHead = "";
	protected override void CreateWindow()
	{
		base.CreateWindow ();
		
		// Loads the row prefab once per window creation and builds the one vertical list layout
		// whose draw callback is itemShow.
		m_clothesItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "clothes_show_item", RessStorgeType.RST_Never);
		CScrollConstruct cs = new CScrollConstruct (m_clothesItem, m_infoScrollViewScale, 1, new ItemShowCallBack (itemShow));
		m_cscList.Clear ();
		m_cscList.Add (cs);	

		// On a VIP level-up while the window object is active, the dictionary and worn id are read
		// again and every row is redrawn. The row counter has to return to 0 first so itemShow can
		// name the rows from the top.
		EventSys.Instance.AddHander (EEventType.UI_Msg_VipLvUp, (eventid_, par_, par1_) => {
			if(GameObject.Find("clothes_main_ui_window") != null && GameObject.Find("clothes_main_ui_window").activeSelf)
			{
				m_clothesDic = GameRoot.GetGameSystem<CClothesSys> ().getClothesDic();
				m_curWearClothesId = GameRoot.GetGameSystem<CClothesSys> ().getCurClothesId();	
				List<CScrollGet> csgl = new List<CScrollGet> ();
				csgl.Clear ();
				showItemIndex = 0;
				csgl.Add (new CScrollGet (0, m_clothesDic.Count, null));
				if (m_scrollView != null)
				{
					m_scrollView.GetScrollView (csgl, false);
				}
			}
		});

		// Rebuilds the whole window around the item currently selected, so the selection survives
		// a refresh of the timed clothes.
		EventSys.Instance.AddHander (EEventType.TimeLimit_refresh_avatar_window, (eventid_, par_, par1_) => {
			if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.clothes_main_ui_window,""))
			{
				InitWindowDetail(m_curTouchClothesId);
			}
		});

		m_useDiamondST = false;
		SetLabel (GetTrans(GetTrans("step5"), "Label"), TextData.GetText (188001));


        // Countdown prefix made once here and reused on every tick by SetClothesLimitTime.
        m_leftTimeHead = TortaDorString.LinkString(TextData.GetText(100953), ":");
    }

	/// <summary>
	/// Refreshes everything for one opening. It copies the id list element by element, so later
	/// changes in CClothesSys do not reach m_clothesIdList until the next refresh. It then picks
	/// the selection, sets the tab and draws the preview. The list itself is drawn only on tab 0;
	/// tab 1 goes through HandleBtnGoStrongWindow with is_first set, because that method otherwise
	/// returns early when the tab is already 1.
	/// </summary>
	private void InitWindowDetail(int id = 0)
	{
        m_isPlaySJSucAnim = false;
		//top bar
		InitTopBar();
		
		CheckOpenFunction ();

		// Clearing the old highlight row here makes the HandleItemClick call below always redraw
		// the model, even though it passes no row.
		m_lastTouchItemTrans = null;
		
		m_clothesDic = GameRoot.GetGameSystem<CClothesSys> ().getClothesDic();
		m_curWearClothesId = GameRoot.GetGameSystem<CClothesSys> ().getCurClothesId();

		m_clothesIdList.Clear ();
		var tmpListCS = GameRoot.GetGameSystem<CClothesSys> ().getClothesIdList();
		for (int i = 0; i < tmpListCS.Count; ++i) {
			
			m_clothesIdList.Add (tmpListCS[i]);
		}

        // An id of 0 or one that is not in the list falls back to the worn clothes. For example,
        // opening with id 9999 when it is not listed selects m_curWearClothesId.
        if (id == 0 || !m_clothesIdList.Contains(id))
        {
            m_curTouchClothesId = m_curWearClothesId;
        }
        else
        {
            m_curTouchClothesId = id;
        }

        //开启等级
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
        {
            SetActive(GetTrans("step4"),false);
        }
        else
        {
            SetActive(GetTrans("step4"), true);
        }
        SetWindowSelfTab(m_curSelfTap);
        HandleItemClick (null, m_curTouchClothesId);
        ShowBottomFrame ();
        ShowPower ();

        if (m_curSelfTap == 1)
        {
            HandleBtnGoStrongWindow(true);
        }
        else
        {
            SetActive(GetTrans("strong_window"), false);
            SetActive(GetTrans("pic_window"), true);
            ShowScrollView();
        }

		ShowRedPoint ();

        SetPlayerWindowTabRedPoint();
        
        // Both effect objects start hidden; ShowFxEffect and the activation callback later restart
        // them by turning them off and then on.
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_ui_shizhuangjihuo"), false);

        GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
	}
	
	/// <summary>
	/// Shows the tab buttons step3 and step4 only when the account level reaches the opening level
	/// of the function each one leads to.
	/// </summary>
	private void CheckOpenFunction()
	{
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            SetActive(GetTrans("step3"),false);
        }
        else
        {
            SetActive(GetTrans("step3"), true);
        }
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
        {
            SetActive(GetTrans("step4"), false);
        }
        else
        {
            SetActive(GetTrans("step4"), true);
        }
	}
	
	/// <summary>
	/// Creates the scroll view on first use and asks it to draw one block of m_clothesDic.Count
	/// rows starting at 0. The isRefresh flag is passed straight to GetScrollView.
	/// </summary>
	private void InitScrollView(bool isRefresh = false)
	{
        //item view
        if (m_scrollView == null) {
			m_scrollView = new TortaDorScollView (GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
			m_scrollView.m_hasShowd = false;
		}

		m_scrollView.m_noClickWhileDrag = false;
		List<CScrollGet> csgl = new List<CScrollGet> ();
		csgl.Clear ();
		showItemIndex = 0;
		//add list
		csgl.Add (new CScrollGet (0, m_clothesDic.Count, null));
		
		//add scroll view
        m_scrollView.GetScrollView (csgl, isRefresh);

        TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// The first build of the list waits 0.2 seconds on a timer before creating the scroll view;
    /// after that the list is rebuilt at once.
    /// </summary>
    private void ShowScrollView()
    {
        if (m_scrollView == null)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                InitScrollView();
            }, 0.2f);
        }
        else
        {
            InitScrollView();
        }
    }

    /// <summary>
    /// Draw callback called by the scroll view for each visible row. The resource entry is found
    /// with the index argument, while the row name and the selection check use the running
    /// showItemIndex. Rows drawn after the counter reaches the dictionary count are left as they
    /// are.
    /// </summary>
    public void itemShow (Transform trans, int key_index , int index)
	{
		if (showItemIndex < m_clothesDic.Count) {
            zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_clothesIdList[index]);

            trans.gameObject.name = showItemIndex + "_clothesShowItem";
            setItemInof_new (trans,clothes);

			// Only the row that matches the selected id gets the highlight and becomes
			// m_lastTouchItemTrans; other rows have a leftover highlight turned off.
			if(m_clothesIdList[showItemIndex] == m_curTouchClothesId)
			{
				SetActive(GetTrans(trans,"bg_selected"),true);
				m_lastTouchItemTrans = trans;
			}
			else if(GetTrans(trans,"bg_selected").gameObject.activeSelf)
			{
				SetActive(GetTrans(trans,"bg_selected"),false);
			}
			showItemIndex ++;
		}
	}
	
	/// <summary>
	/// Draws the status of one row. When m_isLock is not 1, the row is grey and shows the VIP level
	/// requirement. When m_isLock is 1 and the item is owned, the row shows worn, or a prompt that
	/// depends on activation, plus a duration. When m_isLock is 1 and the item is not owned, the
	/// row is grey and shows the item price when itemnum &gt; 0, or a text otherwise. Clothes
	/// missing from the dictionary get only the icon frame.
	/// </summary>
	private void  setItemInof_new(Transform trans,zenrelin.ResAvatar clothes)
	{
		//item ico and name	
		SetIcoFrame (trans, clothes);

		if (!m_clothesDic.ContainsKey (clothes.ID)) {
			return;
		}
		//锁定
		if(m_clothesDic[clothes.ID].m_isLock == 1)
		{
			Transform time_transform = GetTrans(trans, "txt_notice");
			//已拥有
			if(m_clothesDic[clothes.ID].m_isOwn == 1)
			{
				SetActive(GetTrans(trans, "txt_present"), false);
				//已装备 
				if(m_clothesDic[clothes.ID].m_isWear == 1)
				{
					SetActive(GetTrans(trans, "txt_present"), false);
					SetActive(GetTrans(trans, "clothes_wear"), true);
					SetLabel(GetTrans(trans, "clothes_wear"), TextData.GetText(107005));
					m_lastEquipItemTrans = trans;
				}
				else
				{
					SetActive(GetTrans(trans, "clothes_wear"), false);
					SetActive(GetTrans(trans, "txt_avaliable"), true);
					//未装备
					if(!m_clothesDic[clothes.ID].m_hasActivated)
					{
						SetLabel(GetTrans(trans, "txt_avaliable"), TextData.GetText(107007));
					}
					else
					{
						SetLabel(GetTrans(trans, "txt_avaliable"), TextData.GetText(107006));
						SetLabel(GetTrans(trans, "txt_present"), "");
					}
				}
                SetItemGray(trans, false);
				SetActive(time_transform, true);
				// A negative m_limitTime means no expiry. One configured avatar id gets its own
				// text and the rest share another. Otherwise the duration shows whole days,
				// m_totalTime / 86400: for example 259200 seconds shows 3 and 172799 shows 1.
				if(m_clothesDic[clothes.ID].m_limitTime < 0)
				{
					if(clothes.ID == CClothesSys.Instance.GetMatchedAvatarID((int)ConstantsData.GetValue(501565))){
						SetLabel(time_transform, TextData.GetText(2000665));
					}else{
						SetLabel(time_transform, TextData.GetText(400783));
					}
				}
				else
				{
                    SetLabel(time_transform,TextData.GetText(2000220, TortaDorString.LinkString(m_clothesDic[clothes.ID].m_totalTime / 86400, TextData.GetText(400189))));
                }
			}
			else{

				SetActive(time_transform, false);
				SetActive(GetTrans(trans, "txt_present"), true);
				SetActive(GetTrans(trans, "clothes_wear"), false);
                SetItemGray(trans, true);
                if (clothes.itemnum > 0)
				{
					//花钻
					zenrelin.ResItem ri = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(clothes.itemid);
					// Price text joins the color tag, the count, the item name and a suffix; for
					// itemnum 5 it reads as 5 followed by the item name.
					SetLabel(GetTrans(trans, "txt_present"), "[f51414]" + clothes.itemnum + ri.name + TextData.GetText(400018));
				}
				else
				{
					//vip
					SetLabel(GetTrans(trans, "txt_present"), "[f51414]" + TextData.GetText(400019));
                    SetItemGray(trans, true);
                }
			}
		}
		else
		{
			SetActive(GetTrans(trans, "clothes_wear"), false);
			SetActive(GetTrans(trans, "txt_present"), true);
			SetLabel(GetTrans(trans, "txt_present"), "[f51414]VIP" + clothes.VIPneed + TextData.GetText(400018));
            SetItemGray(trans, true);
        }
		
		// The badge for timed clothes depends only on m_limitTime being above 0. The countdown
		// label is hidden once that time is not later than now, and SetClothesLimitTime turns it
		// back on while time remains.
		if(m_clothesDic[clothes.ID].m_limitTime <= 0)
		{
			SetActive(GetTrans(trans, "xianshi_clothes"), false);
		}
		else
		{
			SetActive(GetTrans(trans, "xianshi_clothes"), true);
		}
		
		if(m_clothesDic[clothes.ID].m_limitTime <= TimerSys.Instance.GetCurrentDateTimeLong())
		{
			SetActive(GetTrans(trans, "time_countdown"), false);
		}
	}

    /// <summary>
    /// Greys or restores the three parts of a row together: background, icon and name.
    /// </summary>
    private void SetItemGray(Transform itemTrans, bool gray)
    {
        SetGray(GetTrans(itemTrans, "item_bg"), gray, false);
        SetGray(GetTrans(itemTrans, "ico"), gray, false);
        SetGray(GetTrans(itemTrans, "name"), gray, false);
    }

    /// <summary>
    /// Finds the row by its generated name under scroll_view_root, so it does nothing for rows that
    /// were never drawn. The countdown shows only for owned items with m_isLock 1 that are
    /// activated and not yet expired. It shows m_limitTime - now in day, hour and minute form and
    /// is hidden in every other case.
    /// </summary>
    private void SetClothesLimitTime(int index,int id)
	{
		Transform trans = GetTrans (GetTrans("scroll_view_root"), index.ToString() + "_clothesShowItem");
		if(trans == null)
		{
			return;
		}
        zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        if (m_clothesDic[clothes.ID].m_isLock == 1 && m_clothesDic[clothes.ID].m_isOwn == 1)
		{
			long timeNow = TimerSys.Instance.GetCurrentDateTimeLong();
			Transform leftTimeTrans = GetTrans(trans, "time_countdown");
			if(leftTimeTrans == null)
			{
				return;
			}
			if(m_clothesDic[clothes.ID].m_hasActivated && m_clothesDic[clothes.ID].m_limitTime > timeNow)
			{
				if(!leftTimeTrans.gameObject.activeSelf)
				{
					SetActive(leftTimeTrans,true);
				}
				SetLabel(leftTimeTrans,TortaDorString.LinkString(new string[] {"[f6b202]", m_leftTimeHead, "[f82b2b]", TortaDorTools.GetTimeStrDayHourMin(m_clothesDic[clothes.ID].m_limitTime - timeNow)}));	
			}
			else
			{
				SetActive(leftTimeTrans,false);
			}
		}
	}
	
	private void Update()
	{
		base.Update();
    }

    /// <summary>
    /// Every second, the countdown is refreshed for each listed id whose m_limitTime is not -1. The
    /// index passed in is the list position, which matches the number in the row name.
    /// </summary>
    protected override void UpdatePerSecond()
	{
		//show limit time every second
		for( int i=0; i< m_clothesIdList.Count; ++i)
        {
			if(m_clothesDic.ContainsKey(m_clothesIdList[i])  &&  m_clothesDic[ m_clothesIdList[i] ].m_limitTime != -1 ){
				SetClothesLimitTime(i , m_clothesIdList[i]);
			}
		}
	}
	
	/// <summary>
	/// Fills the upgrade tab for the worn clothes. The quality of the current and next upgrade
	/// levels is shown as a percentage, quality / 10 with integer division, so 155 shows 15%. When
	/// there is no next level, the whole cost area is hidden.
	/// </summary>
	private void ShowStrongWindow()
	{
		m_lastTouchItemTrans = null;
		ShowRedPoint ();

        zenrelin.ResAvatar currentCloth = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curWearClothesId);
        zenrelin.ResAvatarUpgradeItem curUpgradeCloth = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoCurLevel();
        zenrelin.ResAvatarUpgradeItem nextUpgradeCloth = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextLevel();
        
        Transform strongWindow = GetTrans("strong_window");
		Transform frame = GetTrans (strongWindow, "frame");
		Transform update_root = GetTrans (strongWindow, "update_root");
		SetLabel (GetTrans (frame, "name"), currentCloth.name);	
		SetSprite (GetTrans (frame, "ico"), currentCloth.icon);	
		SetQulity (GetTrans (frame, "quality"), currentCloth.quality);
        SetLabel(GetTrans(frame, "lv"), "LV." + GameRoot.GetGameSystem<CClothesSys>().GetGemStrongLevel());
        if (nextUpgradeCloth != null)
		{
			SetActive(update_root,true);
			Transform cur_add = GetTrans(update_root, "txt_cur_add");
			Transform next_add = GetTrans(update_root, "txt_next_add");

            SetLabel(cur_add, "[26d4df]" + TextData.GetText(400020));		
			SetLabel(GetTrans(cur_add,"num"), "[f6f5ff]" + (curUpgradeCloth.quality / 10) + "%");	
			SetLabel(next_add, "[26d4df]" + TextData.GetText(400021));		
			SetLabel(GetTrans(next_add, "num"), "[0de244]" + (nextUpgradeCloth.quality / 10) + "%");	

            var nextBuffUnlockCloth = CClothesSys.Instance.GetAvatarUpgradeInfoNextBuffUnlcok();
            var nextBuffUnlockResBuff = (zenrelin.ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(curUpgradeCloth.nextbuff);
            if (nextBuffUnlockResBuff != null && nextBuffUnlockCloth != null)
            {
                TextData.GetText(2318, nextBuffUnlockCloth.ID.ToString(), nextBuffUnlockResBuff.remark);
            }

            SetLabel(GetTrans(update_root, "note"), "");

            // For each cost entry that is not coin, the shortfall times the item value is added.
            // For example, needing 5 of an item worth 10 while holding 2 adds 30. Holding more
            // than needed gives a negative term, and a negative total is raised to 0 below.
            m_useDiamondNeed = 0;
            for (int i=0;i< nextUpgradeCloth.strongcost.Count; ++i){
                zenrelin.ResItem resitem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextUpgradeCloth.strongcost[i].id);
                // The coin cost uses icon1 and shows only the required amount, with a warning
                // color when the pack holds less. Other materials show held/needed with a quality
                // frame and a tooltip item.
                if (nextUpgradeCloth.strongcost[i].id == 100000) //金币
                {
                    SetSprite(GetTrans(update_root, "money" + (i + 1)), resitem.icon1);
                    string color;
                    if (nextUpgradeCloth.strongcost[i].num > PackSys.CreateInstance().GetItemByID(nextUpgradeCloth.strongcost[i].id).num)
                        color = "[f51414]";
                    else
                        color = "";
                    SetLabel(GetTrans(GetTrans(update_root, "money" + (i + 1)), "num"), TortaDorString.LinkString(color, nextUpgradeCloth.strongcost[i].num));

                }
                else
                {
                    SetSprite(GetTrans(update_root, "money" + (i + 1)), resitem.icon);
                    SetQulity(GetTrans(GetTrans(update_root, "money" + (i + 1)), "quality"), resitem.quality);
                    InitToolShowItem(GetTrans(update_root, "money" + (i + 1)), resitem, false);
                    string color;
                    if (nextUpgradeCloth.strongcost[i].num > PackSys.CreateInstance().GetItemByID(nextUpgradeCloth.strongcost[i].id).num)
                        color = "[f51414]";
                    else
                        color = "[0de244]";
                    SetLabel(GetTrans(GetTrans(update_root, "money" + (i + 1)), "name"), "[cedfe7]" + resitem.name);
                    SetLabel(GetTrans(GetTrans(update_root, "money" + (i + 1)), "num"), color + PackSys.CreateInstance().GetItemByID(nextUpgradeCloth.strongcost[i].id).num + "[26d4df]/" + nextUpgradeCloth.strongcost[i].num);

                    int needNum = nextUpgradeCloth.strongcost[i].num - PackSys.CreateInstance().GetItemByID(nextUpgradeCloth.strongcost[i].id).num;
                    m_useDiamondNeed += needNum * resitem.value;
                }
            }
            if (m_useDiamondNeed < 0)
            {
                m_useDiamondNeed = 0;
            }
            RfreshUseDiamondNeed();
            //需要vip等级开启
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80051))
            {
                SetActive(GetTrans("useDiamondLabel"), true);
            }
            else
            {
                SetActive(GetTrans("useDiamondLabel"), false);
            }
		}
		else
		{
			SetActive(update_root,false);
		}
	}

	/// <summary>
	/// The diamond count and icon appear only while the checkbox is on, and they show the value
	/// last worked out in ShowStrongWindow.
	/// </summary>
	private void RfreshUseDiamondNeed()
	{
		Transform useDiamondNumTrans = GetTrans (GetTrans ("useDiamondLabel"), "num");
		Transform useDiamondIcoTrans = GetTrans (GetTrans ("useDiamondLabel"), "ico");
		if (m_useDiamondST) {
			SetActive(useDiamondIcoTrans,true);
			SetActive(useDiamondNumTrans, true);
            SetLabel(useDiamondNumTrans, "[0de244]" + m_useDiamondNeed);

        }
		else{
			SetActive(useDiamondIcoTrans,false);
			SetActive(useDiamondNumTrans, false);
        }
	}
	
	private void ShowBottomFrame()
	{
		SetIcoFrame (GetTrans ("bottom_frame"), GameRoot.GetGameSystem<CClothesSys> ().getCurClothesItem ());
	}
	
	/// <summary>
	/// Passing null hides only the icon; name, quality and level labels keep whatever they showed
	/// before.
	/// </summary>
	private void SetIcoFrame(Transform trans, zenrelin.ResAvatar clothes)
	{
		//ico
		if (clothes != null) {
			SetActive(GetTrans (trans, "ico"), true); 
			SetSprite(GetTrans (trans, "ico"), clothes.icon); 
			SetLabel(GetTrans (trans, "name"), clothes.name);
			
			//quality
			SetQulity(GetTrans(trans, "quality"), clothes.quality); 
			SetLabel(GetTrans (trans, "Label_lv"), "LV." + CClothesSys.Instance.GetGemStrongLevel());
		} else {
			SetActive(GetTrans (trans, "ico"), false);
		}
	}
	
	/// <summary>
	/// Clicks pass CheckBtnCanClick before the base handler runs. After that the object name is
	/// mapped to a case: any list row becomes select_clothes, and any child of bottom_frame becomes
	/// ico_bottom_frame, which overrides the row mapping. Other names are used as they are.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
		base.HandleWidgetClick(gb);

		string gbName = gb.name;
		if (gbName.Contains ("_clothesShowItem")) {
			gbName = "select_clothes";	
		}

		if (gb.transform.parent.name.Equals ("bottom_frame")) {
			gbName = "ico_bottom_frame";
		}

		switch (gbName)
		{
		case "btn_equip":
			HandleBtnEquip();
			break;
		case "btn_strong":
			HandleBtnStrong();
			break;
		case "btn_pic_index":
			HandleBtnGoPicWindow();
			break;
        case "btn_strong_index":
            HandleBtnGoStrongWindow();
            break;
        case "step1":
            SwitchPlayerItemWindow(PlayerWindowSwitchType.Equip);
            break;
        case "step3":
            SwitchPlayerItemWindow(PlayerWindowSwitchType.Wing);
            break;
        case "step4":
            SwitchPlayerItemWindow(PlayerWindowSwitchType.Ornament);
            break;
        case "step5":
            SwitchPlayerItemWindow(PlayerWindowSwitchType.Title);
            break;
        // A click on the frame inside a row opens the tooltip for that row's clothes. The row
        // index is parsed from the parent's name, and a negative index does nothing.
        case "frame":
            {
                string parentTransName = gb.transform.parent.name;
                if (parentTransName.Contains("_clothesShowItem"))
                {
                    int index = GetIndexFromName(parentTransName);
                    if (index >= 0)
                    {
                        HandleShowClothesAttr(m_clothesIdList[index]);
                    }
                }
                break;
            }
            
		case "select_clothes":
			{
				int index = GetIndexFromName(gb.name);
				if(index >= 0){
					HandleItemClick(gb.transform,m_clothesIdList[index]);
				}
			}
			break;
        //属性
		case "ico_bottom_frame":
			{
				HandleShowClothesAttr(CClothesSys.Instance.getCurClothesId());
			}
			break;
        //点击花钻使用
		case "checkbox":{
				m_useDiamondST = !m_useDiamondST;
                Transform useDiamondcheck = GetTrans(GetTrans("useDiamondLabel"), "checkico");
                SetActive(useDiamondcheck, m_useDiamondST);
				RfreshUseDiamondNeed();
			}
			break;
            case "detailBtn":
                ShowAvatarAttr();
                break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Stores the tab and highlights its button: 0 is the clothes list and 1 is the upgrade panel.
	/// Any other value is stored but leaves both highlights unchanged.
	/// </summary>
	private void SetWindowSelfTab(int tabType = 0)
	{
		m_curSelfTap = tabType;
        Transform pic_btn = GetTrans("btn_pic_index");
        Transform strong_btn = GetTrans("btn_strong_index");

        switch (tabType) {
			case 0:
                SetActive(GetTrans(pic_btn, "select"), true);
                SetActive(GetTrans(strong_btn, "select"), false);
                break;
			case 1:
                SetActive(GetTrans(pic_btn, "select"), false);
                SetActive(GetTrans(strong_btn, "select"), true);
                break;
			default:
				break;
		}
    }

    /// <summary>
    /// Returns the number before the first underscore, so "12_clothesShowItem" gives 12. The -1
    /// branch only runs if Split returns an empty array.
    /// </summary>
    private int GetIndexFromName(string name)
	{
		string[] nameSpli = name.Split ('_');
		if (nameSpli.Length > 0) {
			return int.Parse (nameSpli [0]);
		}
		return -1;
	}

	/// <summary>
	/// Builds a bag item of type Avatar and opens the equipment tooltip window with it. Ids with no
	/// resource entry do nothing.
	/// </summary>
	private void HandleShowClothesAttr(int id)
    {
        WeaponBagItem item = new WeaponBagItem();

        item.m_avatar = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        if (item.m_avatar != null)
        {
            item.m_type = (int)EquipType.Avatar;

            EquipTipsUIWindow.SetTipsInfo(item, null, null);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 1);
        }
    }

    /// <summary>
    /// The action depends on the selected clothes. An owned but inactive item sends an activate
    /// request, an owned and active item sends an equip request, and an unowned item with itemnum
    /// &gt; 0 sends a buy request. Everything else, including m_isLock not being 1, sends nothing.
    /// </summary>
    private void HandleBtnEquip()
    {
        if (m_curTouchClothesId == 0)
        {
            return;
        }
        if (m_clothesDic [m_curTouchClothesId].m_isLock == 1) {
			//已拥有
			if(m_clothesDic [m_curTouchClothesId].m_isOwn == 1) {
				if(!m_clothesDic [m_curTouchClothesId].m_hasActivated) {
					SendActivieClothesReq(m_curTouchClothesId);
				} else {
					sendEquipClothesReq (m_curTouchClothesId);
				}
			} else {
                zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curTouchClothesId);
                if (clothes.itemnum > 0){
					//花钻
					sendBuyClothesReq(m_curTouchClothesId);
				}
			}
		} 
	}
	
	/// <summary>
	/// Checks the costs of the next upgrade level before sending. A shortage of coin or of item
	/// 100190 stops at once with its own prompt. Other missing materials add their item value once
	/// per short entry to the diamond total and mark a shortage. With the checkbox on and a
	/// shortage, the VIP limit and the diamond balance are checked. The request is then sent with
	/// use_diamond equal to whether something was short, or a tip is shown when the checkbox is
	/// off.
	/// </summary>
	private void HandleBtnStrong()
	{
        if (m_curWearClothesId != 0)
        {
            var cs = GameRoot.GetGameSystem<CClothesSys>();

            zenrelin.ResAvatarUpgradeItem next = cs.GetAvatarUpgradeInfoNextLevel();

            //需要检查强化材料是否足够
            int notEnoughItemNeedDiamondsValue = 0;
            bool hasNotEnoughItem = false;
            for (int i = 0; i < next.strongcost.Count; ++i)
            {
                if (next.strongcost[i].id == 100000)	//金币不足
                {
                    if (PackSys.CreateInstance().GetItemByID(next.strongcost[i].id).num < next.strongcost[i].num)
                    {
                        //coin not enough
                        WindowRoot.HandleCoinNotEngough();
                        return;
                    }
                }

                else if (next.strongcost[i].id == 100190) //灵石不足
                {
                    if (PackSys.CreateInstance().GetItemByID(next.strongcost[i].id).num < next.strongcost[i].num)
                    {
                        WindowRoot.HandleWeaponCoinNotEngough();
                        return;
                    }
                }
                else //材料不足
                {
                    int needNum = next.strongcost[i].num - PackSys.CreateInstance().GetItemByID(next.strongcost[i].id).num;
                    if (needNum > 0)
                    {
                        zenrelin.ResItem resitem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(next.strongcost[i].id);
                        notEnoughItemNeedDiamondsValue += resitem.value;
                        hasNotEnoughItem = true;
                    }

                }
            }
            // The single & evaluates both flags; the result is the same as && because both
            // operands are plain bools.
            if (m_useDiamondST & hasNotEnoughItem)
            {
                //需要vip等级开启
                if (VipSys.Instance.GetVipLv() < (int)ConstantsData.GetValue(80051))
                {
                    WindowRoot.ShowTips(TextData.GetText(64005));
                    return;
                }

                if (notEnoughItemNeedDiamondsValue > PackSys.CreateInstance().GetDiamond())
                {
                    //diamond not enough
                    WindowRoot.HandleDiamondNotEngough();
                    return;
                }
            }

            if (hasNotEnoughItem && !m_useDiamondST)
            {
                WindowRoot.ShowTips(TextData.GetText(2409));
            }
            else if(hasNotEnoughItem)
            {
                sendStrongReq(true);
            }
            else
            {
                sendStrongReq(false);
            }

        }
	}
	
	/// <summary>
	/// Returns early when the list tab is already open. Otherwise it swaps panels, redraws the list
	/// and selects the worn clothes.
	/// </summary>
	private void HandleBtnGoPicWindow()
	{
        if (m_curSelfTap == 0)
        {
            return;
        }
        Transform pic_window = GetTrans("pic_window");
        SetActive(pic_window, true);
		SetActive(GetTrans ("strong_window"), false);
		SetWindowSelfTab(0);
        ShowScrollView();
		HandleItemClick (null, m_curWearClothesId);
        ShowRedPoint();
    }

    private void ShowRedPoint()
	{
		// The upgrade red point is hidden while the upgrade tab is open, even when an upgrade is
		// possible.
		SetActive (GetTrans ("LvUpRedPoint"),m_curSelfTap != 1 &&  CClothesSys.Instance.CheckClothesCanLevelUp ());
		SetActive (GetTrans ("picRedPoint"), CClothesSys.Instance.CheckHasRedPoint ());
	}
	
	/// <summary>
	/// is_first lets InitWindowDetail fill the upgrade tab even though m_curSelfTap is already 1 at
	/// that point; a click on the already open tab does nothing.
	/// </summary>
	private void HandleBtnGoStrongWindow(bool is_first = false)
	{
		if (m_curSelfTap == 1 && !is_first) {
			return;
		}
		Transform strongWindow = GetTrans ("strong_window");
		SetActive (strongWindow, true);
		SetActive (GetTrans ("pic_window"), false);
		SetWindowSelfTab (1);
		ShowStrongWindow ();

        Transform useDiamondcheck = GetTrans(GetTrans("useDiamondLabel"), "checkico");
        SetActive(useDiamondcheck, m_useDiamondST);
        RfreshUseDiamondNeed();
    }
	
	/// <summary>
	/// Ids that are not in the dictionary or have no resource entry hide btn_equip and show the
	/// default model. Otherwise the model and button are redrawn only when the row differs from the
	/// highlighted one, or no row is highlighted, so clicking the selected row again does nothing.
	/// With a null row, the highlight is left as it is.
	/// </summary>
	private void HandleItemClick(Transform trans,int id)
	{
        zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        var defaultShowClothesName = GameRoot.DefalutClothesName;

        if(!m_clothesDic.ContainsKey(id) || clothes == null)
        {
            SetActive(GetTrans("btn_equip"), false);

            showPeople(defaultShowClothesName);

            return;
        }

		if (id != 0) {
			m_curTouchTrans = trans;
			if(m_lastTouchItemTrans != trans || m_lastTouchItemTrans == null ){
				showPeople(clothes.prefeb);
				m_curTouchClothesId = id;
				if(trans != null){
					if(m_lastTouchItemTrans != null) {
						SetActive(GetTrans(m_lastTouchItemTrans,"bg_selected"),false);
					}
					SetActive(GetTrans(trans,"bg_selected"),true);
					m_lastTouchItemTrans = trans;
				}
				showClothesPara(clothes);
			}

		} else {
			showPeople(defaultShowClothesName);
		}
	}

	
	/// <summary>
	/// btn_equip stays visible only for clothes with m_isLock 1 that are owned and not worn. Its
	/// title reads as activate or equip depending on m_hasActivated.
	/// </summary>
	private void showClothesPara(zenrelin.ResAvatar clothesItem)
	{
		SetActive (GetTrans ("btn_equip"), true);
        if (m_clothesDic[clothesItem.ID].m_isLock == 1)
        {
            SetGray(GetTrans("btn_equip"), false);
			bool isWear = (m_clothesDic[clothesItem.ID].m_isWear == 1) ? true : false;
			
			if(m_clothesDic[clothesItem.ID].m_isOwn == 1)
			{
				//装备
				
				if ( isWear) {
					SetActive (GetTrans ("btn_equip"), false);
	            } else {
					
					//是否已激活
					if(!m_clothesDic[clothesItem.ID].m_hasActivated)
					{
						SetLabel (GetTrans(GetTrans ("btn_equip"), "txt_title"), TextData.GetText(107002));
                    } else {
						SetLabel (GetTrans(GetTrans ("btn_equip"), "txt_title"), TextData.GetText(2303));
					}
	            }
				
			}
			else
			{
				SetActive (GetTrans ("btn_equip"), false);
            }
			
        } else {
			SetActive (GetTrans ("btn_equip"), false);
        }
	}
	
	/// <summary>
	/// Order matters: the model must be built under PlayerControl before it can be found by prefab
	/// name for the pedestal, stand pose and effects. Suit and weapon effects use the lowest star
	/// level across all equipment.
	/// </summary>
	private void showPeople(string prefabName)
    {
        SetNameAndVipInfo();
        ShowPeopleAndWing(prefabName);

        Transform player = GetTrans("PlayerControl");
        Transform make_people = GetTrans(player, prefabName);
        lianHuaTaiGO = ShowLianHuaTai(make_people, lianHuaTaiGO, 1.3f);
        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"), 1.0f);

		TortaDorUITools.ShowUIModelStand (make_people);

        //加特效

        int minLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("PlayerControl").parent, make_people, minLevel, false);

        TortaDorUITools.ShowWeaponEffectActive(GetTrans(make_people, "weaponNodeLeft"), minLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(make_people, "weaponNodeRight"), minLevel);
    }

    private void SetNameAndVipInfo()
    {
        Transform name_root = GetTrans("name_root");
        Transform nameTrans = GetTrans(name_root, "name");
        SetLabel(nameTrans, CAccMgr.Instance.Name + " Lv." + CAccMgr.Instance.Level + GetFormatGuildNameStr());
        Transform vipRootTrans = GetTrans(GetTrans(name_root, "vip"), "VIPRoot");
        SetVipTrans(vipRootTrans, VipSys.Instance.GetVipLv(), true);

        SetSpriteFromSelfAtlas(GetTrans(name_root, "country_ico"), GetCountryIcon(CAccMgr.Instance.CountryType));

        // When the VIP root is hidden, the name label is moved 20 units left once to close the
        // gap.
        if (!m_nameCorrect && null != nameTrans && null != vipRootTrans && null != vipRootTrans.gameObject && !vipRootTrans.gameObject.activeSelf)
        {
            nameTrans.localPosition = new Vector3(nameTrans.localPosition.x - 20, nameTrans.localPosition.y, nameTrans.localPosition.z);
            m_nameCorrect = true;
        }
    }

    private void ShowPower()
	{
		SetLabel (GetTrans (GetTrans ("zdl_root"), "value"), CClothesSys.Instance.getCurClothesModelAddPower());
        SetFireFxOnCombatValue();
    }

    /// <summary>
    /// Scales the fire effect along x to cover the icon and the value label together, using 86 as
    /// the width for scale 1. For example, widths 100 and 72 give 172 / 86 = 2.
    /// </summary>
    private void SetFireFxOnCombatValue()
    {
        Transform fireFx = GetTrans("fx_ui_zhanli");
        int widgetWidth = GetTrans("zdl").GetComponent<UISprite>().width;
        int labelWidth = GetTrans("value").GetComponent<UILabel>().width;
        float xScale = 86f;
        float scale = (widgetWidth + labelWidth) / xScale;
        fireFx.localScale = new Vector3(scale, 0, 0);
    }


	
	protected void OnDestroy()
	{
		base.OnDestroy ();
	}

	/// <summary>
	/// On success, CClothesSys marks the clothes as worn, the previously worn row goes back to the
	/// not-worn label, and the worn id, bottom frame and power are updated. The clothes-change,
	/// combat-value and red-point events are raised, then the clicked row is redrawn and btn_equip
	/// hidden.
	/// </summary>
	private void sendEquipClothesReq(int clothesId) {
		CSPackageBody body = new CSPackageBody ();
		//avatarSetReq
		CSAvatarSetReq clothesReq = new CSAvatarSetReq ();

		clothesReq.avatar = clothesId;
		body.avatarSetReq = clothesReq;
		
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_AVATAR_SET, body, (SCPackage msg) => {

			GameRoot.GetGameSystem<CClothesSys> ().updateClothesStatus(clothesId, -1, 1, 1);
			
			if(m_lastEquipItemTrans != null) {
				SetActive(GetTrans(m_lastEquipItemTrans, "txt_present"), false);
				SetActive(GetTrans(m_lastEquipItemTrans, "clothes_wear"), false);
				SetActive(GetTrans(m_lastEquipItemTrans, "txt_avaliable"), true);
				SetLabel(GetTrans(m_lastEquipItemTrans,"txt_avaliable"),TextData.GetText(107006));
			}
			WindowRoot.ShowTips(TextData.GetText(400023));	

			m_curWearClothesId = clothesId;
			ShowBottomFrame();
			ShowPower ();

			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh,0);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ClothesSys);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);

            zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            setItemInof_new(m_curTouchTrans, clothes);

            SetActive(GetTrans("btn_equip"), false);
		}, null);
	}
	/// <summary>
	/// On success, the item is marked owned and activated in CClothesSys, then the power, row,
	/// button and red points are redrawn. The effect is turned off before being turned on so it
	/// plays again even if it was still active.
	/// </summary>
	private void SendActivieClothesReq(int clothesId)
	{
		CSPackageBody body = new CSPackageBody ();
		body.avatarActiveReq = new CSAvatarActiveReq ();		
		body.avatarActiveReq.id = clothesId;
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_AVATAR_ACTIVE,body,(SCPackage msg)=>{

            GameRoot.GetGameSystem<CClothesSys> ().updateClothesStatus(clothesId, -1, 1, 0);

			ShowPower ();
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ClothesSys);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);

            zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            setItemInof_new(m_curTouchTrans, clothes);
			showClothesPara(clothes);
            SetActive(GetTrans("fx_ui_shizhuangjihuo"), false);
            SetActive(GetTrans("fx_ui_shizhuangjihuo"), true);
            ShowRedPoint();
            SetPlayerWindowTabRedPoint();

            if (null != SoundManager.instance)
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Unlock_Avatar);
            }
        },null);
	}
	
	/// <summary>
	/// Uses the expiry time from the buy response when present and -1 otherwise. The row, button
	/// and red points are then redrawn for the bought clothes.
	/// </summary>
	private void sendBuyClothesReq(int clothesId)
	{
		CSPackageBody body = new CSPackageBody ();
		//avatarBuyReq
		CSAvatarBuyReq buyReq = new CSAvatarBuyReq ();
		buyReq.avatar = clothesId;
		body.avatarBuyReq = buyReq;
		
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_AVATAR_BUY, body, (SCPackage msg) => {
			if(msg != null && msg.body != null && msg.body.avatarBuyRsp != null){
                GameRoot.GetGameSystem<CClothesSys> ().updateClothesStatus(clothesId, msg.body.avatarBuyRsp.time, 1, 0);
			}else {
                GameRoot.GetGameSystem<CClothesSys> ().updateClothesStatus(clothesId, -1, 1, 0);
			}

            zenrelin.ResAvatar clothes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            showClothesPara(clothes);
			
			WindowRoot.ShowTips(TextData.GetText(400024));
			PlayUISound(EnumUISounds.UI_Fashion_Buy_1);
			
			EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);

            setItemInof_new(m_curTouchTrans, clothes);
            ShowRedPoint();
            SetPlayerWindowTabRedPoint();
        },null);
	}
	
	/// <summary>
	/// Sends an upgrade request for avatar type 1 and acts only on a response of the same type. The
	/// success animation has to run before m_clothesGemLevel is overwritten, because it compares
	/// the old level with the new one; the panel, power, level label and model effects are
	/// refreshed after that.
	/// </summary>
	private void sendStrongReq(bool useDiamond)
	{
        CSPackageBody body = new CSPackageBody();

        CSAvatarStrengthReq strongReq = new CSAvatarStrengthReq();
		strongReq.avatar_type = 1;
		strongReq.use_diamond = useDiamond;
		
		body.avatarStrengthReq = strongReq;
		
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_AVATAR_STRENGTH, body, (SCPackage msg) => {
			SCAvatarStrengthRsp scAvatarStrengthRsp = msg.body.avatarStrengthRsp;
			if(scAvatarStrengthRsp.avatar_type == strongReq.avatar_type){
				PlayUISound(EnumUISounds.UI_zhenfa_qianghua);
                PlayQHSucAnim(GameRoot.GetGameSystem<CClothesSys>().m_clothesGemLevel, scAvatarStrengthRsp.avatar_pos_lev);
				GameRoot.GetGameSystem<CClothesSys>().m_clothesGemLevel = scAvatarStrengthRsp.avatar_pos_lev;
				ShowStrongWindow();
				ShowPower ();

				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ClothesSys);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh,0);
                ShowFxEffect();
                SetLabel(GetTrans(GetTrans("bottom_frame"), "Label_lv"), "LV." + CClothesSys.Instance.GetGemStrongLevel());
                ShowRedPoint();
                SetPlayerWindowTabRedPoint();
                ShowClothesFX(GetTrans("PlayerControl"), CClothesSys.Instance.m_clothesGemLevel, 1f);

            }

        },null);
		
	}

    /// <summary>
    /// Turning the effect off and then on restarts it on each successful upgrade.
    /// </summary>
    private void ShowFxEffect()
    {
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);
    }

    /// <summary>
    /// Builds one gain line each for hp, attack, defense, magic defense, crit, hit and dodge. Stats
    /// with no gain add an empty string, so the list always has seven entries. The flag stays set
    /// until the fly-up callback runs.
    /// </summary>
    private void PlayQHSucAnim(int beforeLv, int afterLv)
    {
        zenrelin.ResAvatar clothes = CClothesSys.Instance.GetCurAttrClothoesItem();

        List<string> textList = new List<string>();

        string attrText = "";
        GetAvatarAttrAddText(ref attrText, 1014, clothes.hp, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1016, clothes.attack, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1018, clothes.defense, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1019, clothes.magicDefense, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1021, clothes.crit, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1020, clothes.hit, beforeLv, afterLv);
        textList.Add(attrText);
        attrText = "";
        GetAvatarAttrAddText(ref attrText, 1015, clothes.dodge, beforeLv, afterLv);
        textList.Add(attrText);

        m_isPlaySJSucAnim = true;
        ShowAttLabelFly(GetTrans("AnimRoot"), textList, () =>
        {
            m_isPlaySJSucAnim = false;
        });
    }

    private void PlaySingelEquipAnim(string str, bool isDoubleSpeed = false)
    {
        Transform animRootTrans = GetTrans("AnimRoot");
        for (int i = 0; i < animRootTrans.childCount; ++i)
        {
            Transform tiquan = animRootTrans.GetChild(i);
            SetActive(tiquan, true);
            SetLabel(tiquan, str);

            UITweener[] tweener = tiquan.GetComponents<UITweener>();
            for (int j = 0; j < tweener.Length; ++j)
            {
                tweener[j].duration = 0.5f;

                if (isDoubleSpeed)
                {
                    tweener[j].duration = 0.35f;
                }

                tweener[j].ResetToBeginning();
                tweener[j].Play();
            }
            break;
        }
    }


    /// <summary>
    /// Gain is the stat total times the change in per-mille quality between the two levels. For
    /// example, total 500 going from quality 100 to 150 gives 500 * 50 / 1000 = 25. Nothing is
    /// appended when the total is not positive, either level entry is missing, or the truncated
    /// gain is 0.
    /// </summary>
    private void GetAvatarAttrAddText(ref string text, int textId, int totalNum, int beforeLv, int afterLv)
    {
        var beforeLvItem = (zenrelin.ResAvatarUpgradeItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(beforeLv);
        var afterLvItem = (zenrelin.ResAvatarUpgradeItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(afterLv);

        if (totalNum <= 0 || afterLvItem == null || beforeLvItem == null)
        {
            return;
        }

        int strongLevel = CClothesSys.Instance.GetGemStrongLevel();
        int upNum = (int)(totalNum * ((afterLvItem.quality - beforeLvItem.quality) / 1000f));

        if (upNum > 0)
        {
            text += TextData.GetText(textId, "+", upNum.ToString());
        }
    }

    /// <summary>
    /// The shared attribute set is created on first use, refreshed for the player's own attributes,
    /// cleared and refilled with avatar values. The title and jump type are set before the tooltip
    /// window opens, which reads these static fields.
    /// </summary>
    private void ShowAvatarAttr()
    {
        if (HandleAttributeWindow.m_attr == null)
        {
            HandleAttributeWindow.m_attr = new AttributeSet();
        }
        CAttributeDataMgr.AddSelfAttribute(true, false, false);
        HandleAttributeWindow.m_attr.Clear();
        HandleAttributeWindow.GetAttributeData(HandleAttributeWindow.m_attr, CPlayer.GetSelf(), CreatureAttributeValueType.Avatar);
        HandleAttributeWindow.m_title = TextData.GetText(400025);
        HandleAttributeWindow.type = HandleAttributeWindow.JumpType.TYPE_WEAPON_MAIN;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true, 0);
    }
    #region 滚动列表设置
    /// <summary>
    /// Passes the drag setting on to the list too, but only once the list has been built.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView != null)
        {
            m_scrollView.SetCanDrag(canDrag);
        }
    }
    #endregion
}
