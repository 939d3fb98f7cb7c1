/*
 * Shows the result screen after a guild dungeon fight, built from the fight account held by
 * CFightInfoSys. A successful guild dungeon account fills the progress bar and two reward groups;
 * a failed account, null message or null body leads back to the previous scene. Guild rewards are
 * the stage rewards for each 25% threshold crossed plus the city finish reward. They animate
 * first, one slot per 0.5 s, and player drops are scheduled to follow the last of them. When the
 * player drops finish, the return button appears and a per-second countdown from 5 exits on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using System.Collections;
using zenrelin;

public class HandleGuildFubenResultRewardWindow : WindowRoot
{
	List<CSItem> playerObtainList = new List<CSItem> ();
	List<CSItem> guilidObtainList = new List<CSItem> ();

    /// <summary>
    /// The label shows 5 down to 0, and the exit fires on the tick that shows 0, the sixth tick.
    /// </summary>
    int m_countdownTime = 5;
	GuildSys.CGuildFuBenLevel m_curLevel;
    bool m_canCountdown = false;

	int m_getGuildExpCount = 0;
	int m_getGuildMedalCount = 0;
	/// <summary>
	/// Set by HandleGetRewardFromLevel and read right after it in InitWindowPara to delay the
	/// player rewards, so that call order matters.
	/// </summary>
	float m_guildRewardItemCount = 0;
    public override void InitWindow(bool open = true, int state = 0)
    {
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

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);
        string tmpBtnName = gb.name;

        switch (tmpBtnName)
        {
            case "btn_return":
                OnExitBtnClicked();
                break;
            default:
                break;
        }
    }

    void HideChilds(Transform trans)
    {
        // Does nothing on null and hides only direct children.
        if (null == trans)
        {
            return;
        }
        for (int idx = 0; idx < trans.childCount; idx++)
        {
            SetActive(trans.GetChild(idx), false);
        }
    }

    void InitWindowDetail()
    {
        m_curLevel = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
        HandleFinishFightAccount();
    }

	/// <summary>
	/// Hides the five guild slots, the money and drop children, and the return button before
	/// filling them. Schedule values are divided by 100, so 4250 becomes 42.5.
	/// </summary>
	void InitWindowPara(SCGuildPworldFinishRsp msg)
    {
		for(int i = 0; i < 5; i++)
		{
			SetActive(GetTrans("guild_drop_item"+i),false);
		}

        HideChilds(GetTrans("money_root"));
        HideChilds(GetTrans("drop_root"));
        SetActive(GetTrans("btn_return"), false);
        float tmpPreRatio = GameRoot.GetGameSystem<GuildSys>().getSelectCityPreFinishPercent();
        setAttackCityProgress(tmpPreRatio, msg.curr_map_schedule / 100.0f);
        HandleGetRewardFromLevel(msg);
    
		// Three guild rewards appear at 0, 0.5 and 1.0 s, and that coroutine ends at 1.5 s; the
		// player rewards start at 3 × 0.5 + 0.2 = 1.7 s.
		TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() => 
		{
			DoPlayerRewardData(msg);
		}),0.5f * m_guildRewardItemCount + 0.2f);
	}

	/// <summary>
	/// Starts from the message's own CSItem objects, so adding a map reward to an existing entry
	/// also changes msg.dropItems. Only type-1 map rewards count. Ids 100100 and 100130 are summed
	/// into the exp and medal counters and listed as not to be drawn. Other ids merge by id: drop
	/// item 5 ×2 plus map reward item 5 ×3 gives 5 ×5.
	/// </summary>
	private void DoPlayerRewardData(SCGuildPworldFinishRsp msg)
	{
		List<int> unShowList = new List<int> ();
		
		List<CSItem> tempList = new List<CSItem> ();
		for (int idx = 0; idx < msg.dropItems.Count; idx ++) 
		{
			tempList.Add(msg.dropItems[idx]);
		}
		
		for(int i = 0; i < msg.mapRewardItems.Count; i ++)
		{
			GuildPworldMapRewardItem mapRewardItem = msg.mapRewardItems[i];
			if(mapRewardItem.type == 1)
			{
				if(mapRewardItem.id == 100100 || mapRewardItem.id == 100130)
				{
					unShowList.Add(mapRewardItem.id);
					
					if(mapRewardItem.id == 100100)
					{
						m_getGuildExpCount += mapRewardItem.num;
					}
					else if(mapRewardItem.id == 100130)
					{
						m_getGuildMedalCount += mapRewardItem.num;
					}
				}
				else
				{
					CSItem tmp = null;
					for (int idx = 0; idx < tempList.Count; idx ++) 
					{
						CSItem item = tempList[idx];
						
						if(mapRewardItem.id == item.id)
						{
							tmp = item;
							break;;
						}
					}
					
					if(tmp == null)
					{
						tmp = new CSItem();
						tmp.id = mapRewardItem.id;
						tmp.num = mapRewardItem.num;
						tempList.Add(tmp);
					}
					else
					{
						tmp.num += mapRewardItem.num;
					}
				}
			}
		}
		StartCoroutine(showPRewardIconEffect(tempList, unShowList));
	}

	/// <summary>
	/// The exp total goes to "item1" under money_root. Drawn drops fill "player_drop_item0", 1 and
	/// onward in order, skipping unshown ids, and stop when the slots run out. The 0.5 s wait
	/// applies to skipped entries too. The quality frame is hidden for ids in CFuBenSys's no-frame
	/// list.
	/// </summary>
	private IEnumerator showPRewardIconEffect(List<CSItem> dropItems, List<int> unShowList)
	{
		ResItem tmpResGuildExp = (ResItem)GameRoot.GetGameSystem<ResourceSys>().
			GetEntry<ResItemsList>(100100);
		ResItem tmpResGuildCoin =(ResItem)GameRoot.GetGameSystem<ResourceSys>().
			GetEntry<ResItemsList>(100130);
		Transform tmpPrewardItemTrans = null;
		
		Transform moneyRoot = GetTrans("money_root");
		Transform iconGuildExp = GetTrans(moneyRoot, "item1");
		SetActive(iconGuildExp, true);
		SetLabel(GetTrans(iconGuildExp, "txt_num"), "x" + m_getGuildExpCount);
		SetSprite(GetTrans(iconGuildExp, "ico"), tmpResGuildExp.icon1);
		
		Transform playerDropRootTrans = GetTrans("drop_root");
		int showIndex = 0;
		for (int idx = 0; idx < dropItems.Count; idx ++) 
		{
			CSItem tmpCSItem = dropItems[idx];
			if(showIndex >= playerDropRootTrans.childCount)
			{
				break;
			}
			if(!unShowList.Contains(tmpCSItem.id))
			{
				Transform tmpResItemTrans;
				ResItem tmpResItem;
				tmpResItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().
					GetEntry<ResItemsList>(tmpCSItem.id);
				
				tmpResItemTrans = playerDropRootTrans;
				tmpPrewardItemTrans = GetTrans(tmpResItemTrans, "player_drop_item" + (showIndex++));
				SetActive(tmpPrewardItemTrans, true);
				SetActive(GetTrans(tmpPrewardItemTrans, "ico_pic"), true);
				SetSprite(GetTrans(tmpPrewardItemTrans, "ico_pic"), tmpResItem.icon);
				
				if(GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(tmpCSItem.id))
				{
					SetActive(GetTrans(tmpPrewardItemTrans, "quality"), false);
				}
				else
				{
					SetActive(GetTrans(tmpPrewardItemTrans, "quality"), true);
					SetItemQulity(GetTrans(tmpPrewardItemTrans, "quality"), tmpResItem);
				}
				
				SetLabel(GetTrans(tmpPrewardItemTrans, "txt_num"), "[d1ddec]" + tmpCSItem.num);
				showResultItemBornFx(tmpPrewardItemTrans, 88f);
				
				InitToolShowItem(tmpPrewardItemTrans, tmpResItem);
			}
			yield return new WaitForSeconds(0.5f);
		}
		// The countdown is enabled only after the drops finish, so UpdatePerSecond does nothing
		// before then.
		SetActive(GetTrans("btn_return"), true);
		m_canCountdown = true;
	}


    /// <summary>
    /// Inputs are percents from 0 to 100, and the labels truncate them: pre 30 and current 42.5
    /// give "42%", a gain of "12", and sliders at 0.30 and 0.425.
    /// </summary>
    void setAttackCityProgress(float preRatio, float curRatio)
    {
        SetLabel(GetTrans("txt_jinduValue"), "[0eef48]" + (int)curRatio + "%");
        SetLabel(GetTrans("txt_jinduValue1"), "[f82b2b]" + TextData.GetText(2000543, ((int)(curRatio - preRatio)).ToString()));
        SetSlider(GetTrans("bg_jinduYES_part"), preRatio / 100.0f);
        SetSlider(GetTrans("bg_jinduNO_part"), curRatio / 100.0f);
    }

    void HandleFinishFightAccount()
    {
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        {
            if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess())
            {
                onReqFubenFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
            }
            else
            {
                InitWindow(false, 0);
                SceneManager.Instance.ReturnLastScene();
            }
        }
        // The account is reset in every branch, including fights of other types.
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
    }

    /// <summary>
    /// A null message closes the window at once. A null body shows error 61211, and its OK also
    /// closes and returns to the last scene.
    /// </summary>
    void onReqFubenFinishSuc(SCPackage msg)
    {
        if (msg == null)
        {
            InitWindow(false, 0);
            SceneManager.Instance.ReturnLastScene();
            return;
        }
        if (msg.body != null)
        {
            InitWindowPara(msg.body.guildPworldFinishRsp);
        }
        else
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(61211);
            HandleErrorWindow.m_okCallBack = OnFubenFalutCallBack;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
        }
    }

    void OnFubenFalutCallBack(object param1 = null, object param2 = null)
    {
        InitWindow(false, 0);
        SceneManager.Instance.ReturnLastScene();
    }

    /// <summary>
    /// Stage rewards run from the level's last percent to curr_map_schedule. The finish reward is
    /// added only if the city percent crosses 100. Both groups merge by id into cloned entries, and
    /// the item count they give sets the player reward delay.
    /// </summary>
    void HandleGetRewardFromLevel(SCGuildPworldFinishRsp msg)
    {
        float tmpOldPercent = GameRoot.GetGameSystem<GuildSys>().getLastAttackLevelFinishPercent();
        float tmpCityPercent = GameRoot.GetGameSystem<GuildSys>().getLastAttackCityFinishPercent();
        Dictionary<int, GuildReward> tmpStageRewardList = GetStageRewardList(tmpOldPercent, msg.curr_map_schedule / 100.0f);
        List<GuildReward> tmpFinishReward = HandleFinishReward(tmpCityPercent, msg.curr_city_schedule / 100.0f);
        for (int i = 0; i < tmpFinishReward.Count; i++)
        {
            GuildReward tmp = tmpFinishReward[i];
            if (!tmpStageRewardList.ContainsKey(tmp.id))
            {
                tmpStageRewardList.Add(tmp.id, CloneReward(tmp));
            }
            else
            {
                tmpStageRewardList[tmp.id].num += tmp.num;
            }
        }
		m_guildRewardItemCount = tmpStageRewardList.Count;
        StartCoroutine(showGRewardIconEffect(tmpStageRewardList));
    }

    IEnumerator showGRewardIconEffect(Dictionary<int, GuildReward> needList)
    {
        int index = 0;
        // Fills "guild_drop_item0" to 4 under "reward_guild" in the dictionary's enumeration
        // order, and skips any entries past five.
        foreach (var item in needList.Values)//when able to get reward, show its effect
        {
            if (index >= 5)
            {
                break;
            }
            ResItem tempItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id);
            Transform tmpResItemTrans = GetTrans("reward_guild");
            Transform tmpPrewardItemTrans = GetTrans(tmpResItemTrans, "guild_drop_item" + (index++));
            SetActive(tmpPrewardItemTrans, true);
            SetActive(GetTrans(tmpPrewardItemTrans, "ico_pic"), true);
            SetSprite(GetTrans(tmpPrewardItemTrans, "ico_pic"), tempItem.icon);
            SetLabel(GetTrans(tmpPrewardItemTrans, "txt_num"), item.num);
            SetItemQulity(GetTrans(tmpPrewardItemTrans, "ico_quality"), tempItem);
            showResultItemBornFx(tmpPrewardItemTrans, 88f);
            InitToolShowItem(tmpPrewardItemTrans, tempItem);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Returns an empty list unless this fight crosses 100%: old 90 and current 100 return the
    /// finish list, but old 100 returns nothing, so the reward is granted once.
    /// </summary>
    List<GuildReward> HandleFinishReward(float oldPercent, float curPercent)
    {
        List<GuildReward> tmpRes = new List<GuildReward>();
        // The list returned is the level's own list; the caller copies an entry before adding to
        // its num, so m_curLevel's data is not changed.
        if (oldPercent < 100.0f && curPercent >= 100.0f)//city attack finish can get the reward of the city
        {
            tmpRes = m_curLevel.m_finishRewardList;
        }
        return tmpRes;
    }

    Dictionary<int, GuildReward> GetStageRewardList(float oldPercent, float curPercent)//get reward list according to stage rewards, one stage for every 25 percent passed
    {
        return GetStageRewardListByIndex(GetIndexByPercent(oldPercent), GetIndexByPercent(curPercent));
    }

    /// <summary>
    /// Covers indices FromIndex to EndIndex - 1. Old 20 and current 60 map to 0 and 2, giving
    /// stages 0 and 1; equal indices give an empty result. Current 100 maps to 4, so
    /// m_stageRewardList needs four entries.
    /// </summary>
    Dictionary<int, GuildReward> GetStageRewardListByIndex(int FromIndex, int EndIndex)
    {
        Dictionary<int, GuildReward> tmpRes = new Dictionary<int, GuildReward>();
        for (int i = FromIndex; i < EndIndex; i++)
        {
            if(!tmpRes.ContainsKey(m_curLevel.m_stageRewardList[i].id))
            {
                tmpRes.Add(m_curLevel.m_stageRewardList[i].id, CloneReward(m_curLevel.m_stageRewardList[i]));
            }
            else
            {
                tmpRes[m_curLevel.m_stageRewardList[i].id].num += m_curLevel.m_stageRewardList[i].num;
            }
        }
        return tmpRes;
    }

    /// <summary>
    /// Only id and num are copied, so adding to the totals leaves the level's reward data
    /// unchanged.
    /// </summary>
    private GuildReward CloneReward(GuildReward src)
    {
        GuildReward tmp = new GuildReward();
        tmp.id = src.id;
        tmp.num = src.num;
        return tmp;
    }

    /// <summary>
    /// Counts the 25% thresholds reached, giving 0 to 4; for example, 74.9 gives 2 and 100 gives 4.
    /// </summary>
    int GetIndexByPercent(float oldPercent)
    {
        int tmpRes = 0;
        if (oldPercent < 25.0f)
        {
            tmpRes = 0;
        }
        else if (oldPercent < 50.0f)
        {
            tmpRes = 1;
        }
        else if (oldPercent < 75.0f)
        {
            tmpRes = 2;
        }
        else if (oldPercent < 100.0f)
        {
            tmpRes = 3;
        }
        else
        {
            tmpRes = 4;
        }
        return tmpRes;
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // Drives the return countdown once per second.
        RefreshExitBtn();
    }

    void OnExitBtnClicked()
    {
        InitWindow(false, 0);
        SceneManager.Instance.ReturnLastScene();
        // The fight type is reset after returning to the last scene, which only this exit path
        // does.
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
    }

    void RefreshExitBtn()
    {
        if (!m_canCountdown)
        {
            return;
        }
        Transform tmpBtnTrans = GetTrans("btn_return");
        Transform tmpLabelTrans = GetTrans(tmpBtnTrans, "num");

        SetActive(tmpBtnTrans, true);
        SetActive(tmpLabelTrans, true);
        // The post-decrement shows the value before it drops, so the first tick shows "(5s)".
        SetLabel(tmpLabelTrans, "[0eef48](" + m_countdownTime-- + "s)");
        if (m_countdownTime < 0)
        {
            m_canCountdown = false;
            OnExitBtnClicked();
        }
    }
}
