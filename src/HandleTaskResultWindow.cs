/*
 * Shows the reward popup that appears after a task, dungeon, expedition or similar payout, and
 * lays out the rewards in one of three fixed slot groups or in a horizontal scroll view, depending
 * on how many there are. InitWindow reads the state code and calls InitWindowDetail, which pulls
 * RewardData from UITempDataPool. The rewards are split into currencies and items, and each slot
 * is filled with an icon, quality frame, label and a chat-channel notice. The PlayAnimal coroutine
 * then opens the card-get window once for each card reward, in sequence, and runs the optional VIP
 * bonus roll-up that Update animates. Clicks close the window only after the animation flag
 * clears, firing the static callbacks first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleTaskResultWindow : WindowRoot
{
	//任务预制体名称
	string m_taskPrefabName = "reward_item";
	//尺寸
	Vector2 m_scale = new Vector2(0, 135);
	//所有显示控件的位置队列
	List<Transform> m_transList = new List<Transform>();
	/// <summary>
	/// Multiplier shown on each slot's "seal" label. It is read from Lua only for expedition awards
	/// and is reset to 1 otherwise.
	/// </summary>
	int ExpeditionMultTime = 1;

	/// <summary>
	/// Country salary multiplier. For example, a salary addition of 150 gives 1 + 150 * 0.001 =
	/// 1.15.
	/// </summary>
	float m_rewardAddition = 1;
	/// <summary>
	/// MaxValue works as a "not started" marker. While it is set, GameRoot.m_gameTime - m_beginTime
	/// is negative, so Update returns before touching any label.
	/// </summary>
	float m_beginTime = float.MaxValue;
	/// <summary>
	/// Length in seconds of the bonus roll-up. PlayAnimal waits this long, and Update counts up to
	/// it.
	/// </summary>
	float m_duration = 0.5f;
	public delegate void CallBack(object p1 = null, object p2 = null);
	public delegate void OkCallBack(int id);
	//展示任务弹出窗口的回调
	static Queue m_okCallBackQueue = new Queue(5);
	/// <summary>
	/// Assigning null to this property removes the current head callback instead of clearing the
	/// whole queue. Clearing every entry therefore takes one null assignment per queued delegate.
	/// </summary>
	public static HandleTaskResultWindow.CallBack m_okCallBack
	{
		get
		{
			if (m_okCallBackQueue.Count > 0)
			{
				return m_okCallBackQueue.Peek() as HandleTaskResultWindow.CallBack;
			}
			return null;
		}
		set
		{
			if (value == null)
			{
				if(m_okCallBackQueue.Count > 0)
				{
					m_okCallBackQueue.Dequeue();
				}
			}
			else
			{
				m_okCallBackQueue.Enqueue(value);
			}
		}
	}

	static Queue m_noCallBackQueue = new Queue(5);
	/// <summary>
	/// Same queue semantics as m_okCallBack, backed by m_noCallBackQueue. Within this class it is
	/// only declared and never invoked.
	/// </summary>
	public static HandleTaskResultWindow.CallBack m_noCallBack
	{
		get
		{
			if (m_noCallBackQueue.Count > 0)
			{
				return m_noCallBackQueue.Peek() as HandleTaskResultWindow.CallBack;
			}
			return null;
		}
		set
		{
			if (value == null)
			{
				if(m_noCallBackQueue.Count > 0)
				{
					m_noCallBackQueue.Dequeue();
				}
			}
			else
			{
				m_noCallBackQueue.Enqueue(value);
			}
		}
	}

	/// <summary>
	/// One-shot callback fired on close with m_id, then cleared so it runs only for the current
	/// popup.
	/// </summary>
	public static HandleTaskResultWindow.OkCallBack m_cbk = null;
	public static bool m_canClickCollider = false;
	/// <summary>
	/// Static flag read once by ShowTitleFX to choose the title variant. ShowTitleFX resets it to
	/// false, so a caller must set it again before each popup that needs the second title.
	/// </summary>
	public static bool m_isTaskOpen = false;
	//任务弹出窗口技术动画
	private GameObject m_taskGB;
	Transform m_criLabel;
	private RewardData m_reward_data;
	//宝击相机
	Camera m_baojiCam;

	/// <summary>
	/// Cursor into m_reward_data.m_itemList that advances on each SetRewardDataScr call. It is not
	/// reset in this class.
	/// </summary>
	int m_showItemIndex = 0;
	UIDraggableCamera m_draggableCamera;

	/// <summary>
	/// True while PlayAnimal is running. HandleWidgetClick ignores close clicks until it is false.
	/// </summary>
	bool m_isPlayAnimal = false;
	//最后的翻牌
	bool m_isExpeditionAward = false;

	//国家俸禄
	bool m_isCountrySalary = false;

	/// <summary>
	/// Holds the state code given to InitWindow, which InitWindowDetail receives as id. It is
	/// passed to m_cbk on close.
	/// </summary>
	int m_id = 0;
    public enum ResultType
    {
        Task = 0,
        Fuben,
        Expedition,
        Hongbao,
        Email,
        Mine,

    };
	/// <summary>
	/// Besides serving as an ID constant, it is the quantity threshold above which currency amounts
	/// are shown in compact form.
	/// </summary>
	public const int GoldID				= 100000;
	public const int GeneralID			= 100070;//通用卡牌ID
	public const int ExpID				= 100040;
    List<CScrollConstruct> m_itemScrollViewCS = new List<CScrollConstruct>();//物品滚动视图中的条目布局数据
    Vector2 m_rewardItemScale = new Vector2(134.0f, 196.0f);//物品滚动视图条目尺寸
    List<Transform> m_itemTransList = new List<Transform>();//物品滚动视图条目位置列表
    CombinedItemList combinedItemList = new CombinedItemList();

    // new things
    private const string taskCompleteParentNewStr = "task_complete_parent_new";
	/// <summary>
	/// NGUI colour prefix put in front of every quantity label in the new layout.
	/// </summary>
	private const string numbersColor = "[ffffff]";
	private const string oneItemStr = "oneItem";
	private const string twoItemsStr = "twoItems";
	private const string threeItemsStr = "threeItems";
    /// <summary>
    /// Number of currency rewards from the last SetupRewardSection call. Together with newItemCount
    /// it bounds the slot index used in the fill lambdas.
    /// </summary>
    int newCurrencyCount = 0;
    int newItemCount = 0;
	Transform taskCompleteParentNewTrans;
	Transform rewardScrollViewTrans;
	Transform oneItemTrans;
	Transform twoItemsTrans;
	Transform threeItemsTrans;
	Transform canjinggeTrans;

	const string m_rewardScrollViewName = "rewardScrollView";
	TortaDorScollView m_rewardScrollView;
	GameObject m_rewardItemPrefab;
	const string m_rewardItemPrefabName = "taskRewardItem";
	GameObject m_rewardItem;
   	/// <summary>
   	/// Layer of the scroll view root, captured before scroll items are created so it can be applied
   	/// again one frame later.
   	/// </summary>
   	int correctLayer;

	//END
    public override void InitWindow(bool open = true, int state=0)
	{
        // The camera is set up before base.InitWindow so the window's camera data exists when
        // SetBaojiLayer or the scroll view read it.
        InitCamera(open, false);
		base.InitWindow(open, state);
		if (open)
		{
            m_isExpeditionAward = false;
			// State -2 marks an expedition award, which enables the multiplier seal, the VIP bonus
			// and the animated count in Update. State 1 marks a country salary payout. Any other
			// value is just an id that ends up in m_id.
			if(state ==-2){
				m_isExpeditionAward=true;
			}
			m_isCountrySalary = false;
			if (1 == state)
			{
				m_isCountrySalary = true;
			}
            // Stops a PlayAnimal or layer-reset coroutine still running from a previous popup
            // before a new one starts. Otherwise the old coroutine could keep waiting on card
            // callbacks for stale data.
            StopAllCoroutines();

            // Puts the drag camera back at the origin and stops any running tween, so a new reward
            // list is not shown scrolled from the last one.
            if (null != m_draggableCamera)
            {
                m_draggableCamera.transform.localPosition = Vector3.zero;
                TweenPosition tp = m_draggableCamera.GetComponent<TweenPosition>();
                if (null != tp)
                {
                    tp.enabled = false;
                }
            }
            InitWindowDetail(state);
		}
		else
		{
			// When both realtime memory-clearing flags are set, closing returns here without
			// stopping coroutines or resetting the drag camera.
			if (GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)
			{
				return;
			}

            StopAllCoroutines();

             if (null != m_draggableCamera)
             {
                 m_draggableCamera.transform.localPosition = Vector3.zero;
                 TweenPosition tp = m_draggableCamera.GetComponent<TweenPosition>();
                 if (null != tp)
                 {
                     tp.enabled = false;
                 }
             }
		}
	}

    protected override void ClearMemory()
    {
        base.ClearMemory();

		if(m_rewardScrollView != null)
		{
			// Removes the pooled scroll items. The TortaDorScollView reference is kept, so the
			// next InitRewardScrollView reuses that object instead of building a new one.
			m_rewardScrollView.ClearAndDestoryFromMemory();
		}

        m_taskGB = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_taskPrefabName);
    }
    protected override void CreateWindow()
    {
		base.CreateWindow();

        
        // Loaded with the never-release storage type, and released explicitly in ClearMemory
        // through RemoveObjectInstance.
        m_taskGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_taskPrefabName, RessStorgeType.RST_Never) as GameObject;
		SetActive(GetTrans("baojiCam"), false);

        // All four layout containers and the salary badge are looked up under the new parent, so
        // later SetActive calls can switch between them without searching again.
        taskCompleteParentNewTrans = GetTrans(taskCompleteParentNewStr);
        rewardScrollViewTrans = GetTrans(taskCompleteParentNewTrans, m_rewardScrollViewName);
        oneItemTrans = GetTrans(taskCompleteParentNewTrans, oneItemStr);
        twoItemsTrans = GetTrans(taskCompleteParentNewTrans, twoItemsStr);
        threeItemsTrans = GetTrans(taskCompleteParentNewTrans, threeItemsStr);
        canjinggeTrans = GetTrans(taskCompleteParentNewTrans, "cangjingge");
    }

    void SetBaojiLayer()
    {
        m_criLabel = GetTrans ("label_BaoJi");
		// Asks the window manager for a free layer, then puts the crit label alone on it. The
		// camera mask 1 << layer makes the crit camera draw only that label. For example, layer 20
		// gives mask 0x100000.
		int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        WindowRoot.SetLayer(m_criLabel.gameObject, layer);

        Transform tr = GetTrans ("baojiCam");
		m_baojiCam = tr.GetComponent<Camera> ();
        m_baojiCam.cullingMask = 1 << layer;
		int depth = m_cameraStruct.m_depth;
        // One depth above the window camera, so the crit label is drawn over the rest of the
        // window.
        TortaDorTools.SetCameraDepth(m_baojiCam, depth + 1);
    }



	//点击处理
	protected override void HandleWidgetClick (GameObject gb)
	{
		// Checked before the base handler, so rejected clicks reach neither the base class nor the
		// close logic.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (null == gb)
		{
			return;
		}
		string strName = gb.name;
		// Both the content area and the background close the popup, but only after PlayAnimal has
		// cleared m_isPlayAnimal.
		if (strName == "contents" || strName == "bgBtn")
		{
			if (!m_isPlayAnimal)
			{
				// Moves the spring target back to the origin so the scroll camera settles at the
				// start before the window hides.
				if (null != m_draggableCamera && null != m_draggableCamera.GetComponent<SpringPosition>())
				{
					m_draggableCamera.GetComponent<SpringPosition>().target = Vector3.zero;
				}
				if (null != m_cbk)
				{
					m_cbk(m_id);
					m_cbk = null;
					m_id = 0;
				}
				
				// Assigning null dequeues the head, so this loop calls every queued OK callback in
				// FIFO order until the shared queue is empty. A callback that enqueues another one
				// will also be run by this loop.
				while (null != m_okCallBack)
				{
					m_okCallBack(this, m_id);
					m_okCallBack = null;
				}
				// Closing comes last, after all callbacks have run.
				InitWindow(false);
			}
		}
	}

	void SetRewardData(Transform parent, RateDropItem data)
	{
		SetRewardData(parent, data.id, data.num);
	}
	void SetRewardData(Transform parent, CSItem data)
	{
		SetRewardData(parent, data.id, data.num);
	}
	/// <summary>
	/// Fills one slot by trying the item table first, then cards, then equipment, then avatars,
	/// then mounts. The first table that has an entry is used. If none match, the slot keeps its
	/// previous contents apart from the hidden VIP root. Every branch that matches posts text
	/// 1100074 with the reward name to the chat system channel.
	/// </summary>
	void SetRewardData(Transform parent, int itemID, int itemNum)
	{
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		ResItem data = resSys.GetEntry<ResItemsList>(itemID) as ResItem;
		//隐藏VIP加成
		Transform vipTrans3 = GetTrans(parent, "vip_root");
		// The VIP bonus marker is hidden here for every slot, and PlayAnimal turns it on again
		// only for items with a positive m_addNum.
		SetActive(vipTrans3, false);
		if (null != data)
		{
			SetActive(GetTrans(parent, "frame"), true);
			SetItemQulity(GetTrans(parent, "frame_quality"), data);
			SetSprite(GetTrans(parent, "icon"), data.icon);
            // Labels use NGUI colour tags: the name in one colour and the "xN" quantity in green.
            // For example, 5 of an item shows "name x5".
            SetLabel(GetTrans(parent, "label_content"), "[d1ddec]" + data.name + " [19d42b]x" + itemNum);
            CheckGemIsCanShow (GetTrans (parent, "icon"), data, true, GetTrans (parent, "icon"));



			Transform trans = GetTrans(parent, "vipBonus");
			SetActive(trans,false);

			CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074,new string[]{data.name+ " x"+itemNum}));
		}
		else
		{
			ResItem equipData;
			CardState csData = resSys.GetEntry<ResCardStateList>(itemID) as CardState;
            // Cards show only the name. The quantity node is hidden and the frame uses quality 0.
            if (null != csData)//侠客
			{
				CheckGemIsCanShow (GetTrans (parent, "icon"), data, true, GetTrans (parent, "icon"));
				if (null != csData)
				{
                    LoadIcon(GetTrans(parent, "icon"), csData.icon);
					SetLabel(GetTrans(parent, "label_content"), "[d1ddec]" + csData.name);
					SetActive(GetTrans(parent, "num"), false);
					SetQulity(GetTrans(parent, "frame_quality"), 0);
					CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074,new string[]{csData.name}));
				}
				else
				{
					SetActive(parent, false);
				}
			}else if((equipData = EquipSys.GetEquipConfig(itemID))!=null){
				CheckGemIsCanShow (GetTrans (parent, "icon"), data, true, GetTrans (parent, "icon"));
				SetSprite(GetTrans(parent, "icon"), equipData.icon);
				SetQulity(GetTrans(parent, "frame_quality"), equipData.quality);
				SetLabel(GetTrans(parent, "label_content"), "[d1ddec]" + equipData.name + " [19d42b]x" + itemNum);
				CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074,new string[]{equipData.name+ " x"+itemNum}));
			}else
            {
                // Female characters use the outfit row offset by 1000, e.g. id 5001 reads row
                // 6001; professions 3 and 4 add one more.
                int avatarCsvId = itemID;
                if(CAccMgr.Instance.Sex == 2 /*女*/)
                {
                    avatarCsvId = itemID + 1000;
                }

                if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                {
                    avatarCsvId += 1;
                }

                // The adjusted ID is used only for the avatar table. The mount lookup below uses
                // the raw itemID.
                ResAvatar avatarData = resSys.GetEntry<ResAvatarList>(avatarCsvId) as ResAvatar;
                if (null != avatarData)
                {
                    SetSprite(GetTrans(parent, "icon"), avatarData.icon);
                    SetQulity(GetTrans(parent, "frame_quality"), avatarData.quality);
                    SetLabel(GetTrans(parent, "label_content"), "[d1ddec]" + avatarData.name);
					CheckGemIsCanShow (GetTrans (parent, "icon"), data, true, GetTrans (parent, "icon"));
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { avatarData.name }));
                }
                else
                {
                    //坐骑
                    ResMount mountState = m_resourceSys.GetEntry<ResMountList>(itemID) as ResMount;
                    if (null != mountState)
                    {

                        SetSprite(GetTrans(parent, "icon"), mountState.icon);
                        SetQulity(GetTrans(parent, "frame_quality"), mountState.quality);
                        SetLabel(GetTrans(parent, "label_content"), "[d1ddec]" + mountState.name);
						CheckGemIsCanShow (GetTrans (parent, "icon"), data, true, GetTrans (parent, "icon"));
                        CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { mountState.name }));
                    }
                }
            }
		}
	}

    /// <summary>
    /// 滚动视图 设置滚动视图的数据
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="keyIndex"></param>
    /// <param name="index"></param>
    void SetRewardDataScr(Transform trans, int keyIndex = 0, int index = 0)
    {
        // Each call fills the next unread reward and advances the cursor. After the cursor reaches
        // the item count, later calls leave the slot as it is, including its active state.
        if (m_showItemIndex < m_reward_data.m_itemList.Count)
        {
            SetActive(trans, true);
            SetRewardData(trans, m_reward_data.m_itemList[m_showItemIndex].m_id, m_reward_data.m_itemList[m_showItemIndex].m_num);
            m_showItemIndex++;
        }
    }

    void itemClick(Transform trans, int keyIndex = 0, int index = 0)
    {
        
    }
	
	void InitWindowDetail(int id)
	{
        // Shows the title and starts the reward sound before the data is read, so they run even
        // when the reward list is empty.
        ShowTitleFX ();
		PlayerDelayUISound (EnumUISounds.UI_Receive_Reward_1);
		m_id = id;
		m_isPlayAnimal = false;
		
		m_beginTime = float.MaxValue;
		SetActive(GetTrans("txt_tips"), false);
		// The reward list comes from the temp data pool, so a caller must store ETD_RewardData
		// before opening the window.
		m_reward_data = (RewardData)UITempDataPool.GetData(EnumUITempData.ETD_RewardData);
        
		
#region 国家俸禄
		if (m_isCountrySalary)
		{
			SetActive(canjinggeTrans, true);
			// The salary addition is treated as thousandths. For 150 the multiplier is 1.15 and
			// the badge reads (int)(150 * 0.1) = "15%". A value of 0 or less hides the badge.
			int countrySalary = CCountrySys.Instance.GetCountrySalaryAddition (CCountrySys.Instance.m_countryInfo.m_country);
			if (countrySalary > 0) {
				m_rewardAddition = 1 + countrySalary * 0.001f;
				SetLabel (GetTrans (canjinggeTrans, "val"), ((int)(countrySalary * 0.1f)) +"%");
			} else {
				m_rewardAddition = 1;
				SetActive (canjinggeTrans, false);
			}
		}
		else
		{
			m_rewardAddition = 1;
			SetActive(canjinggeTrans, false);
		}
#endregion
        // Must run before the loop below, because it rebuilds m_transList for the chosen layout.
        ShowRewardNewWindow(m_reward_data);
		// 如果是远征界面，则把加倍显示出来
		if (m_isExpeditionAward) {
            // Asks the Lua ActivityData module for the expedition multiplier. The double result is
            // truncated to an int, so 2.9 becomes 2.
            double LuaReturn = GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", new object[]{5});
			ExpeditionMultTime = (int)LuaReturn; // 取出翻牌加倍
		}else{
			ExpeditionMultTime=1;
		}
        // Slots are refilled only when the slot count equals the raw item count. For example, 3
        // slots and 3 items fills all three, but 4 slots and 3 items skips this block and keeps
        // the layout from ShowRewardNewWindow.
        if(null != m_transList && m_transList.Count > 0 && m_transList.Count == m_reward_data.m_itemList.Count)
        {
            for (int i = 0; i < m_transList.Count; i++)
            {
                if (null == GetTrans(m_transList[i], "contents"))
                {
                    break;
                }
                // Each slot's "contents" is made fully transparent here. The loop stops at the
                // first slot that lacks a "contents" child.
                GetTrans(m_transList[i], "contents").GetComponent<UIWidget>().alpha = 0f;
                SetRewardData(m_transList[i], m_reward_data.m_itemList[i].m_id, m_reward_data.m_itemList[i].m_num);

				// The seal shows only for an expedition award with a multiplier above 1. For
				// example, a multiplier of 3 shows "x3".
				if(m_isExpeditionAward && ExpeditionMultTime>1){
					SetActive(GetTrans(m_transList[i],"seal"),true);
					SetLabel(GetTrans(GetTrans(m_transList[i],"seal"),"label"),"x"+ExpeditionMultTime);
				}else{
					SetActive(GetTrans(m_transList[i],"seal"),false);
				}
            }
        }
		StartCoroutine("PlayAnimal");

    }

    void ShowTitleFX()
    {
        SetActive(GetTrans(GetTrans("task_complete"), "title"), false);
        SetActive(GetTrans("task_complete2"), false);
        // The two title variants are mutually exclusive. The static flag is consumed here, so it
        // affects only this one popup.
        SetActive(GetTrans(GetTrans("task_complete"), "title"), !m_isTaskOpen);
        SetActive(GetTrans("task_complete2"), m_isTaskOpen);
        m_isTaskOpen = false;
    }

	IEnumerator PlayAnimal()
	{
		m_isPlayAnimal = true;
        Camera camera = new Camera();

		// Drag input is turned off while the card windows open one by one, and turned back on
		// after the loop.
		if(m_reward_data.m_itemList.Count > 2 && m_draggableCamera != null)
		{
			(m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = false;
		}

        // 首先获得资源系统
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        // destIndex is the index of the last reward handled. Non-card rewards advance it at once.
        // A card advances it only when the card-get window calls back. For example, with [item,
        // card, item], i=0 sets it to 0, i=1 waits until the callback makes it 1, and i=2 sets it
        // to 2.
        int destIndex = -1;
		yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < m_transList.Count; i++)
        {
            if (i >= m_reward_data.m_itemList.Count)
            {
                // Slots beyond the item count still advance destIndex, so it stays equal to the
                // loop index.
                destIndex++;
                continue;
            }

            CardState cardState = sys.GetEntry<ResCardStateList>(m_reward_data.m_itemList[i].m_id) as CardState;
            if (null != cardState)
            {
                // The card ID is passed through the temp pool for the card-get window to read when
                // it opens.
                UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, m_reward_data.m_itemList[i].m_id);

                // The callback reads the captured loop variable i. This gives the current card
                // only because the loop below waits for the callback before i can advance.
                HandleCardGetWindow.m_callBack = delegate
                {
                    ++destIndex;
                    CCardSys.Instance.AddCard(m_reward_data.m_itemList[i].m_id);
                    fty.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardGet_ui_window, true, 2);

                // Waits one frame at a time until the card window's callback has advanced
                // destIndex to this index. The result is that only one card window is open at a
                // time.
                while (destIndex != i)
                {
                    yield return null;
                }
            }
            else
            {
                destIndex++;
            }
        }

		if(m_reward_data.m_itemList.Count > 3 && m_draggableCamera != null)
		{
			(m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = true;
		}

		int vipVal = VipSys.Instance.GetVipLv();

		BonusItem tBonus = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum( (int) EActivityType.Mul_Expedition);
		// The bonus roll-up runs only for expedition awards when the player's VIP level meets the
		// activity's requirement. Otherwise the tips show at once.
		if(m_isExpeditionAward && tBonus.vip <= vipVal) {
			yield return new WaitForSeconds(0.3f);
	        for (int i = 0; i < m_transList.Count; i++)
			{
				// Only items with a positive bonus amount get the VIP marker, showing the required
				// level and "+N%".
				if( i >= m_reward_data.m_itemList.Count || m_reward_data.m_itemList[i].m_addNum <= 0)
					continue; 
				Transform vipTrans2 = GetTrans(m_transList[i], "vip_root");
				SetActive(vipTrans2, true);
				SetActive(GetTrans(vipTrans2, "vip"), true);
				SetActive(GetTrans(vipTrans2, "num"), true);
				SetLabel(GetTrans(vipTrans2, "vip"), tBonus.vip.ToString());
				SetLabel(GetTrans(vipTrans2, "num"), ("+" + tBonus.bonusValue + "%"));
			}
			yield return new WaitForSeconds(0.1f);
			// Setting m_beginTime starts the count-up in Update. The wait of m_duration below
			// covers the whole roll so clicks stay blocked until it finishes.
			m_beginTime = GameRoot.m_gameTime;
			PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
			yield return new WaitForSeconds(m_duration);
			m_isPlayAnimal = false;
			SetActive(GetTrans("txt_tips"), true);
		}
		else
		{
			m_isPlayAnimal = false;
			SetActive(GetTrans("txt_tips"), true);
		}
               
	}

	void Update()
	{

		// Negative until PlayAnimal sets m_beginTime, so nothing updates before the roll-up
		// starts.
		float curTime = GameRoot.m_gameTime - m_beginTime;
		if (!m_isExpeditionAward || curTime < 0)
			return;
        // Same count check as InitWindowDetail, so labels are indexed by item only when slots and
        // items line up one to one.
        if (null != m_transList && m_transList.Count > 0 && m_transList.Count == m_reward_data.m_itemList.Count)
        {
            for (int i = 0; i < m_transList.Count; i++)
            {
				ResItem data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_reward_data.m_itemList[i].m_id) as ResItem;

					if(curTime <= m_duration)
					{
						// Counts linearly from m_num to m_num + m_addNum over 0.5 seconds. For
						// example, with m_num 100, m_addNum 50 and curTime 0.25, it shows 100 +
						// (int)(0.5 * 50) = 125.
						int tempNum = m_reward_data.m_itemList[i].m_num + (int)(curTime / 0.5f * (m_reward_data.m_itemList[i].m_addNum) );
						SetLabel(GetTrans(m_transList[i], "txt"), "[19d42b]x" + tempNum);
					}
					else
					{
						// After the duration the final total is shown, so a late frame still ends
						// on the exact sum, for example 150.
						int tempNum = m_reward_data.m_itemList[i].m_num + m_reward_data.m_itemList[i].m_addNum;
						SetLabel(GetTrans(m_transList[i], "txt"), "[19d42b]x" + tempNum);
					}
            }
        }

	}

	/// <summary>
	/// INIT NEW STUFF
	/// </summary>

    void ShowRewardNewWindow(RewardData rewardData)
    {
		// The raw reward data is first regrouped into currencies and items, and the layout and
		// slot counts come from that grouped list.
		combinedItemList.TranslateFromRewardData(rewardData);
		ShowRewardWindow ();
		SetupRewardSection (combinedItemList);
	}

    public void ShowRewardWindow()
	{
        PlayerDelayUISound(EnumUISounds.UI_Receive_Reward_1);

        SetActive(GetTrans(taskCompleteParentNewStr), true);
    }

    public void SetupRewardSection(CombinedItemList combinedItemList)
	{
        newCurrencyCount = combinedItemList.CurrencyListCount();
        newItemCount = combinedItemList.ItemListsCount();
		// Currencies and items share one slot sequence. The total picks the layout: 0 hides
		// everything, 1 to 3 use the matching fixed group, and 4 or more use the scroll view. For
		// example, 2 currencies plus 3 items gives 5, so the scroll view is used.
		int totalRewardCount = newCurrencyCount + newItemCount;
		// Cleared first so only the chosen layout's slots remain. For the scroll case,
		// InitRewardScrollView replaces the list.
		m_transList.Clear();

        switch (totalRewardCount) 
		{
		case 0:
			RewardPrefabToShow(false, false, false, false);
			break;
		case 1:
			RewardPrefabToShow(true, false, false, false);
			SetupStaticRewardSection(oneItemTrans, combinedItemList);
			break;
		case 2:
			RewardPrefabToShow(false, true, false, false);
			SetupStaticRewardSection(twoItemsTrans, combinedItemList);
			break;
		case 3:
			RewardPrefabToShow(false, false, true, false);
			SetupStaticRewardSection(threeItemsTrans, combinedItemList);
			break;
		default:
			RewardPrefabToShow(false, false, false, true);
			UseScrollView(combinedItemList);
			break;
		}
	}

	void RewardPrefabToShow(bool one, bool two, bool three, bool more)
	{
		SetActive(oneItemTrans, one);
		SetActive(twoItemsTrans, two);
		SetActive(threeItemsTrans, three);
		SetActive(rewardScrollViewTrans, more);
		if (one)
		{
			// Child transforms are added in hierarchy order, so slot 0 is the first child of the
			// group.
			foreach (Transform itemTrans in oneItemTrans)
			{
				m_transList.Add(itemTrans);

                //clear out the Cangjinge of any previous items
                Transform vipTrans2 = GetTrans(itemTrans, "vip_root");
                SetActive(vipTrans2, false);
			}
		}
		else if (two)
		{
			foreach (Transform itemTrans in twoItemsTrans)
			{
				m_transList.Add(itemTrans);

                //clear out the Cangjinge of any previous items
                Transform vipTrans2 = GetTrans(itemTrans, "vip_root");
				SetActive(vipTrans2, false);
			}
		}
		else if (three)
		{
			foreach (Transform itemTrans in threeItemsTrans)
			{
				m_transList.Add(itemTrans);

                //clear out the Cangjinge of any previous items
                Transform vipTrans2 = GetTrans(itemTrans, "vip_root");
				SetActive(vipTrans2, false);
			}
		}
	}

	void UseScrollView(CombinedItemList combinedItemList)
	{
		Transform itemTrans;
        Transform iconTrans;
        Transform frameTrans;
		Transform labelTrans;
		Transform nameTrans;
        int itemNum;

        // Creates the scroll items first, so m_itemTransList has one entry for each reward before
        // the lambdas index into it.
        InitRewardScrollView ();
        // A single counter shared by both lambdas. Currencies take slots 0 to newCurrencyCount - 1
        // and items follow. With 2 currencies and 3 items, the items fill slots 2 to 4.
        int i = 0;

        combinedItemList.ForeachCurrency((int id, RateDropItem rdi) =>
        {
            if (i >= newCurrencyCount)
            { return; }

            itemTrans = m_itemTransList[i];
			//clear out the Cangjinge of any previous items
			Transform vipTrans2 = GetTrans(itemTrans, "vip_root");
			SetActive(vipTrans2, false);
			
            iconTrans = GetTrans(itemTrans, "icon");
            frameTrans = GetTrans(itemTrans, "frame");
            labelTrans = GetTrans(itemTrans, "txt");
            nameTrans = GetTrans(itemTrans, "name");
            ResItem data = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            itemNum = rdi.num;
            if (null != data)
            {
				SetActive(iconTrans, true);
                SetSprite(iconTrans, data.icon);
                SetItemQulity(frameTrans, data);
				CheckGemIsCanShow(iconTrans, data, true,iconTrans);
                int xiucoins = 0;
				// Amounts of at least GoldID are shown divided by 10000 with text 400140 appended.
				// For example, 250000 shows "25" plus that text, while 99999 shows in full.
				if (itemNum >= GoldID)
					xiucoins = itemNum / 10000;
				if(xiucoins==0)
	                SetLabel(labelTrans, numbersColor + itemNum);
				else
					SetLabel(labelTrans, numbersColor + xiucoins +TextData.GetText(400140));
                SetLabel(nameTrans, data.name);
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] {
                    data.name + " x" + itemNum }));
            }

            // Advanced even when the item entry is missing, so the next currency still moves on to
            // its own slot.
            i++;
        });

        combinedItemList.ForeachItem((int id, RateDropItem rdi) =>
        {
			if (i >= newCurrencyCount + newItemCount)
			{
				return;
			}
            itemTrans = m_itemTransList[i];
            iconTrans = GetTrans(itemTrans, "icon");
            labelTrans = GetTrans(itemTrans, "txt");
            frameTrans = GetTrans(itemTrans, "frame");
            nameTrans = GetTrans(itemTrans, "name");
            // Advanced before the lookup, so a reward that no table knows still uses up a slot and
            // leaves it unchanged.
            i++;

            ResItem data = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            itemNum = rdi.num;
            if (!NullUtil.IsNull(data))
            {
                SetSprite(iconTrans, data.icon);
                SetItemQulity(frameTrans, data);
                SetLabel(labelTrans, numbersColor + itemNum);

                SetLabel(nameTrans, data.name);
				CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] {
                    data.name + " x" + itemNum }));
            }
            else
            {
                CardState csData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(id) as CardState;
                if (!NullUtil.IsNull(csData))//侠客
                {
                    SetSprite(iconTrans, csData.icon);
                    SetQulity(frameTrans, csData.quality);

                    SetLabel(labelTrans, numbersColor + itemNum);

                    SetLabel(nameTrans, csData.name);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { csData.name }));
                }
                else
                {
                    // Same avatar ID adjustment as in SetRewardData: +1000 for the female account
                    // and +1 more for professions 3 and 4.
                    int avatarCsvId = id;
                    if (CAccMgr.Instance.Sex == 2 /*女*/)
                    {
                        avatarCsvId = id + 1000;
                    }

                    if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                    {
                        avatarCsvId += 1;
                    }

                    ResAvatar avatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarCsvId) as ResAvatar;
                    if (!NullUtil.IsNull(avatarData))
                    {
                        SetSprite(iconTrans, avatarData.icon);
                        SetQulity(frameTrans, avatarData.quality);

                        SetLabel(labelTrans, numbersColor + itemNum);

                        SetLabel(nameTrans, avatarData.name);
                        CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                        CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { avatarData.name + " x" + itemNum }));
                    }
                    else
                    {
                        //坐骑
                        ResMount mountState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountList>(id) as ResMount;
                        if (null != mountState)
                        {
                            
                            SetSprite(iconTrans, mountState.icon);
                            SetQulity(frameTrans, mountState.quality);

                            SetLabel(labelTrans, numbersColor + itemNum);

                            SetLabel(nameTrans, mountState.name);
                            CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                            CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { mountState.name + " x" + itemNum }));
                        }
                    }
                }
            }
        });
	}

	void InitRewardScrollView()
	{
		int len = newCurrencyCount + newItemCount;
		// The scroll view and its item prefab are created only once and then reused. The layout
		// construct is added only on that first creation.
		if (m_rewardScrollView == null) 
		{
			if (m_rewardItem == null) 
			{
				m_rewardItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rewardItemPrefabName, RessStorgeType.RST_Never) as GameObject;
			}
			
			m_itemScrollViewCS.Add(new CScrollConstruct(m_rewardItem, m_rewardItemScale));
			m_rewardScrollView = new TortaDorScollView (GetTrans (m_rewardScrollViewName), m_itemScrollViewCS, ScrollViewDirection.SVD_Horizontal);
		}
		
		List<CScrollGet> getList = new List<CScrollGet> ();
		
		if (len > 0) {
			// Asks the scroll view for len items starting at index 0. With zero rewards nothing is
			// requested.
			getList.Add (new CScrollGet (0, len));
		}
		
		Dictionary<int,List<Transform>> itemScrollViewTransList = m_rewardScrollView.GetScrollView (getList);
		m_rewardScrollView.SetCameraPosValue();
		// Index 0 matches the single CScrollConstruct, so these are the item transforms. They also
		// become m_transList, so the later InitWindowDetail loop and the Update roll-up use the
		// scroll slots.
		m_itemTransList = itemScrollViewTransList[0];
		m_transList = m_itemTransList;
		
		correctLayer = GetTrans (m_rewardScrollViewName).gameObject.layer;
		
		// The layer is applied again after the end of the frame, so scroll items created this
		// frame end up on the scroll view's layer.
		StartCoroutine(WaitResetScrollViewLayer());
		
	}

	IEnumerator WaitResetScrollViewLayer()
	{
		yield return new WaitForEndOfFrame();

		WindowRoot.SetLayer (GetTrans(m_rewardScrollViewName), correctLayer);
	}

	void SetupStaticRewardSection(Transform parentTrans, CombinedItemList combinedItemList)
	{
        Transform itemTrans;
        Transform iconTrans;
        Transform labelTrans;
        Transform frameTrans;
        Transform nameTrans;
        int itemNum;
        int i = 0;
        List<Transform> itemTransList = new List<Transform>();
        // Child slots of the fixed group are gathered in hierarchy order. Currencies and items
        // fill them through one shared counter, the same way as in UseScrollView.
        foreach (Transform t in parentTrans)
        {
            itemTransList.Add(t);
        }
        
		combinedItemList.ForeachCurrency((int id, RateDropItem rdi) =>
        {
            if (i >= newCurrencyCount)
            { return; }

            itemTrans = itemTransList[i];
            iconTrans = GetTrans(itemTrans, "icon");
            labelTrans = GetTrans(itemTrans, "txt");
            frameTrans = GetTrans(itemTrans, "frame");
            nameTrans = GetTrans(itemTrans, "name");
            ResItem data = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            itemNum = rdi.num;

            if (null != data)
            {
				SetActive(iconTrans, true);
                SetSprite(iconTrans, data.icon);
                SetItemQulity(frameTrans, data);
				int xiucoins = 0;
				if (itemNum >= GoldID)
					xiucoins = itemNum / 10000;
				if(xiucoins==0)
                	SetLabel(labelTrans, numbersColor + itemNum);
				else
					SetLabel(labelTrans, numbersColor +xiucoins +TextData.GetText(400140));
                SetLabel(nameTrans, data.name);
                CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[]{
                    data.name+ " x"+itemNum}));
            }
            // The counter advances for every currency that passes the bound check, whether or not
            // its entry was found.
            i++;
        });

        combinedItemList.ForeachItem((int id, RateDropItem rdi) =>
        {
			if (i >= newCurrencyCount + newItemCount)
			{
				return;
			}

            itemTrans = itemTransList[i];
            iconTrans = GetTrans(itemTrans, "icon");
            labelTrans = GetTrans(itemTrans, "txt");
            frameTrans = GetTrans(itemTrans, "frame");
            nameTrans = GetTrans(itemTrans, "name");
            i++;

            ResItem data = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            itemNum = rdi.num;
            if (!NullUtil.IsNull(data))
            {
                SetSprite(iconTrans, data.icon);
                SetItemQulity(frameTrans, data);
                SetLabel(labelTrans, numbersColor + itemNum);
                SetLabel(nameTrans, data.name);
                CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[]{
					data.name+ " x"+itemNum}));
            }
            else
            {
                CardState csData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(id) as CardState;
                if (!NullUtil.IsNull(csData))//侠客
                {
                    SetSprite(iconTrans, csData.icon);
                    SetQulity(frameTrans, csData.quality);
                    SetLabel(labelTrans, numbersColor + itemNum);
                    SetLabel(nameTrans, csData.name);
                    CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] 
                    {csData.name+ " x"+itemNum}));
                }
                else
                {
                    int avatarCsvId = id;
                    if (CAccMgr.Instance.Sex == 2 /*女*/)
                    {
                        avatarCsvId = id + 1000;
                    }

                    if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                    {
                        avatarCsvId += 1;
                    }

                    ResAvatar avatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarCsvId) as ResAvatar;
                    if (!NullUtil.IsNull(avatarData))
                    {
                        // The avatar time comes from the temp pool. If none is stored it defaults
                        // to 0. A stored value must be a boxed int for this cast.
                        object data1 = UITempDataPool.GetData(EnumUITempData.ETD_AwardAvatarTime);
						SetAvatarDataToUI(itemTrans, avatarData,1,data1!=null?(int)data1:0);

                        SetLabel(labelTrans, numbersColor + itemNum);
                        CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                        CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074,new string[]{
                            avatarData.name+ " x"+itemNum}));
                    }
                    else
                    {
                        //坐骑
                        ResMount mountState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountList>(id) as ResMount;
                        if (null != mountState)
                        {
                            

                            SetSprite(iconTrans, mountState.icon);
                            SetQulity(frameTrans, mountState.quality);
                            SetLabel(labelTrans, numbersColor + itemNum);
                            SetLabel(nameTrans, mountState.name);
                            CheckGemIsCanShow (iconTrans, data, true, iconTrans);
                            CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] {
                                mountState.name + " x" + itemNum }));
                        }
                    }
                }
            }
        });
	}

}
