/*
 * Builds and drives the VIP window: a header with the player's own VIP level and progress, plus a
 * browsable page per VIP level that shows that level's rights list, a gift bag and a weekly reward
 * task. m_currentStayLv is the shared state for the browsed page. InitByLv sets it, and
 * RefreshPriceEnterBtn, InitWeekAward and the click handlers read it, so InitByLv must run before
 * InitWeekAward. The weekly task for a level is m_vipWeekTaskID plus that level. Its button opens
 * a reward preview whose confirm callback, SendReceiveReward, commits the task to the server and
 * redraws the weekly section. SetItem fills any reward slot by trying several config tables in
 * turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleVipWindow :TopBarRoot
{
	/// <summary>
	/// The camera is set up before the base init. Opening builds the whole page and tells VipSys
	/// the window opened. Closing cancels pending Invoke calls when either real-time memory
	/// clearing flag is off, then tells VipSys it closed.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera (open , true, true, false);
		base.InitWindow (open,state);
		if (open) 
		{
			InitWindowDetail ();
			VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.vip_ui_window);
		}
		else
		{
            if((!GameRoot.Clear_Memory_RealTime)||(!Constants.CLEAR_MEMORY_REALTIME))
            {
                this.CancelInvoke();
            }
			VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.vip_ui_window);
		}
	}
	
	/// <summary>
	/// Loads the rights row prefab used by the scroll view and caches ResourceSys in m_resourceSys,
	/// which SetItem depends on, so this must run before any item slot is filled.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow ();
		SetLabel (GetTrans("label_winTitle"), TextData.GetText(EnumText.ET_VipWindowTitle));
		m_vipRightsItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem,
		                                                     m_vipRightsItemName, RessStorgeType.RST_Never);
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
	}
	/// <summary>
	/// Created lazily on the first InitByLv call that has a rights list, then reused for every
	/// level page.
	/// </summary>
	TortaDorScollView m_vipRightsScrollView;
	GameObject m_vipRightsItem;
	const string m_vipRightsItemName = "vipInfoItem";	//特权条目预设名
	
	/// <summary>
	/// Initial scroll offset passed to the scroll view when it is constructed.
	/// </summary>
	Vector2 m_vipRightsScrollScale = new Vector2(0, 0);//滚动框当前拖动量
    /// <summary>
    /// Weekly task ids are this base plus the VIP level, e.g. level 3 gives task 11009.
    /// </summary>
    public const int m_vipWeekTaskID = 11006;
	public const int m_maxVipLv = 20;
    public const int m_minVipTaskID = 11007;
    public const int m_maxVipTaskID = 11026;
    /// <summary>
    /// Level of the page being viewed, not the player's real VIP level.
    /// </summary>
    int m_currentStayLv = 0;	//当前界面处于的VIP等级

	/// <summary>
	/// Dispatches on the clicked widget's GameObject name, after CheckBtnCanClick allows the click.
	/// </summary>
	protected override void HandleWidgetClick (GameObject gb)
	{
		if (CheckBtnCanClick (gb) == false) {
			return;	//当前btn不能点击，直接返回
		}
		base.HandleWidgetClick (gb);
		switch (gb.name)
		{
			case "btn_close":
				{
					InitWindow (false);
					break;
				}
			case "nextBtn":
				{
					// nextBtn and preBtn are only active when VipSys.HasNext or HasPre holds for
					// the current page, so stepping stays on levels VipSys reports.
					m_currentStayLv ++;
					InitByLv(m_currentStayLv);
                    // Runs after InitByLv so the weekly button state is read against the page
                    // level that was just set.
                    InitWeekAward(m_currentStayLv);
					break;
				}
			case "preBtn":
				{
					m_currentStayLv --;
					InitByLv(m_currentStayLv);
                    InitWeekAward(m_currentStayLv);
					break;
				}
			case "btn_charge":
				{
					OnBtnChargeClicked ();
					break;
				}
			case "price_enter":
				{
					// The price bag window is first given the page level's gift and a callback
					// that refreshes this button. It is opened only if that bag is still available
					// and the player has reached the level. Below the level, the charge window
					// opens instead. A reached level whose bag is gone opens nothing.
					VIP temp = VipSys.Instance.GetVipByLv(m_currentStayLv);

                    HandlePriceBagWindow.InitData((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(temp.vipgift), () =>
                        {
                            RefreshPriceEnterBtn();
                        }, true, 0);
                    if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) && VipSys.Instance.GetVipLv() >= m_currentStayLv)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window,true);
                    }
                    else if (VipSys.Instance.GetVipLv() < m_currentStayLv )
                    {
                        DiamondChargeWindow.OpenDiamondChargeWindow();
                    }
                    break;
                }
            case "price_enter_week":
                {
                    OnWeekClicked();
                    break;
                }
		}
	}
    /// <summary>
    /// If the charge window is already open, this VIP window closes first. The charge window is
    /// opened in both cases.
    /// </summary>
    void OnBtnChargeClicked ()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.charge__ui_window))
        {
            InitWindow(false);
        }
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }
	ResourceSys m_resourceSys;
    private int playerLevelLimit;
    private int ratioEXPToGold;
    /// <summary>
    /// Builds a preview of the browsed level's weekly task reward, then opens the result window
    /// with SendReceiveReward as its confirm callback.
    /// </summary>
    void OnWeekClicked()
    {
        int taskID = m_vipWeekTaskID + m_currentStayLv;
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        Task srcTask = (Task)res.GetEntry<ResTaskList>(taskID);
        List<RewardItem> rewardList = new List<RewardItem>();
        List<RateDropItem> rateItem=new List<RateDropItem>();
        string taskDescription= TextData.GetText(EnumText.ET_CompleteTask, new string[] { srcTask.taskName });
        // With completeType 25, items come from the rate drop entry named by the first reward id.
        // For task 11005 that id is offset by the player's VIP level minus one, counting level 0
        // as 1, e.g. VIP 4 reads id+3. Any other completeType uses the task's own reward list.
        if (srcTask.completeType == 25)
        {
            if (srcTask.ID == 11005)
            {
                //按VIP等级取对应的掉落
                int vipLv = VipSys.Instance.GetVipLv() > 0 ? VipSys.Instance.GetVipLv() : 1;
                RateDrop dropItem = res.GetEntry<ResRateDropList>(srcTask.reward[0].id + vipLv-1) as RateDrop;
                if (dropItem != null)
                    rateItem = dropItem.items;
            }
            else
            {
                RateDrop dropItem = res.GetEntry<ResRateDropList>(srcTask.reward[0].id) as RateDrop;
                if (dropItem != null)
                    rateItem = dropItem.items;
            }
        }
        else
        {
             rateItem = srcTask.reward;
        }

        // Each entry becomes a RewardItem. An id 100040 entry, when the account level equals
        // playerLevelLimit, is replaced by id 100000 with its num multiplied by ratioEXPToGold.
        // The loop stops after adding the first entry whose item config has type 11, so later
        // entries are not listed.
        for (int i = 0; i < rateItem.Count; i++)
        {
            RateDropItem tempReward = rateItem[i];
            if (tempReward.id == 100040 && CAccMgr.Instance.Level == playerLevelLimit)
            {
                rewardList.Add(new RewardItem(100000, tempReward.num * ratioEXPToGold, 0));
                //Build gold instead of exp here
            }
            else
            {
                rewardList.Add(new RewardItem(tempReward.id, tempReward.num, 0));
            }
            ResItem resItem = (ResItem)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(tempReward.id));
            if (resItem != null && resItem.type == 11)
            {
                break;
            }
        }
        // The result window is closed first, and the callback and reward data are stored before it
        // is opened again with taskID.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
        HandleTaskResultWindow.m_cbk = new HandleTaskResultWindow.OkCallBack (SendReceiveReward);
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(taskDescription, rewardList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, taskID);
    }
    /// <summary>
    /// Sends a task commit for id. On the response, the award is marked received in TaskSys and the
    /// task config is looked up again. If that config is missing, it returns before the weekly
    /// section is redrawn.
    /// </summary>
    void SendReceiveReward(int id)
    {
        CSPackageBody reqBody = new CSPackageBody();
        reqBody.taskCommit = new CSTaskCommitReq();
        reqBody.taskCommit.id = id;
        WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, reqBody, (SCPackage msg) => {
            TaskSys.Instance.ReceiveAward(id, false);

            Task srcTask = (Task)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(id);

            if (srcTask == null) {
                return;
            }

            for (int i = 0; i < srcTask.reward.Count; i++) {
                //任务奖励110000 表示服务端下发主动技能点
                if (srcTask.reward[i].id == 110000)
                {
                    PSkillSys.Instance.SendGetSkillpointMsg();

                }
            }
            // Uses m_currentStayLv at response time, so the page being viewed when the reply
            // arrives is the one redrawn.
            InitWeekAward(m_currentStayLv);
        });
    }
    /// <summary>
    /// A player at VIP 0 is shown the level 1 page. The rights scroll view's depth is set again
    /// three frames later through TimerSys.
    /// </summary>
    void InitWindowDetail ()
	{
		int vipLv = VipSys.Instance.GetVipLv();
		if (vipLv == 0) 
		{
            vipLv = 1;
		}
		InitVipTitle ();
		InitByLv (vipLv);
        InitWeekAward(vipLv);
		InitTopBar();
		TimerSys.Instance.AddFrameEvtByLeftFrame(()=>{
			m_vipRightsScrollView.SetDepth();
		}, 3);

		SetActive (GetTrans ("btn_charge"), true);
	}
	/// <summary>
	/// When a next level exists, the bar shows current exp over the next level's pointneed. For
	/// example, 300 exp with pointneed 1000 gives 0.3 and the label "300/1000"; the 1f makes this
	/// float division. At the top level the bar is full and the label uses the current level's
	/// pointneed.
	/// </summary>
	void InitVipTitle()
	{
		SetLabel (GetTrans ("label_viplevel"), 
		          TextData.GetText(EnumText.ET_VipLv, new string[]{"v"+VipSys.Instance.GetVipLv().ToString()}));
		if (VipSys.Instance.HasNext(VipSys.Instance.GetVipLv()) == true)
		{
			int nextVipLv = VipSys.Instance.GetVipLv() + 1;
			VIP nextVip = VipSys.Instance.GetVipByLv(nextVipLv);
			SetActive(GetTrans ("label_vipPrice"), true);
			SetLabel(GetTrans ("label_vipPrice"), TextData.GetText(EnumText.ET_VipLvDesc, new string[]{CIAPSys.GetOffNum().ToString(),nextVipLv.ToString()}));
			SetSlider (GetTrans ("ico_vip_progressbar"), 
			           VipSys.Instance.GetVipExp()*1f/ nextVip.pointneed, GetTrans("fx_jindutiao_vip"));
			SetLabel (GetTrans(GetTrans("vipExSlider"), "num"), 
			          VipSys.Instance.GetVipExp()+"/"+nextVip.pointneed);
		}
		else
		{
			SetSlider (GetTrans("ico_vip_progressbar"), 1f,GetTrans("fx_jindutiao_vip"));
			SetActive(GetTrans ("label_vipPrice"), false);
			VIP curVip = VipSys.Instance.GetVipByLv(VipSys.Instance.GetVipLv());
			SetLabel (GetTrans(GetTrans("vipExSlider"), "num"),  
			          VipSys.Instance.GetVipExp()+"/"+curVip.pointneed);
		}
	}
	
	/// <summary>
	/// Sets m_currentStayLv first because RefreshPriceEnterBtn and the click handlers read it. If
	/// VipSys has no rights list for the level, it returns before the nav buttons, price button and
	/// gift bag are updated.
	/// </summary>
	void InitByLv (int lv)
	{
		m_currentStayLv = lv;
		VIP vip = VipSys.Instance.GetVipByLv (lv);
		SetLabel (GetTrans ("label_title"), TextData.GetText(EnumText.ET_VipLvRights, new string[]{lv.ToString()}));
        SetLabel(GetTrans("label_vip_bag"), TextData.GetText(500027, new string[] {lv.ToString()}));
		m_rightsList = VipSys.Instance.GetVipRightsByLv (lv);
		if (m_rightsList == null)
		{
			return;
		}
		if (m_vipRightsScrollView == null)
		{
			// The row callback reads the m_rightsList field when each row is drawn, so one scroll
			// view serves every level's list. Rows are numbered from 1, e.g. index 0 shows "1."
			// and its text.
			m_vipRightsScrollView = new TortaDorScollView (GetTrans ("vipInfoRoot"),m_vipRightsItem,//需要放绑定的UI，和实例化出来的资源
			                                            m_vipRightsScrollScale,ScrollViewDirection.SVD_Vertical,
			                                            1,//每个item一行
			                                            (Transform trans,int keyIndex,int index)=>{	//item处理方法，可以处理比如说点击等 
				SetLabel (trans, (index+1)+"."+m_rightsList[index]);
				WindowRoot.SetLayer(trans.gameObject, m_vipRightsScrollView.m_layer);
			}
			                                            ,null,true,0
			                                            );
			m_vipRightsScrollView.m_hasShowd = false;
		}
		m_vipRightsScrollView.SetDepth();
		// Rebuilds the visible rows for the current list length.
		m_vipRightsScrollView.GetScrollView (m_rightsList.Count);
		SetActive (GetTrans ("preBtn"), VipSys.Instance.HasPre (lv));
		SetActive (GetTrans ("nextBtn"), VipSys.Instance.HasNext (lv));
		SetActive (GetTrans("label_vip_pre"), VipSys.Instance.HasPre (lv));
		SetActive (GetTrans ("label_pre"), VipSys.Instance.HasPre (lv));
		// Neighbour labels are always written even when hidden, e.g. the level 1 page writes
		// "VIP0" into a hidden label.
		SetLabel (GetTrans("label_vip_pre"), "VIP"+(lv-1).ToString());
		SetActive (GetTrans("label_vip_next"), VipSys.Instance.HasNext (lv));
		SetActive (GetTrans ("label_next"), VipSys.Instance.HasNext (lv));
		SetLabel (GetTrans("label_vip_next"), "VIP"+(lv+1).ToString());

		RefreshPriceEnterBtn ();


        // The gift bag fills slots item1 to item4, with slot i showing res.item[i-1]. A bag with
        // two items hides item3 and item4. If there is no AwardItem, the whole bag root is hidden.
        AwardItem res = (AwardItem)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(vip.vipgift));
        if (res == null)
        {
            SetActive(GetTrans("priceBagRoot"), false);
            return;
        }
        SetActive(GetTrans("priceBagRoot"), true);
        for (int i = 1; i <= 4; i++)
        {
            Transform trans = GetTrans(GetTrans("priceBagRoot"), "item" + i);
            int tempIndex = i - 1;
            if (tempIndex < res.item.Count)
            {
                SetItem(ref trans, res.item[tempIndex].id, res.item[tempIndex].num);
            }
            else
            {
                SetActive(trans, false);
            }
        }
	}

    /// <summary>
    /// There are three states for the page level. Reached with no bag available shows the claimed
    /// label and grays the button. Reached with a bag available shows the claim label and the
    /// effect. Not reached ends with both the button and its effect hidden. The button is activated
    /// at the start so the first two states leave it visible.
    /// </summary>
    void RefreshPriceEnterBtn()
    {
        SetActive(GetTrans("price_enter"), true);
        if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) == false && VipSys.Instance.GetVipLv() >= m_currentStayLv)
        {
            SetLabel(GetTrans(GetTrans("price_enter"), "btn_title"), TextData.GetText(2843));//已领取
            SetGray(GetTrans("price_enter"), true, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter"), false);
        }
        else if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) == true && VipSys.Instance.GetVipLv() >= m_currentStayLv)
        {
            SetLabel(GetTrans(GetTrans("price_enter"), "btn_title"), TextData.GetText(2844));//领取
            SetGray(GetTrans("price_enter"), false, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter"), true);
        }
        else if (VipSys.Instance.GetVipLv() < m_currentStayLv)
        {
            SetLabel(GetTrans(GetTrans("price_enter"), "btn_title"), TextData.GetText(2828));
            SetGray(GetTrans("price_enter"), false, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter"), true);
            SetActive(GetTrans("price_enter"), false);
            SetActive(GetTrans("fx_lingqu_vip_price_enter"), false);
        }
    }

    List<string> m_rightsList = new List<string>();
    /// <summary>
    /// Weekly items come from the rate drop entry of the task's first reward. A missing task, empty
    /// reward list or missing drop gives an empty list, which hides all three slots.
    /// </summary>
    void InitWeekAward(int lv) {
		Transform trans = GetTrans ("VIzhoujiangli");
        SetLabel(GetTrans("label_title_week"), TextData.GetText(500028, new string[] { lv.ToString() }));
		int taskID = m_vipWeekTaskID + lv;

        List<RateDropItem> rewardItems = null;
        Task taskEntry = ResourceSys.Instance.GetEntry<ResTaskList>(taskID) as Task;
        if (taskEntry != null && taskEntry.reward.Count > 0)
        {
            RateDrop rateDrop = ResourceSys.Instance.GetEntry<ResRateDropList>(taskEntry.reward[0].id) as RateDrop;
            if (rateDrop != null)
            {
                rewardItems = rateDrop.items;
            }
        }

        if (rewardItems == null)
        {
            rewardItems = new List<RateDropItem>();
        }

        // Only three slots exist. A slot is hidden when it has no entry, the entry's id is zero or
        // less, or SetItem finds no config for it.
        for( int i=0; i<3; ++i )
        {
            Transform subtrans = GetTrans(trans, "item" + (i + 1));
            if ( i >= rewardItems.Count )
            {
                SetActive(subtrans, false);
                continue;
            }

            if ( rewardItems[i].id <= 0 )
            {
                SetActive(subtrans, false);
                continue;
            }
            RateDropItem itemInfo = rewardItems[i];

            if (itemInfo == null)
            {
                SetActive(subtrans, false);
                continue;
            }

            if (SetItem(ref subtrans, itemInfo.id, itemInfo.num) == false)
            {
                SetActive(subtrans, false);
                continue;
            }
        }

        Transform subtrans1 = GetTrans(trans, "price_enter_week");

        SetActive(GetTrans("price_enter_week"), true);

        // Checked in priority order. A page above the player's level hides the button. Otherwise a
        // finished task shows the claimed state, a completed one is claimable, and anything else
        // shows the text 2828 without gray.
        if (VipSys.Instance.GetVipLv() < m_currentStayLv)
        {
            SetLabel(GetTrans(subtrans1, "btn_title"), TextData.GetText(2828));//无法领取状态
            SetGray(subtrans1, false, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter_week"), true);
            SetActive(GetTrans("price_enter_week"), false);
            SetActive(GetTrans("fx_lingqu_vip_price_enter_week"), false);
        }
        else if (TaskSys.Instance.CheckIDFinished(taskID))
        {
            SetLabel(GetTrans(subtrans1, "btn_title"), TextData.GetText(2843));//已领取状态
            SetGray(subtrans1, true, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter_week"), false);
        }
        else if (TaskSys.Instance.CheckIDComplete(taskID))
        {
            SetLabel(GetTrans(subtrans1, "btn_title"), TextData.GetText(2844));//可领取状态
            SetGray(subtrans1, false, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter_week"), true);
        }
        else
        {
            SetLabel(GetTrans(subtrans1, "btn_title"), TextData.GetText(2828));//无法领取状态
            SetGray(subtrans1, false, true);
            SetActive(GetTrans("fx_lingqu_vip_price_enter_week"), true);
        }

	}

    /// <summary>
    /// Resolves id against the item table, then card states, then equipment config, then avatars,
    /// filling the slot from the first match and returning true. It returns false when none match,
    /// and callers then hide the slot.
    /// </summary>
    private bool SetItem(ref Transform item_trans, int id ,int count)
    {
		//道具设置icon
		Transform icon_trans = GetTrans (item_trans,"icon");
		Transform fx_trans = GetTrans (item_trans,"fx_root");
		Transform light_trans = GetTrans (item_trans,"light");
        ResItem itemInfo = (ResItem)(m_resourceSys.GetEntry<ResItemsList>(id));

		if (itemInfo != null)
        {
            SetActive(item_trans, true);
            InitToolShowItem(GetTrans(item_trans, "frame"), itemInfo, (itemInfo == null), null, null);//这个只是说明介绍，使用加接口在win里面已经实现调用
            SetSprite(icon_trans, itemInfo.icon);
            SetItemQulity(GetTrans(item_trans, "quality"), itemInfo);
            SetLabel(GetTrans(item_trans, "num"), GetShowNumber(count, 1000000));
		    // Items of type 20 get the fx_root effect scaled by quality through ShowGemFxByLevel.
		    // Other items reset the icon tint and hide both effect nodes.
		    if(itemInfo.type == 20)
			{
				SetActive(fx_trans,true);
				SetActive(light_trans,false);
				TortaDorUITools.CheckGemIsCanShow(item_trans, itemInfo);
			    if (fx_trans == null)
			    {
			        fx_trans = GetTrans(item_trans, "fx_root");
			    }
			    ShowGemFxByLevel(fx_trans, itemInfo.quality, 88.00f, itemInfo);
			}
			else
			{
				icon_trans.GetComponent<UISprite>().color = Color.white;
				SetActive(fx_trans,false);
				SetActive(light_trans,false);
			}
		    return true;
        }

		// Reset before the other lookups because slots are reused across level pages and could
		// otherwise keep a previous item's tint or effects.
		icon_trans.GetComponent<UISprite>().color = Color.white;
		SetActive(fx_trans,false);
		SetActive(light_trans,false);

        
        CardState cardStateInfo = (CardState)(m_resourceSys.GetEntry<ResCardStateList>(id));
        if (cardStateInfo != null)
        {
            SetActive(item_trans, true);
            ResItem cardInfo = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(cardStateInfo.itermid);
            LoadIcon(GetTrans(item_trans, "icon"), cardInfo.icon);
            SetLabel(GetTrans(item_trans, "num"), GetShowNumber(count, 1000000));
            SetQulity(GetTrans(item_trans, "quality"), cardStateInfo.quality);
            InitToolShowCardItem(GetTrans(item_trans, "frame"), cardStateInfo, false, null, null);
            return true;
        }

        ResItem equipInfo = EquipSys.GetEquipConfig(id);
        if (equipInfo != null)
        {
            SetActive(item_trans, true);
            SetSprite(GetTrans(item_trans, "icon"), equipInfo.icon);
            SetQulity(GetTrans(item_trans, "quality"), equipInfo.quality);
            SetLabel(GetTrans(item_trans, "name"), equipInfo.name);
            SetLabel(GetTrans(item_trans, "num"), GetShowNumber(count, 1000000));
            InitToolShowItem(GetTrans(item_trans, "frame"), equipInfo, (equipInfo == null), null, null);//这个只是说明介绍，使用加接口在win里面已经实现调用
            return true;
        }

        // The avatar id is shifted by the account: plus 1000 when Sex is 2 and plus 1 when
        // Profession is 3 or 4. For example, id 5000 with Sex 2 and Profession 3 looks up 6001.
        int tempId = id;
        if (CAccMgr.Instance.Sex == 2)
        {
            tempId += 1000;
        }
        if (CAccMgr.Instance.Profession == 3
            || CAccMgr.Instance.Profession == 4)
        {
            tempId += 1;
        }
        ResAvatar photoItem = m_resourceSys.GetEntry<ResAvatarList>(tempId) as ResAvatar;
        if (photoItem != null)
        {
            SetActive(item_trans, true);
            SetSprite(GetTrans(item_trans, "icon"), photoItem.icon);
            SetQulity(GetTrans(item_trans, "quality"), photoItem.quality);
            SetLabel(GetTrans(item_trans, "name"), photoItem.name);
            SetLabel(GetTrans(item_trans, "num"), GetShowNumber(count, 1000000));
            // Builds an Avatar with pos_lev 0 only to feed the tips handler on the slot's frame.
            tortador.Avatar ava = new tortador.Avatar();
            ava.id = photoItem.ID;
            ava.pos_lev = 0;
            InitAvatarTipsItem(GetTrans(item_trans, "frame"), ava, false, null, null);
            return true;
        }
        //一个都不是，没有数据
        return false;
    }
}
