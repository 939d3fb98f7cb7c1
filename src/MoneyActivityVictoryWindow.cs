/*
 * Builds and animates the result screen shown after a won activity fight. Opening the window
 * resets every widget, then HandleFinishFightAccount reads the stored fight result, converts it to
 * SCPworldFinishRsp and passes it to ShowVictory. ShowVictory tallies star-condition rewards,
 * lights stars, lists drops and schedules timed steps. Those timers set flags (m_startRoll,
 * m_isPlayAnimation, m_canCountdown) that Update and UpdatePerSecond poll to roll the reward
 * count, fill the experience bar and count down the exit button. Gold and exp totals, the drop
 * list and the VIP bonus are shared fields, so the call order inside ShowVictory matters.
 */
using tortador;
using zenrelin;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoneyActivityVictoryWindow : WindowRoot
{
	/// <summary>
	/// Duration of the experience-bar fill; Update divides elapsed time by it and clamps at 1, so
	/// with 1.0 half a unit of game time gives rate 0.5.
	/// </summary>
	private float m_animatorTime = 1.0f;
	private bool[] m_showStarFlag = {true,true,true};
	private SCPworldFinishRsp m_recVictoryMsg;
	private List<CSItem> m_levelDropitemList = new List<CSItem>();
	private int multTime = 1;								//翻倍数
	private List<CSItem> m_vipAddItems;							//赠送的道具
	private Dictionary<int, int> m_starDropDic = new Dictionary<int, int>();	//达成条件的奖励
	private float m_startTime;							//开始(经验)计算 时间
	private float m_levelUsedTime;						//关卡通关时间
	private int m_levelGainExp;							//关卡获得的经验
	private int m_levelGainGold;						//关卡获得的金币
	private int m_levelScore;							//关卡得分
	private float m_levelCurrentHp;						//关卡通关时自身血量
	private bool m_isPlayAnimation;						//是否进入经验转换动画
	private float m_vipRollDruation = 0.5f;				//vip地步转动时间
	/// <summary>
	/// float.MaxValue is a sentinel for a VIP roll that has not begun. ShowItemCountRoll replaces
	/// it with the game time once, and until then Update's second phase returns early because the
	/// elapsed time comes out negative.
	/// </summary>
	private float m_vipRollBeginTime = float.MaxValue;	//vip地步开始转动时间
	private bool m_bShouldVipNumRollBegin;				//vip底部是否进入滚动阶段
	private int m_starNum;//达成条件个数
	private const float TOTAL_WINDOW_SHOW_TIME = 1;					//总共需要x秒后允许点击退出按钮
	private FightType m_fightType;
	private int m_playerLevelBeforeEnd;
	private int m_playerLevelExpBefore;
	private int m_playerUpdateExpBeforeEnd;
	private int m_vipExpAdd;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base call, and details are filled only on open, so the
        // failure paths that call InitWindow(false, 0) do not restart the result flow.
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    public void itemShow_result(Transform trans)
	{
	}
	private int m_lastNum;
	/// <summary>
	/// Base count shown in drop slot 1 before the VIP bonus is rolled onto it.
	/// </summary>
	private int m_addNum;
	/// <summary>
	/// VIP bonus added on top of m_addNum; ShowVip computes it.
	/// </summary>
	private int m_vipAddNum;
	/// <summary>
	/// Game time when the count roll began; ShowItemCountRoll measures the roll duration from it.
	/// </summary>
	private float m_costTime;
	private bool m_canCountdown = false;
	/// <summary>
	/// Remaining auto-exit count; RefreshExitBtn shows it and then decrements it on each
	/// UpdatePerSecond tick.
	/// </summary>
	private int m_countdownTime = 5;
	private bool m_startRoll;
	private int playerLevelLimit;
	private int ratioExpToGold;
	#region 战斗结算窗口 各元素初始化
	private void InitWindowDetail()
	{
        // The window is reused, so flags are reset on every open; a stale m_canCountdown or
        // m_vipRollBeginTime would otherwise start the countdown or the VIP roll at once.
        m_isPlayAnimation = false;
        m_countdownTime = 5;
        m_canCountdown = false;
        m_vipRollBeginTime = float.MaxValue;
        m_bShouldVipNumRollBegin = false;
        SetActive(GetTrans("mulitple"), false);
        SetLabel(GetTrans(GetTrans("Exit_btn"), "time"), "(" + m_countdownTime.ToString() + ")");
        SetActive(GetTrans("mijing_victory_window"), false);
        SetActive(GetTrans("vip"),false);
        SetActive(GetTrans("Exit_btn"), false);
        SetActive(GetTrans("Nextlevel_btn"),false);
        SetActive(GetTrans("tiaojian1"), false);
        SetActive(GetTrans("tiaojian2"), false);
        SetActive(GetTrans("tiaojian3"), false);
        SetActive(GetTrans("fx_jingyanman"), false);
        // 默认配置都没有达到
        ResetStars();
        for (int index = 1; index <= 3; index++)
        {
            SetActive(GetTrans("reward_item" + index), false);
        }
        // Zero marks the fill as not started; Update stamps the game time on the first animated
        // frame.
        m_startTime = 0;
		// Runs last because it may show the victory content that was just hidden, or close the
		// window again.
		HandleFinishFightAccount();
    }
	//重置星星
	private void ResetStars()
	{
        Transform star_parent = GetTrans(GetTrans("mijing_victory_window"), "star");
        SetActive(GetTrans(star_parent, 1.ToString()), false);
        SetActive(GetTrans(star_parent, 2.ToString()), false);
        SetActive(GetTrans(star_parent, 3.ToString()), false);
    }
	// 判断掉落列表中是否存在此掉落物品。
	// out index 存在时 为索引;index 不存在
	private bool isContain(int item_id, ref int index)
	{
		// Linear search by id. index is written only on a hit, so on a miss the caller's value is
		// left unchanged.
		for (int i = 0; i < m_levelDropitemList.Count; i++)
		{
			if (m_levelDropitemList[i].id == item_id)
			{
				index = i;
				return true;
			}
		}
		return false;
	}
	
	// 统计掉落物品
	private void CalculateDropItems(List<CSItem> items)
	{
		// Splits one reward list. Ids 100000 and 100040 are summed into m_levelGainGold and
		// m_levelGainExp and never listed. Any other id is merged into m_levelDropitemList by
		// adding its num to an existing entry, so two entries of one id with 3 and 2 become one
		// entry of 5. A null list is skipped.
		if (items == null)
			return;
		int index= 0;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].id == 100000)
			{
				m_levelGainGold += items[i].num;
				continue;
			}
			else if(items[i].id == 100040)
			{
				m_levelGainExp += items[i].num;
				continue;
			}

			if (!isContain(items[i].id, ref index))
			{
				m_levelDropitemList.Add(items[i]);
			}else{
				m_levelDropitemList[index].num += items[i].num;
			}
		}
	}
    /// <summary>
    /// 通关条件达到
    /// </summary>
	private void InitItems(Transform trans, CSItem item)
	{
		// resItem is used without a null check, so the id must have an entry in ResItemsList. The
		// row shows text 3710 with the item name, then icon1 and the count.
		ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(item.id) as ResItem;
		SetLabel(GetTrans(trans, "label"),TextData.GetText(3710) + resItem.name +":");
		SetSprite(GetTrans(trans, "icon"), resItem.icon1);
		SetLabel(GetTrans(trans, "txt_num"), "[48b4f2]x" + item.num);
	}
    // 保存掉落数据
    private void SaveDropData(SCPworldFinishRsp msg)
    {
        // Rebuilds the drop list from four message lists. The gold and exp totals it adds to
        // already hold the star rewards from showVictoryFirstAction, so that method must run
        // first.
        m_levelDropitemList.Clear();
        CalculateDropItems(msg.mapDropItem);
        CalculateDropItems(msg.dropItems);
        CalculateDropItems(msg.additionalItems);
        CalculateDropItems(msg.hideMonsterItem);
		//金币或经验活动 这种掉落是算从配置表中得到的
		if (m_fightType == FightType.TYPE_Activity_Money)
		{
			CSItem cSItem = new CSItem();
			cSItem.id = 100000;
			cSItem.num = m_levelGainGold;
			m_levelDropitemList.Insert(0, cSItem);
			// The fixed reward line is placed at index 0, ahead of the item drops, so it fills
			// slot 1. m_addNum holds the raw count that ShowItemCountRoll rolls from.
			m_addNum = m_levelGainGold;
		}
		else if (m_fightType == FightType.TYPE_Activity_Exp)
		{
			CSItem cSItem = new CSItem();
			cSItem.id = 100040;
			cSItem.num = m_levelGainExp;
			m_levelDropitemList.Insert(0, cSItem);
			m_addNum = m_levelGainExp;
		}else if(m_levelDropitemList.Count >= 1){
            m_addNum = m_levelDropitemList[0].num;
        }

		Transform dropTrans = GetTrans(GetTrans("mijing_victory_window"), "item");
		SetActive(dropTrans, true);
		// Only five slots exist. All five are cleared and hidden before the coroutine reveals the
		// first dropCount of them, so any further drops are not shown.
		int max_prdrop_index = 5;
		int dropCount = m_levelDropitemList.Count > max_prdrop_index ? max_prdrop_index : m_levelDropitemList.Count;
		for (int i = 0; i < max_prdrop_index; i++)
		{
			Transform trans = GetTrans(dropTrans, (i + 1).ToString());
			SetActive(GetTrans(trans, "icon"), false);
			InitToolShowItem(GetTrans(trans, "bg"), null, true);
			SetActive(GetTrans(trans, "use_tips"), false);
			SetActive(GetTrans(trans, "fx_jiesuan_huode"),false);
			SetActive(trans, false);
		}

        StartCoroutine(showRewardIcon(dropCount, dropTrans));
	}
    // 为每个道具图标增加动画效果
    private IEnumerator showRewardIcon(int index, Transform dropTrans)
    {
        // Reveals one slot every 0.5 seconds; index is the number of slots to show. An id with no
        // item entry still shows its count, but no icon, quality frame or tips.
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Transform itemTrans;
        ResItem item;
        for (int i = 0; i < index; i++)
        {
            item = resourceSys.GetEntry<ResItemsList>(m_levelDropitemList[i].id) as ResItem;
            itemTrans = GetTrans(dropTrans,(i+1).ToString());
            SetActive(itemTrans, true);
            SetLabel(GetTrans(itemTrans, "Label"),"[d1ddec]" + m_levelDropitemList[i].num);
            if (item != null)
            {
                SetActive(GetTrans(itemTrans, "icon"), true);
                SetSprite(GetTrans(itemTrans, "icon"), item.icon);
                SetItemQulity(GetTrans(itemTrans, "pinjie"), item);
                InitToolShowItem(GetTrans(itemTrans, "bg"), item);
                showResultItemBornFx(itemTrans, 88f);
                SetActive(GetTrans(itemTrans, "use_tips"), CCardSys.Instance.CheckItemCanEquip(item.ID));
                CheckGemIsCanShow(itemTrans, item, true, GetTrans(itemTrans, "icon"));
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
	private void ShowVictory(SCPworldFinishRsp msg)
	{
		// A multiplier below 1 is treated as 1. Only values above 1 show the multiple banner, one
		// second later through Invoke.
		multTime = msg.rewardTimes < 1 ? 1 : msg.rewardTimes;
		SetActive(GetTrans("seal"), false);
		EventSys.Instance.AddEventNow(EEventType.LevelComplete);
		SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);

		m_recVictoryMsg = msg;
		m_levelGainExp = msg.exp;
		// Gold starts at zero and exp at the message's exp; star rewards and drops then add to
		// both.
		m_levelGainGold = 0;

		SetActive(GetTrans("mijing_victory_window"), true);
		SetClickable(GetTrans("Exit_btn"), true);
		RefreshExitBtn();

		// showVictoryFirstAction must come first, because it sets m_starNum and the totals that
		// the star display and showThreeAction read.
		showVictoryFirstAction(msg);
		showVictoryStarAction();
		ShowConditionAward(msg);
		showThreeAction();
		if(multTime > 1)
			Invoke("ShowMutiple", 1);
	}

	private void ShowMutiple()
	{
		Transform mulitple = GetTrans("mulitple");
		SetActive(mulitple, true);
		SetLabel(GetTrans(mulitple,"bg2"),TextData.GetText(2000121, multTime.ToString()));

	}

    //最商之王活动结算处理
	private void showVictoryFirstAction(SCPworldFinishRsp msg)
	{
		// For each star condition, writes its text coloured by status. For each met condition
		// (status 1), adds the reward: id 100040 to exp, 100000 to gold, and other non-zero ids to
		// m_starDropDic, summed by id. item.m_levelCondition needs at least as many entries as
		// msg.starCond.
		m_starDropDic.Clear();
        m_starNum = 0;
        CMoneyActivitySys.CMoneyActivityItem item = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
        Transform count = GetTrans("count");
        for (int i = 0; i < msg.starCond.Count; i++)
        {
            string sColor = msg.starCond[i].status == 1 ? "[19d42b]" : "[f6f5ff]";
            SetActive(count, true);
            SetLabel(GetTrans(GetTrans(count, (i + 1).ToString()),"text"), sColor + item.m_levelCondition[i].information);
            SetActive(count, false);
            if (msg.starCond[i].status == 1)
            {
                if (msg.starCond[i].items.id == 100040)
                {
                    m_levelGainExp += msg.starCond[i].items.num;
                }
                else if (msg.starCond[i].items.id == 100000)
                {
                    m_levelGainGold += msg.starCond[i].items.num;
                }
                else if (msg.starCond[i].items.id != 0)
                {
                    // 奖励通关奖励，叠加显示通关奖励。有可能会出现 是同一个道具
                    if (!m_starDropDic.ContainsKey(msg.starCond[i].items.id))
                    {
                        m_starDropDic.Add(msg.starCond[i].items.id, msg.starCond[i].items.num);
                    }else{
                        m_starDropDic[msg.starCond[i].items.id] += msg.starCond[i].items.num;
                    }
                }
                // The star count is reset at the start of each result, so
                // showVictoryStarAction sees only the stars of this ShowVictory call.
                m_starNum++;
            }
        }
	}
    /// <summary>
    /// 通关条件第二字段显示回调
    /// </summary>
	private void delayShowConditionFinishAction()
	{
		StartCoroutine("showConditionFinishAction");
	}
	private void showConditionFinishAction()
	{
    }
    /// <summary>
    /// 显示通关条件 字条颜色变化
    /// </summary>
    /// <param name="msg"></param> 
	private void ShowConditionAward(SCPworldFinishRsp msg)
	{
        // Fills three reward slots from the current activity's level conditions, so
        // m_levelCondition needs at least three entries. A slot's tiaojian node is shown only when
        // its condition id has an item entry. With no current activity, nothing is drawn.
        CMoneyActivitySys.CMoneyActivityItem item = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
        if(null == item)
		{
			return;
		}
		Transform count = GetTrans("count");
		SetActive(count,true);
		for(int i = 0; i < 3 ; i++)
		{
			Transform child = GetTrans(count,(i+1).ToString());	
			zenrelin.ResItem resItem = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(item.m_levelCondition[i].id) as zenrelin.ResItem;

			if(null != resItem)
			{
				SetActive(GetTrans(child,"ico"),true);
				LoadIcon(GetTrans(child,"ico"),resItem.icon1);

				SetActive(GetTrans(child,"num"),true);
				SetLabel(GetTrans(child,"num"),"x" + item.m_levelCondition[i].num);
				
				if(!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(resItem.ID))
				{
					SetActive(GetTrans(child,"icon"),true);
					SetActive(GetTrans(child,"frame"),true);
					SetItemQulity(GetTrans(child,"icon"),resItem);
				}
				else
				{
					// Items on the no-frame list get a larger icon instead of a quality frame; 0.4
					// is added to the x and y scale each time this runs.
					Transform transIco = GetTrans(child,"ico");
					if(null != transIco)
					{
						transIco.localScale = new Vector3(transIco.localScale.x+0.4f,transIco.localScale.y+0.4f,transIco.localScale.z);
					}
					SetActive(GetTrans(child,"frame"),false);
				}

				SetActive(GetTrans("tiaojian"+ (i+1).ToString()),true);

			}
		}

	}
    /// <summary>
    /// 星级表现
    /// </summary>
    private void showVictoryStarAction()
    {
        // Achieved stars light positions in the order 1, 3, 2: the second star uses slot 3 and the
        // third uses slot 2. Each branch restores i before the next check, so with m_starNum 2
        // only slots 1 and 3 light. Sounds are staggered by 10 and 20 frame times after one
        // second.
        Transform star_parent = GetTrans(GetTrans("mijing_victory_window"), "star");
        for (int i = 1; i <= m_starNum; i++)
        { 
            if (i == 1) //第一颗星
            {
                SetActive(GetTrans(star_parent, i.ToString()), true);
                Invoke("PlayStarFall", 1);
            }
            if (i == 2) //第二颗星
            {
                i = 3; //直接取第三颗星位置
                SetActive(GetTrans(star_parent, i.ToString()), true);
                Invoke("PlayStarFall", 1 + Time.deltaTime*10);
                i = 2;
            }
            if (i == 3) //第三颗星
            {
                i = 2; //直接取第二颗星位置
                SetActive(GetTrans(star_parent, i.ToString()), true);
                Invoke("PlayStarFall", 1 + Time.deltaTime * 20);
                i = 3;
            }
        }
    }

    /// <summary>
    /// 播放星星掉落的音效
    /// </summary>
    private void PlayStarFall()
    {
        PlayUISound(EnumCommonSounds.ES_StarFall);
    }
	
    /// <summary>
    /// 掉落和奖励
    /// </summary>
	private void showThreeAction()
	{
		GameState gs = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);
		gs.getCurrentState();
		SaveDropData(m_recVictoryMsg);
		ShowVip();
		SetActive(GetTrans("Nextlevel_btn"), false);
		PlayUISound(EnumFightCommonSounds.ES_GoldRoll);

		// After beginTime, the count roll starts. For exp fights, the bar starts after
		// m_vipRollDruation if the VIP bonus applies, otherwise at once. The exit button then
		// follows, with m_animatorTime added when the pre-fight level is below playerLevelLimit.
		// For other fight types, delay stays at beginTime. Example: an exp fight with VIP met and
		// level below the limit gives the bar at 0.5 and exit at 1.5.
		float beginTime = 3.5f;

		TimerSys.Instance.AddTimerEventByLeftTime(()=> {
			m_startRoll = true;
			m_costTime = GameRoot.m_gameTime;
		}, beginTime);

		float delay = beginTime;
		// vip滚动动画
		if (m_fightType == FightType.TYPE_Activity_Exp)
		{
			delay = IsCanEnjoyVipAdd() ? m_vipRollDruation : 0;
			TimerSys.Instance.AddTimerEventByLeftTime(()=> {
				m_isPlayAnimation = true;
			},delay);
		}
		// 经验条动画
		bool isCanUpLv = CFuBenSys.Instance.getPlayerLevelBeforeFight() >= playerLevelLimit;
		float time = delay + ((isCanUpLv || m_fightType != FightType.TYPE_Activity_Exp) ? 0 : m_animatorTime);

		TimerSys.Instance.AddTimerEventByLeftTime(()=>{
			m_canCountdown = true;
			SetActive(GetTrans("Exit_btn"),true);
			TriggerNewPlayerGuideUIWindow();
		}, time);
	}
	private bool IsCanEnjoyVipAdd()
	{
        // Compares the VIP level the config requires for this activity with the player's VIP
        // level; an equal level counts as enough.
        int rewardType = (int)GetActivityEnum();
        bool isVipLvEnough = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(rewardType).vip <= VipSys.Instance.GetVipLv();
        return isVipLvEnough;
		
	}
	//vip额外加成
	private void ShowVip()
	{
        // The row always shows the required level and the bonus percent. Only a qualifying player
        // gets the row ungrayed; otherwise text 400707 is appended in red. m_vipAddNum is assigned
        // only when the player qualifies and a drop entry exists.
        SetActive(GetTrans("vip"), true);
        int rewardType = (int)GetActivityEnum();
        BonusItem bI = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(rewardType);

        Transform trans = GetTrans("vip");
        SetActive(trans.Find("ico"), true);
        SetLabel(trans.Find("ico"), "V" + bI.vip.ToString());
        SetActive(trans.Find("num"), true);

		string color = "[ffea7c]+" + bI.bonusValue.ToString() + "%";
		if (IsCanEnjoyVipAdd())
		{
			//判断vip等级是否满足条件
			SetGray(trans.Find("ico"), false);
			SetGray(trans.Find("num"), false);
			if (m_levelDropitemList.Count > 0)
			{
				// The bonus is taken from the first drop entry only. In money or exp stages this
				// is the gold or exp line. For example, 20% of 1500 gives 300, with the fraction
				// truncated toward zero.
				m_vipAddNum = (int)(bI.bonusValue * m_levelDropitemList[0].num/ 100f);
			}
		}
		else
		{
			color += "[f82b2b]" + TextData.GetText(400707);
		}

		SetLabel(trans.Find("num"), color);
	}
	private VipActivityAward.SystemEnum GetActivityEnum()
	{
		// SYS_Equip is the fallback for any activity type not listed below.
		VipActivityAward.SystemEnum rewardType = VipActivityAward.SystemEnum.SYS_Equip;
        ActivityType type = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        if (type == ActivityType.Activity_Gold)
        {
            rewardType = VipActivityAward.SystemEnum.SYS_NanBeiMoney;
        }
        else if (type == ActivityType.Activity_Exp)
        {
            rewardType = VipActivityAward.SystemEnum.SYS_NanBeiEXP;
        }
        else if(type == ActivityType.Activity_ProectGirlOne)
        {
            rewardType = VipActivityAward.SystemEnum.SYS_JiuMeiDaQiao;
        }
        else if(type == ActivityType.Activity_ProectGirlTwo)
        {
            rewardType = VipActivityAward.SystemEnum.SYS_JiuMeiZenJi;
        }
        else if (type == ActivityType.Activity_ProectGirlThree)
        {
            rewardType = VipActivityAward.SystemEnum.SYS_JiuMeiDiaoChan;
        }
		return rewardType;
	}
    /// <summary>
    /// 滚数字
    /// </summary>
	private void ShowItemCountRoll()
	{
		// Runs every frame from Update once m_startRoll is set. During m_vipRollDruation it shows
		// m_addNum plus the elapsed share of m_vipAddNum, then writes the final sum and clears the
		// flag. With 1500 and 300, at 0.25 into a 0.5 roll it shows 1500 + 150 = 1650.
		if (!m_startRoll)
			return;
		Transform node = GetTrans(GetTrans(GetTrans("item"), (1).ToString()), "Label");
		if (null == node)
		{
			return;
		}
		if (GameRoot.m_gameTime - m_costTime >= m_vipRollDruation)
		{
			SetLabel(node,(m_vipAddNum + m_addNum));
			m_startRoll = false;
			if (m_fightType == FightType.TYPE_Activity_Equip && m_vipAddNum > 0)
			{
				// Equip fights with a bonus get a scale pop from twice the size back to the
				// current scale.
				TweenScaleItemCount(node, 0.3f, new Vector3(2f, 2f, 2f));
			}
			
		}
		else
		{
			// Copies the bonus for Update's VIP bar phase and stamps the roll start once, which
			// releases that phase.
			m_vipExpAdd = m_vipAddNum;
			m_vipRollBeginTime = m_vipRollBeginTime == float.MaxValue ? GameRoot.m_gameTime : m_vipRollBeginTime;
			SetLabel(node,(m_addNum + (int)(((GameRoot.m_gameTime - m_costTime) / m_vipRollDruation) * m_vipAddNum)).ToString());
		}
	}
	private void TweenScaleItemCount(Transform node, float duration, Vector3 scaleFrom)
	{
		if(node == null)
		{
			return;
		}
		// Each call adds a new TweenScale component that runs from scaleFrom to the node's current
		// scale.
		TweenScale tween = node.gameObject.AddComponent<TweenScale>();
		tween.from = scaleFrom;
		tween.to = node.localScale;
		tween.duration = duration;
		tween.Play(true);
	}
	#endregion

	#region 按钮处理
	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetLabel(GetTrans(GetTrans("Exit_btn"),"label"),TextData.GetText(EnumText.ET_LevelEndBackMain));
		// A LevelAgain event with p1 false re-enables both buttons that sendRestartFightReq
		// disabled. Input controller events are handled only while the window is open.
		EventSys.Instance.AddHander(EEventType.LevelAgain,delegate(EEventType eventId,object p1,object p2){
			if((bool)p1 == false)
			{
				SetClickable(GetTrans("Exit_btn"),true);
				SetGray(GetTrans("Exit_btn"),false);
				SetClickable(GetTrans("Again_btn"),true);
				SetGray(GetTrans("Again_btn"),false);
			}
		});

		EventSys.Instance.AddHander(EEventType.InputController,delegate(EEventType id,object p1,object p2)
		                            {
			if (m_open)
			{
				InputControllerSys.OperateItem item = (InputControllerSys.OperateItem)p1;
				if(item != null)
				{
					HandleInputController(item);
				}
			}
		});

		// The level limit decides whether the exp bar is hidden and whether fill time is added
		// before the exit button shows.
		playerLevelLimit = (int)ConstantsData.GetValue(70005);
		ratioExpToGold = (int)ConstantsData.GetValue(800765);
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick return before the base handler runs.
		if (!CheckBtnCanClick(gb))
        {
            return;
        }
		
		base.HandleWidgetClick(gb);
		
		string sButtonName = gb.name;
		GameRoot.GetGameSystem<EventSys>();
		
		if (sButtonName == "Again_btn")
		{
			sendRestartFightReq();
		}
		if (sButtonName == "Exit_btn")
		{
			OnExitBtnClicked();
		}
	}
	private void sendRestartFightReq()
	{
		// Both buttons stay locked while the restart is requested. They come back on a LevelAgain
		// event with p1 false or after the ten-second coroutine, whichever happens first.
		SetClickable(GetTrans("Exit_btn"), false);
		SetGray(GetTrans("Exit_btn"), true);
		SetClickable(GetTrans("Again_btn"), false);
		SetGray(GetTrans("Again_btn"), true);
		
		StartCoroutine(recoveryExitBtn());
		
		FriendSys.getInstance().ResetFriendHelp();
		//重玩,请求战斗开始
		((System.Action)UITempDataPool.GetData(EnumUITempData.ETD_FightInfo))();
	}
	
	private IEnumerator recoveryExitBtn()
	{
		yield return new WaitForSeconds(10);
		SetClickable(GetTrans("Exit_btn"), true);
		SetGray(GetTrans("Exit_btn"), false);
		SetClickable(GetTrans("Again_btn"), true);
		SetGray(GetTrans("Again_btn"), false);
	}
	//退出在战斗胜利的状态
	private void OnExitBtnClicked()
	{
		// Shared by the exit button and the end of the countdown. Returns to the last scene,
		// resets the fight type, closes the activity menus and hides tooltips.
		SceneManager.Instance.ReturnLastScene();
		GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.fuben_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.money_second_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.money_main_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.money_third_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.beauty_second_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.beauty_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.beauty_third_ui_window);
		TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.daily_ui_window);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ToolTips_ui_window, false);
	}
	#endregion

	#region			=================  充值、消费、体验活动 =================

	/// <summary>
	///  播放星星动画
	/// </summary>
	/// <param name="ob_name"></param>
	private void ShowStars(string ob_name)
	{
		Transform node = GetTrans(ob_name);
		SetActive(node, true);
		PlayTweensInChildren(node, true);
		PlayUISound(EnumCommonSounds.ES_StarFall);
	}
	/// <summary>
	/// 后台发送的数据，前端是不知道的，所以后台需要发送数据，让服务器处理
	/// </summary>
	private void HandleFinishFightAccount()
	{
		// These snapshots are taken before the account is reset. Update animates from the fight
		// type and the pre-fight level, exp and exp-to-next-level read here.
		multTime = 1;
		m_fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
		m_playerLevelBeforeEnd = GameRoot.GetGameSystem<CFuBenSys>().getPlayerLevelBeforeFight();
		m_playerLevelExpBefore = GameRoot.GetGameSystem<CFuBenSys>().getPlayerExpBeforeFight();
		m_playerUpdateExpBeforeEnd = GameRoot.GetGameSystem<CFuBenSys>().getPlayerUpdateExpBeforeFight();

		// 检验当前关卡是否是完成状态。
		if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess() )
        {
			// On success the stored result is shown; otherwise the window closes and the previous
			// scene returns. The stored account is reset in both cases, after it has been read.
			onReqActivityFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
        }
		else 
		{
			InitWindow(false,0);
			SceneManager.Instance.ReturnLastScene();
		}
		GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
	}
	/// <summary>
	/// 完成战斗，发送的协议，后台返回战斗完成数据
	/// </summary>
	/// <param name="msg"></param>
	private void onReqActivityFinishSuc(SCPackage msg)
	{
		// A null result closes the window. Otherwise the result shows only in the Level_Complete
		// state. Status 0 opens the victory; a missing body or any other status opens an error
		// window whose OK closes this window. In other level states nothing is shown.
		if (msg == null)
		{
			InitWindow(false,0);
			SceneManager.Instance.ReturnLastScene();
		}
		else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) 
		{
			if (msg.body != null && msg.body.activityFinishRsp.status == 0) 
			{
				ShowVictory(CastToFightFinishData(msg.body.activityFinishRsp));
			}
			else 
			{
				HandleErrorWindow.m_contentStr = TextData.GetText( 61211); 
				HandleErrorWindow.m_okCallBack = OnFalutCallBack;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
			}
		}
	}
	/// <summary>
	/// 强转结构体
	/// </summary>
	/// <param name="msg"></param>
	/// <returns></returns>
	private SCPworldFinishRsp CastToFightFinishData(SCActivityFinishRsp msg)
	{
		// Copies the activity result into the SCPworldFinishRsp shape the display code reads.
		// currdropItems become dropItems and exp is fixed at 0, so exp comes only from star and
		// drop rewards. The VIP award list goes to m_vipAddItems instead.
		SCPworldFinishRsp rsp = new SCPworldFinishRsp();
		rsp.mapID = msg.mapID;
		for (int i = 0; i < msg.starCond.Count; ++i) 
		{
			Star starData = msg.starCond[i];
			starReward reward = new starReward();
			reward.items = starData.items;
			reward.typeID = starData.typeID;
			reward.status = starData.status;
			rsp.starCond.Add(reward);
		}

		for (int i = 0; i < msg.currdropItems.Count; ++i) 
		{
			rsp.dropItems.Add(msg.currdropItems[i]);
		}

		rsp.exp = 0;
		for (int i = 0; i < msg.hideMonsterItem.Count; ++i) 
		{
			rsp.hideMonsterItem.Add(msg.hideMonsterItem[i]);	
		}

		for (int i = 0; i < msg.additionalItems.Count; ++i) 
		{
			rsp.additionalItems.Add(msg.additionalItems[i]);
		}

		rsp.status = msg.status;
		m_vipAddItems = msg.vipawardItems;
        rsp.rewardTimes = msg.rewardTimes;
		return rsp;
	}
    #endregion

    #region 移动经验条
    private void SetSlider(Transform slider, float value)
	{
		// Moves the child named bar of the given slider.
		Transform expValue = GetTrans(slider, "bar");
		
		SetSlider(expValue, value, null);
	}
	
	private Transform _m_exp_slider;
	
	private Transform _m_exp_slider_lv;

	private Transform m_exp_slider
	{
		get
		{
			// Looked up on first use and cached; the lv label below is found under it the same
			// way.
			if (_m_exp_slider == null)
			{
				_m_exp_slider = GetTrans("progressbar");
			}
			return _m_exp_slider;
		}
	}

	private Transform m_exp_slider_lv
	{
		get
		{
			if (_m_exp_slider_lv == null)
			{
				_m_exp_slider_lv = GetTrans(m_exp_slider, "lv");
			}
			return _m_exp_slider_lv;
		}
	}
	
	private void Update()
    {
		base.Update();
		
		ShowItemCountRoll();

		// Money, equip and protect-girl fights only roll the count. Other types redraw the
		// pre-fight level and fill each frame, and the animation below runs only after the
		// exp-fight timer sets m_isPlayAnimation.
		if (m_fightType == FightType.TYPE_Activity_Money || m_fightType == FightType.TYPE_Activity_Equip || m_fightType == FightType.TYPE_Activity_Protect_Girl)
		{
			return;
		}
		SetLabel(m_exp_slider_lv, TortaDorString.LinkString("LV.",m_playerLevelBeforeEnd));
		SetSlider(m_exp_slider, (m_playerLevelExpBefore) * 1.0f / m_playerUpdateExpBeforeEnd);
		if (m_isPlayAnimation)
		{
			if(m_startTime <= 0f )
			{
				m_startTime = GameRoot.m_gameTime;
			}

			SetSlider(m_exp_slider, (m_playerLevelExpBefore) * 1.0f / m_playerUpdateExpBeforeEnd);
			// First phase: fills the base exp over m_animatorTime, with fill = (exp before +
			// gained × rate) / exp to next level.
			float rate = (GameRoot.m_gameTime - m_startTime) / m_animatorTime;
			rate = rate > 1f ? 1f : rate;
			int tempLevelGainExp = (int)(m_levelGainExp * rate);
			float totalExp = (m_playerLevelExpBefore + tempLevelGainExp) * 1.0f / m_playerUpdateExpBeforeEnd;

			
			// At the level limit the bar is hidden instead of filled.
			if (CFuBenSys.Instance.getPlayerLevelBeforeFight() == playerLevelLimit)
			{
				SetActive(m_exp_slider,false);
			}
			else
			{
				SetActive(m_exp_slider,true);
				// Crossing 1 moves to the next level and rebases. With 80 of 100 and 50 gained,
				// the fill reaches 1.3: the level rises, the bar shows 0.3 and exp before becomes
				// -20. A next requirement of, say, 200 gives (-20 + 50) / 200 = 0.15 on the next
				// frame. At most one level is gained per frame.
				if (totalExp >= 1f)
				{
					totalExp -= 1f;
					m_playerLevelBeforeEnd += 1;
					SetLabel(m_exp_slider_lv, TortaDorString.LinkString("LV.",m_playerLevelBeforeEnd));
					m_playerLevelExpBefore -= m_playerUpdateExpBeforeEnd;
					m_playerUpdateExpBeforeEnd = (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd) as ResPlayer).exp;

					SetActive(GetTrans("fx_jingyanman"), true);
				}
				
				SetSlider(m_exp_slider, totalExp);
			}

			// Second phase after the fill: adds m_vipExpAdd over the VIP roll time in the same
			// way. It returns until ShowItemCountRoll has stamped m_vipRollBeginTime.
			if (rate >= 1f)
			{
				float vipRollRate = (GameRoot.m_gameTime - m_vipRollBeginTime) / m_vipRollDruation;
				if (vipRollRate < 0)
					return;
				vipRollRate = vipRollRate > 1f ? 1f : vipRollRate;
				tempLevelGainExp = (int)(m_levelGainExp + m_vipExpAdd * vipRollRate);
				
				SetLabel(m_exp_slider_lv, TortaDorString.LinkString("LV.",m_playerLevelBeforeEnd));
				totalExp = (m_playerLevelExpBefore + tempLevelGainExp) * 1.0f / m_playerUpdateExpBeforeEnd;
				
				if (CFuBenSys.Instance.getPlayerLevelBeforeFight() == playerLevelLimit)
				{
					SetActive(m_exp_slider, false);
				}
				else
				{
					SetActive(m_exp_slider, true);
					if (totalExp >= 1f)
					{
						totalExp -= 1f;
						m_playerLevelBeforeEnd += 1;
						SetLabel(m_exp_slider_lv, TortaDorString.LinkString("LV.",m_playerLevelBeforeEnd));
						m_playerLevelExpBefore -= m_playerUpdateExpBeforeEnd;
						m_playerUpdateExpBeforeEnd = (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd) as ResPlayer).exp;
						
						SetActive(GetTrans("fx_jingyanman"), true);	
					}
					SetSlider(m_exp_slider, totalExp);
				}
			}
		}
	}
	#endregion

	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		// Drives the exit countdown once per second.
		RefreshExitBtn();
	}
	/// <summary>
	/// 关卡结果界面、界面倒计时退出
	/// </summary>
	private void RefreshExitBtn()
	{
		// The countdown runs only after showThreeAction's timer sets m_canCountdown. Below level
		// 10 the label is centred, the count is hidden and nothing exits automatically. Otherwise
		// the count is shown and then decremented. From 5 it shows 5 down to 0, and on the tick
		// that shows 0 the value drops to -1 and the window exits.
		if(!m_canCountdown)
		{
			return;
		}

		Transform exitBtnTrans = GetTrans("Exit_btn");

		Transform itmeTrans = GetTrans(exitBtnTrans,"itme");

		Transform labelTrans = GetTrans(exitBtnTrans,"label");
		if (CPlayer.GetSelf().m_level < 10)
		{
			labelTrans.localPosition = new Vector3(0,labelTrans.localPosition.y,labelTrans.localPosition.z);
			SetActive(itmeTrans,false);
			return;
		}

		SetActive(itmeTrans,true);
		SetLabel(itmeTrans,"(" + (m_countdownTime--) + ")");

		if (m_countdownTime < 0)
		{
			m_canCountdown = false;
			OnExitBtnClicked();
		}

	}

    private void OnFalutCallBack(object param1 = null, object param2 = null)
    {
        // OK callback of the error window: closes this window and returns to the last scene, like
        // the other failure paths.
        InitWindow(false, 0);
        SceneManager.Instance.ReturnLastScene();
    }
}
