/*
 * Shows the end-of-fight result window. On a win it shows stars, condition rewards, rolling exp
 * and gold counters and staged drop icons; on a loss it shows a panel with revive cost and
 * give-up, revive and retry buttons. InitWindow calls InitWindowDetail, which either builds one of
 * two fixed layouts or resets the panels and reads the stored settlement in
 * HandleFinishFightAccount. That method routes dungeon ("Fuben") and activity fights to
 * ShowVictory or ShowFail, and activity responses are first converted to the dungeon response
 * shape. Victory is staged by Invoke timers and coroutines, Update animates the counters, and
 * UpdatePerSecond runs the exit countdown. Drop list, gain totals, star rewards and window type
 * are shared fields reset on each opening.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// One window handles both outcomes. Which panel is live is tracked in m_windowType, and which
/// level-data source is read is tracked in m_fType.
/// </summary>
public class HandleLevelEndWindow : WindowRoot
{
    /// <summary>
    /// Selects the live panel. SaveDropData uses it to pick the drop root and slot count, and
    /// Update and UpdatePerSecond only animate or count down while it is victory_window.
    /// </summary>
    public enum LevelEndWindowType
    {
        victory_window = 0,
        defeat_window = 1
    }

    /// <summary>
    /// Set in HandleFinishFightAccount. It picks the level data source (CFuBenSys or
    /// CMoneyActivitySys) and which star field marks an achieved condition: curr for Fuben, status
    /// for Activity. The reward-multiplier banner is only shown for Fuben.
    /// </summary>
    public enum LevelEndWindowFightType
    {
        Fuben = 0,
        Activity = 1
    }

    /// <summary>
    /// Defaults to Fuben (0) until HandleFinishFightAccount assigns it for the current fight.
    /// </summary>
    private HandleLevelEndWindow.LevelEndWindowFightType m_fType;
    /// <summary>
    /// Starts as defeat_window, so Update and the countdown stay idle until ShowVictory switches
    /// it.
    /// </summary>
    private LevelEndWindowType m_windowType = LevelEndWindowType.defeat_window;
    /// <summary>
    /// Seconds for the exp and gold count-up in Update. SaveDropData also uses it to delay the
    /// drop-icon reveal to 0.6 s.
    /// </summary>
    private float m_animatorTime = 0.5f;
    /// <summary>
    /// One-shot guards for SetLevelScore; ShowStars clears the entry it shows, so each star tween
    /// and sound plays once per flag.
    /// </summary>
    private bool[] m_showStarFlag = new bool[] { true, true, true };
    /// <summary>
    /// Kept by ShowVictory because showConditionFinishAction and showThreeAction run later from
    /// Invoke timers and take no argument.
    /// </summary>
    private SCPworldFinishRsp m_recVictoryMsg = null;
    /// <summary>
    /// Merged drops other than gold and exp, rebuilt by SaveDropData. Entry i fills UI slot i+1,
    /// and m_levelDropListAdd[i] holds its VIP bonus.
    /// </summary>
    private List<CSItem> m_levelDropitemList = new List<CSItem>();
    /// <summary>
    /// Colour markup prefix placed before condition reward counts and condition texts.
    /// </summary>
    private string conditionColorStr = "[48b4f2]";
    private Vector2 m_infoScrollViewScale = new Vector2(72.0f, 72.0f);
    // 移动相关变量;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Failure-panel counterpart of m_cscList.
    /// </summary>
    private List<CScrollConstruct> m_cscList_fail = new List<CScrollConstruct>();
    private TortaDorScollView m_scrollView;
    private TortaDorScollView m_scrollView_fail;
    /// <summary>
    /// Reward multiplier. ShowVictory sets it from msg.rewardTimes, clamped to at least 1, and the
    /// banner appears only when it is above 1 in a Fuben fight.
    /// </summary>
    private int multTime = 1;
    /// <summary>
    /// VIP bonus items taken from an activity response in CastToFightFinishData.
    /// HandleFinishFightAccount nulls them, and SaveVipAddData returns early when they are null.
    /// </summary>
    private List<CSItem> m_vipAddItems;

    private int[] m_showItemId = new int[]{
        100000,//金币
        100100,//体力
        100260//宝石
    };
    /// <summary>
    /// 关卡开始的时间
    /// </summary>
    private float m_startTime;
    /// <summary>
    /// 关卡总共用时
    /// </summary>
    private float m_levelUsedTime;
    /// <summary>
    /// 关卡获得的经验
    /// </summary>
    private int m_levelGainExp = 0;
    /// <summary>
    /// 关卡获得的金币
    /// </summary>
    private int m_levelGainGold = 0;
    /// <summary>
    /// 关卡获得分数：1/2/3
    /// </summary>
    private int m_levelScore;
    /// <summary>
    /// 关卡结束时primary player的当前生命值
    /// </summary>
    private float m_levelCurrentHp;
    /// <summary>
    /// 动画是否已经开始
    /// </summary>
    private bool m_isPlayAnimation = false;
    /// <summary>
    /// 奖励展示面板key值
    /// </summary>
    private UnityEngine.GameObject m_saoDangResultItem = null;
    /// <summary>
    /// 自定义奖励面板索引值
    /// </summary>
    private int showCustomResultIndex = 0;

    /// <summary>
    /// Item id to total count, for rewards of achieved star conditions other than gold, exp and id
    /// 0. showVictoryFirstAction fills it and SaveDropData merges it into the drop list.
    /// </summary>
    private Dictionary<int, int> m_starDropDic = new Dictionary<int, int>();

    /// <summary>
    /// Runs parallel to m_levelDropitemList: entry i is the VIP bonus count for drop slot i. Update
    /// scales it by the roll ratio.
    /// </summary>
    private List<int> m_levelDropListAdd = new List<int>();
    #region vip加成相关变量
    /// <summary>
    /// Compared with the pre-fight player level. When they are equal, Update shows gained exp as
    /// gold converted by ratioExpToGold and hides the exp bar.
    /// </summary>
    private int playerLevelLimit;
    private float ratioExpToGold;
    /// <summary>
    /// Number of achieved star conditions; showVictoryStarAction reveals that many stars.
    /// </summary>
    private int m_starNum;
    private int m_vipExpAdd;
    private int m_vipGoldAdd;
    /// <summary>
    /// Character count that GetGraduallyText reveals; ShowFail starts it at 8.
    /// </summary>
    private int m_showTextNum;

    /// <summary>
    /// Makes the first full-ratio frame call ShowVipAddAcition once; later frames only roll the
    /// numbers.
    /// </summary>
    private bool m_bShouldVipNumRollBegin; // 标记是否达到vip数字滚动开始时间，这样只触发一次
    /// <summary>
    /// float.MaxValue means the roll has not started: the elapsed time is negative, so Update
    /// returns before touching VIP numbers. doVipAddNumRoll sets the real start time.
    /// </summary>
    private float m_vipRollBeginTime = float.MaxValue;
    private float m_vipRollDruation = 0.5f;
    /// <summary>
    /// The exp icon resize and +5 vertical shift run while this is false. The field is private and
    /// only ever set to true, so the shift happens once per window instance.
    /// </summary>
    private bool m_hasCorrect;
    private static string m_defeatText = "Use chinese will cause garbled!!!";
    #endregion


    /// <summary>
    /// Opening outside GameState closes the window at once. Otherwise the countdown is disabled and
    /// reset to 5 before the detail setup, so UpdatePerSecond cannot trigger an exit from the
    /// previous opening.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            // 判断当前游戏状态
            if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState)
            {
                // Re-enters InitWindow with open=false to close the window that was just
                // initialised.
                this.InitWindow(false);
                return;
            }

            m_canCountdown = false;
            m_countdownTime = 5;

            InitWindowDetail(state);
        }
    }

		public override void ClearEventHandler(){
        base.ClearEventHandler();
    }

    /// <summary>
    /// Runs once when the window is built. It sets fixed labels, registers event handlers and reads
    /// two constants from the table.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        fty = GameRoot.GetGameSystem<EventSys>();
        // 无奖励退出按钮(战败);
        this.SetLabel(GetTrans(GetTrans("Exit_btn"), "label"), TextData.GetText(182055));
        this.SetLabel(GetTrans(GetTrans("GiveUp_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndGiveUp));
        Transform _reV = GetTrans(GetTrans("Resurrection_btn"), "label");
        this.SetLabel(_reV, TextData.GetText(EnumText.ET_LevelEndRes));
        // Moves the revive label left to leave room for the cost icon; ShowReviveCost moves it
        // back to 0 when no cost is shown.
        _reV.localPosition = new Vector3(-38.7f, 0, 0);

        // After sendRestartFightReq greys Exit and Again, a LevelAgain event with p1 false
        // re-enables both buttons.
        EventSys.Instance.AddHander(EEventType.LevelAgain, delegate(EEventType eventId, object p1, object p2)
        {
            bool isRevive = (bool)p1;
            if (!isRevive)
            {
                this.SetClickable(GetTrans("Exit_btn"), true);
                this.SetGray(GetTrans("Exit_btn"), false);
                this.SetClickable(GetTrans("Again_btn"), true);
                this.SetGray(GetTrans("Again_btn"), false);
            }
        });

        EventSys.Instance.AddHander(EEventType.InputController, (id, p1, p2) =>
        {
            // Registered once, so the handler itself ignores input while the window is closed.
            if (m_open == false)
            {
                return;
            }
            InputControllerSys.OperateItem data = (InputControllerSys.OperateItem)p1;
            if (data != null)
            {
                this.HandleInputController(data);
            }
        });

        this.playerLevelLimit = (int)ConstantsData.GetValue(70005);
        this.ratioExpToGold = ConstantsData.GetValue(800765);
    }

    /// <summary>
    /// States 10086 and 1 show the yunbiao-node layout with no settlement data. Any other state
    /// resets the panels and runs either the team-dungeon failure path or the settlement routing.
    /// </summary>
    void InitWindowDetail(int state)
    {
        SetActive(GetTrans("seal"), false);
        this.SetActive(GetTrans("mulitple"),false);
        //云镖
        if(state == 10086){
            this.SetActive(GetTrans("victory_window"), true);
            this.SetActive(GetTrans("defeat_window"), false);
            this.SetActive(GetTrans("count"), false);
            this.SetActive(GetTrans("btn_below"), false);
            this.SetActive(GetTrans("yunbiaoNode"), true);
            this.SetActive(GetTrans("fx_ui_shengli_01"), false);
            this.SetLabel(GetTrans("yunbiao_title"), TextData.GetText(100968));
            this.SetActive(GetTrans("item"), false);
            this.SetActive(GetTrans("winLabel"),false);
        }else if(state == 1){
            this.SetActive(GetTrans("victory_window"), true);
            this.SetActive(GetTrans("defeat_window"), false);
            this.SetActive(GetTrans("count"), false);
            this.SetActive(GetTrans("btn_below"), false);
            this.SetActive(GetTrans("yunbiaoNode"), true);
            // State 1 hides the drop and reward nodes under yunbiaoNode and shows a win label
            // built from the current invite name.
            this.SetActive(GetTrans(GetTrans("yunbiaoNode"), "drop1"), false);
            this.SetActive(GetTrans(GetTrans("yunbiaoNode"), "yunbiao_reward"), false);
            this.SetActive(GetTrans("fx_ui_shengli_01"), false);
            this.SetActive(GetTrans("item"), false);
            this.SetActive(GetTrans("winLabel"),true);
            this.SetLabel(GetTrans("winLabel"),TextData.GetText(173005, new string[]{CSoloPvpSys.Instance.m_curInviteName}));
        }else{
            this.SetActive(GetTrans("victory_window"), true);
            this.SetActive(GetTrans("btn_below"), true);
            this.SetActive(GetTrans("yunbiaoNode"), false);
            this.SetActive(GetTrans("item"), true);
            // Pre-publish builds replace the victory and defeat titles with other texts.
            if(LocalSys.Instance.IsOverSeaSmallIOSPrePublish()){
                SetLabel (GetTrans(GetTrans(GetTrans("victory_window"),"shield"),"win"),TextData.GetText(2000947));
                SetLabel (GetTrans(GetTrans("defeat_window"),"re_title"),TextData.GetText(2000949));
            }

            // Clears the animation flags so Update does not carry the previous opening's roll into
            // this one.
            this.m_isPlayAnimation = false;
            this.m_vipRollBeginTime = float.MaxValue;
            this.m_bShouldVipNumRollBegin = false;
            // Hides both panels; ShowVictory or ShowFail turns on the one that applies.
            this.SetActive(GetTrans("victory_window"), false);
            this.SetActive(GetTrans("defeat_window"), false);
            this.SetActive(GetTrans("vip"), false);
            this.SetActive(GetTrans("Exit_btn"), false);
            this.SetActive(GetTrans("Nextlevel_btn"), false);
            this.SetActive(GetTrans("tiaojian1"), false);
            this.SetActive(GetTrans("tiaojian2"), false);
            this.SetActive(GetTrans("tiaojian3"), false);
            this.SetActive(GetTrans("fx_jingyanman"), false);
            ResetStars();
            //重置战斗掉落的道具
            for (int i = 1; i <= 3;i ++ )
            {
                this.SetActive(GetTrans("reward_item" + i), false);
            }
            // Zero makes Update latch the current game time on the first animated frame.
            m_startTime = 0.0f;
            // In a team dungeon the failure panel is shown with no settlement data and no gain
            // rows.
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                this.ShowFail();
            }
            else
            {
                this.HandleFinishFightAccount();
            }
        }
    }

    /// <summary>
    /// Hides the three stars under victory_window/star before a new result is shown.
    /// </summary>
    void ResetStars()
    {
        Transform starParent = GetTrans(GetTrans("victory_window"), "star");
        this.SetActive(GetTrans(starParent, "1"), false);
        this.SetActive(GetTrans(starParent, "2"), false);
        this.SetActive(GetTrans(starParent, "3"), false);
    }

    /// <summary>
    /// Linear search by item id. On a hit it writes the position to index and returns true; on a
    /// miss index keeps its previous value.
    /// </summary>
    bool isContain(int item_id, ref int index)
    {
        for (int i = 0; i < this.m_levelDropitemList.Count; i++)
        {
            if (m_levelDropitemList[i].id == item_id)
            {
                index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fills one reward row from the item table: name label, icon1 sprite and a coloured count.
    /// </summary>
    void InitItems(Transform trans, CSItem item)
    {
        ResItem res = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(item.id);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(3710) + res.name + ":");
        this.SetSprite(GetTrans(trans, "icon"), res.icon1);
        this.SetLabel(GetTrans(trans, "txt_num"), "[48b4f2]x" + item.num);
    }

    IEnumerator DelayShengli()
    {
        yield return new WaitForSeconds(1.0f);
        this.SetActive(GetTrans(GetTrans("yunbiaoNode"), "fx_shengli"), true);
    }

    /// <summary>
    /// Merges map drops, drop items, hidden-monster items and star rewards into
    /// m_levelDropitemList, summing duplicate ids. Gold and exp ids go into m_levelGainGold and
    /// m_levelGainExp instead, and those totals are added to, not reset, so callers zero them
    /// first. Example: map drops {A x2}, drop items {A x3, gold x50} give list [A x5] and gold +50.
    /// The counts are added to the first item object seen, which comes from the message itself.
    /// </summary>
    void SaveDropData(SCPworldFinishRsp msg)
    {
        this.m_levelDropitemList.Clear();
        int index = 0;
        List<CSItem> mapDropItems = msg.mapDropItem;
        List<CSItem> dropItems = msg.dropItems;
        List<CSItem> additionItems = msg.additionalItems;
        for (int i = 0; i < mapDropItems.Count; i++)
        {
            if (mapDropItems[i].id == 100000)
            {
                this.m_levelGainGold += mapDropItems[i].num;
            }
            else if (mapDropItems[i].id == 100040)
            {
                this.m_levelGainExp += mapDropItems[i].num;
            }
            else
            {
                if (!isContain(mapDropItems[i].id, ref index))
                {
                    this.m_levelDropitemList.Add(mapDropItems[i]);
                }
                else
                {
                    this.m_levelDropitemList[index].num += mapDropItems[i].num;
                }
            }
        }
        for (int k = 0; k < dropItems.Count; k++)
        {
            if (dropItems[k].id == 100000)
            {
                this.m_levelGainGold += dropItems[k].num;
            }
            else if (dropItems[k].id == 100040)
            {
                this.m_levelGainExp += dropItems[k].num;
            }
            else
            {
                if (!isContain(dropItems[k].id, ref index))
                {
                    this.m_levelDropitemList.Add(dropItems[k]);
                }
                else
                {
                    this.m_levelDropitemList[index].num += dropItems[k].num;
                }
            }
        }
        // Only gold and exp are read from the additional items; any other id here never reaches
        // the drop list.
        for (int h = 0; h < additionItems.Count; h++)
        {
            if (additionItems[h].id == 100040)
            {
                this.m_levelGainExp += additionItems[h].num;
            }
            else if (additionItems[h].id == 100000)
            {
                this.m_levelGainGold += additionItems[h].num;
            }
        }
        // This list may be null, and entries with id 0 are skipped.
        if (msg.hideMonsterItem != null)
        {
            for (int p = 0; p < msg.hideMonsterItem.Count; p++)
            {
                if (msg.hideMonsterItem[p].id != 0)
                {
                    if (msg.hideMonsterItem[p].id == 100000)
                    {
                        this.m_levelGainGold += msg.hideMonsterItem[p].num;
                    }
                    else if (msg.hideMonsterItem[p].id == 100040)
                    {
                        this.m_levelGainExp += msg.hideMonsterItem[p].num;
                    }
                    else
                    {
                        if (!isContain(msg.hideMonsterItem[p].id, ref index))
                        {
                            this.m_levelDropitemList.Add(msg.hideMonsterItem[p]);
                        }
                        else
                        {
                            this.m_levelDropitemList[index].num += msg.hideMonsterItem[p].num;
                        }
                    }
                }
            }
        }
        ///关卡星级奖励
        foreach (KeyValuePair<int, int> tempKey in this.m_starDropDic)
        {
            if(!isContain(tempKey.Key, ref index)){
                CSItem starItem = new CSItem();
                starItem.id = tempKey.Key;
                starItem.num = tempKey.Value;
                this.m_levelDropitemList.Add(starItem);
            }else{
                this.m_levelDropitemList[index].num += tempKey.Value;
            }
        }
        //按品质排序 品质最高的显示在最前面
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // Quality order decides which items fit in the limited slots.
        sortDropListByQuality();
        int showNum = 0;
        int rowCount = 0;
        Transform dropRootTrans = null;
        // Victory has 5 slots under victory_window/item and defeat has 10 under
        // defeat_window/item. Items past the slot count are not shown.
        if(this.m_windowType == LevelEndWindowType.victory_window){//胜利
            rowCount = 5;
            dropRootTrans = GetTrans(GetTrans("victory_window"),"item");
        }else{//失败
            rowCount = 10;
            dropRootTrans = GetTrans(GetTrans("defeat_window"),"item");
        }
        SetActive(dropRootTrans,true);

        if (this.m_levelDropitemList.Count > rowCount)
        {
            showNum = rowCount;
        }
        else
        {
            showNum = this.m_levelDropitemList.Count;
        }
        Transform dropItemsTrans;
        // Clears and hides every slot first, so slots from a longer previous list stay hidden.
        for(int i = 0;i < rowCount;i ++){
            dropItemsTrans = GetTrans(dropRootTrans, (i + 1).ToString());
            SetActive(GetTrans(dropItemsTrans,"icon"),false);
            InitToolShowItem(GetTrans(dropItemsTrans,"bg"),null);
            SetActive(GetTrans(dropItemsTrans,"use_tips"),false);
            SetActive(GetTrans(dropItemsTrans,"fx_jiesuan_huode"),false);
            SetActive(dropItemsTrans,false);
        }
        ItemsCenter(showNum);
        // Icons start 0.6 s later, after the count-up duration plus 0.1 s.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            StartCoroutine(showRewardIcon(showNum, dropRootTrans));
        }, m_animatorTime + 0.1f);
    }
    /// <summary>
    /// Centres the failure gain rows for the number of shown items. Width is 100 when empty, else
    /// 200 + 88 per item. Example with 3 items: width 464, gold and exp x = -232 + 50 = -182, item
    /// row x = -182 + 178 = -4. With 0 items gold sits at 0 and the item row at 178.
    /// </summary>
    void ItemsCenter(int showNum){
        float itemWidth = 100;
        if(showNum > 0){
            itemWidth = 200 + showNum * 88;
        }
        Transform failitems = GetTrans("failitems");
        Transform exp = GetTrans(failitems,"fail_Gain_exp");
        Transform gold = GetTrans(failitems,"fail_Gain_gold");
        Transform item = GetTrans(failitems,"item");
        gold.localPosition = new Vector3(itemWidth/-2 + 50,gold.localPosition.y,gold.localPosition.z);
        
        exp.localPosition = new Vector3(gold.localPosition.x,exp.localPosition.y,exp.localPosition.z);

        item.localPosition = new Vector3(gold.localPosition.x + 178,item.localPosition.y,item.localPosition.z);
    }
    /// <summary>
    /// Reveals one drop slot every 0.5 s; pre-publish builds skip the icons. Exit is shown and the
    /// countdown enabled only after the loop ends, so the auto-exit timer starts after the last
    /// icon.
    /// </summary>
    IEnumerator showRewardIcon(int index, Transform dropTrans)
    {
        if(!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
            for (int i = 0; i < index; i++)
            {
                ResItem resItem = (ResItem)resourceSys.GetEntry<ResItemsList>(m_levelDropitemList[i].id);
                Transform drop = GetTrans(dropTrans, (i + 1).ToString());
                this.SetActive(drop, true);
                this.SetLabel(GetTrans(drop, "Label"), "[d1ddec]" + m_levelDropitemList[i].num.ToString());
                // A drop with no item-table entry still shows its slot and count, but no icon,
                // quality frame or tooltip.
                if (resItem != null)
                {
                    this.SetActive(GetTrans(drop, "icon"), true);
                    this.SetSprite(GetTrans(drop, "icon"), resItem.icon);
                    this.SetItemQulity(GetTrans(drop, "pinjie"), resItem);
                    this.InitToolShowItem(GetTrans(drop, "bg"), resItem, false);
                    showResultItemBornFx(drop,88);
                    SetActive(GetTrans(drop, "use_tips"), CCardSys.Instance.CheckItemCanEquip(resItem.ID));

                    ///检查宝石和经验是否显示在feedlist
                    CheckGemIsCanShow(drop,resItem,true,GetTrans(drop,"icon"));
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
        this.SetActive(GetTrans("Exit_btn"), true);

        m_canCountdown = true;
        TriggerNewPlayerGuideUIWindow();
    }
    void sortDropListByQuality()
    {
        // Bubble sort, highest quality first; equal qualities keep their order. An item id with no
        // entry in the item table sorts below every item that has one.
        if (m_levelDropitemList.Count > 0)
        {
            for (int i = 0; i < m_levelDropitemList.Count - 1; i++)
            {
                for (int j = 0; j < m_levelDropitemList.Count - i - 1; j++)
                {
                    ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
                    ResItem resItem2 = (ResItem)resSys.GetEntry<ResItemsList>(m_levelDropitemList[j + 1].id);
                    ResItem resItem1 = (ResItem)resSys.GetEntry<ResItemsList>(m_levelDropitemList[j].id);
                    if (resItem2 != null && (resItem1 == null || resItem2.quality > resItem1.quality))
                    {
                        CSItem swapItem = m_levelDropitemList[j];
                        m_levelDropitemList[j] = m_levelDropitemList[j + 1];
                        m_levelDropitemList[j + 1] = swapItem;
                    }
                }
            }
        }
    }
   

    /// <summary>
    /// Team-dungeon failure with no settlement: the gold, exp, sign and item rows stay hidden and
    /// only the revive cost is refreshed.
    /// </summary>
    void ShowFail()
    {
        m_defeatText = TextData.GetText(EnumText.ET_GameFail);
        this.SetActive(GetTrans("defeat_window"), true);
        this.SetActive(GetTrans("btn_revive"), true);
        this.SetActive(GetTrans("time_over_title"), false);
        this.SetActive(GetTrans("re_title"), true);

        m_windowType = LevelEndWindowType.defeat_window;
        // GetGraduallyText reveals from the ninth character onward.
        m_showTextNum = 8;
        this.SetActive(GetTrans("fail_Gain_gold"), false);
        this.SetActive(GetTrans("fail_Gain_exp"), false);
        this.SetActive(GetTrans("Sign"), false);
        this.SetActive(GetTrans(GetTrans("defeat_window"), "item"), false);
        ShowReviveCost();
    }


    /// <summary>
    /// 不同关卡 副本系统由发起 server 副本结算返回
    /// </summary>
    /// <param name="msg"></param>
    void ShowFail(tortador.SCPworldFinishRsp msg)
    {
        // Dungeon or activity failure with settlement data. Gold is zeroed and star rewards
        // cleared so nothing from an earlier victory is merged. The exp label shows msg.exp
        // directly, while the gold label shows the total SaveDropData collected.
        m_defeatText = TextData.GetText(EnumText.ET_GameFail);
        this.SetActive(GetTrans("defeat_window"), true);
        this.SetActive(GetTrans("btn_revive"), true);
        this.SetActive(GetTrans("time_over_title"), false);
        this.SetActive(GetTrans("re_title"), true);
        this.SetActive(GetTrans("fail_Gain_gold"), true);
        this.SetActive(GetTrans("fail_Gain_exp"), true);
        this.SetActive(GetTrans("Sign"), true);
        this.SetActive(GetTrans(GetTrans("defeat_window"), "item"), true);
        m_windowType = LevelEndWindowType.defeat_window;
        m_showTextNum = 8;
        m_levelGainGold = 0;
        m_starDropDic.Clear();
        SaveDropData(msg);
        int gainExp = msg.exp;
        this.SetLabel(GetTrans(GetTrans("fail_Gain_gold"), "txt_gold_value"), "x" + m_levelGainGold);
        this.SetLabel(GetTrans(GetTrans("fail_Gain_exp"), "txt_exp_value"), "x" + gainExp);

        // Restores the revive label text and offset, which ShowReviveCost may have recentred on a
        // low-level account.
        Transform _reV = GetTrans(GetTrans("Resurrection_btn"), "label");
        this.SetLabel(_reV, TextData.GetText(EnumText.ET_LevelEndRes));
        _reV.localPosition = new Vector3(-38.7f, 0, 0);

        SetLabel (GetTrans("sign_Label"),"[f82b2b]" + TextData.GetText(EnumText.ET_Pause));
        this.ShowReviveCost();
    }
    /// <summary>
    /// Team dungeon: remaining revive count 3, 2 or ≤1 picks one of three cost constants; any other
    /// value leaves the label alone. Single player at level 10 or higher: count 2 shows 20, count 1
    /// shows 40, and anything else greys the button and disables its collider. Below level 10 the
    /// cost and icon are hidden and the label is centred with another text.
    /// </summary>
    public void ShowReviveCost()
    {
        this.SetGray(GetTrans("btn_revive"), false);
        BoxCollider _box = GetTrans("Resurrection_btn").GetComponent<BoxCollider>();
        _box.enabled = true;
        int useTime;
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            useTime = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelReviveTime();
            if (useTime == 3)//第一次免费
            {
                SetLabel (GetTrans (GetTrans ("btn_revive"), "1_re"), (int)ConstantsData.GetValue (250011));
            } 
            else if (useTime == 2)//第二次
            {
                SetLabel (GetTrans (GetTrans ("btn_revive"), "1_re"), (int)ConstantsData.GetValue (250012));
            } 
            else if (useTime <= 1)//第三次
            {
                SetLabel (GetTrans (GetTrans ("btn_revive"), "1_re"), (int)ConstantsData.GetValue (250013));
            }
        }
        else
        {
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= 10)
            {
                useTime = GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
                SetActive(GetTrans(GetTrans("btn_revive"), "1_re"), true);
                SetActive(GetTrans(GetTrans("btn_revive"), "ico_re"), true);
                SetGray (GetTrans ("btn_revive"), false);
                if (useTime == 2)
                {
                    SetLabel(GetTrans(GetTrans("btn_revive"), "1_re"), 20.ToString());
                }
                else if (useTime == 1)
                {
                    SetLabel(GetTrans(GetTrans("btn_revive"), "1_re"), 40.ToString());
                }
                else
                {
                    this.SetGray(GetTrans("btn_revive"), true);
                    SetActive(GetTrans(GetTrans("btn_revive"), "1_re"), false);
                    _box.enabled = false;
                }
            }
            else
            {
                SetActive(GetTrans(GetTrans("btn_revive"), "1_re"),false);
                SetActive(GetTrans(GetTrans("btn_revive"), "ico_re"),false);
                Transform _reV = GetTrans(GetTrans("Resurrection_btn"), "label");
                this.SetLabel(_reV, TextData.GetText(400109));
                _reV.localPosition = new Vector3(0, 0, 0);
            }
        }
    }


    /// <summary>
    /// 活动战斗结束统一的返回结构转化为战斗战斗结算的返回结构
    /// </summary>
    /// <param name="msg"></param>
    void ShowFail(tortador.SCActivityFinishRsp msg){
        // Failure path for activity fights; conversion lets the dungeon failure code be reused.
        ShowFail(CastToFightFinishData(msg));
    }

    /// <summary>
    /// 活动战斗结束统一的返回结构转化为战斗战斗结算的返回结构
    /// </summary>
    /// <param name="msg"></param>
    void ShowVictory(tortador.SCActivityFinishRsp msg){
        // Victory path for activity fights. The conversion also stores the activity's VIP bonus
        // items.
        ShowVictory(CastToFightFinishData(msg));
    }

    /// <summary>
    /// 活动战斗结束统一的返回结构转化为战斗战斗结算的返回结构
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    private SCPworldFinishRsp CastToFightFinishData(tortador.SCActivityFinishRsp msg){
        // Copies the fields both result types share into a new dungeon-shaped response. Exp is set
        // to 0 and map drops are left empty, so activity gains come only from drop,
        // hidden-monster, additional and star-reward items. Sets m_vipAddItems as a side effect.
        SCPworldFinishRsp data = new SCPworldFinishRsp();
        data.mapID = msg.mapID;

        for(int i = 0;i < msg.starCond.Count;i ++){
            Star star = msg.starCond[i];
            starReward s = new starReward();
            s.items = star.items;
            s.typeID = star.typeID;
            s.status = star.status;
            data.starCond.Add(s);
        }
        for(int i = 0;i < msg.currdropItems.Count;i ++){
            data.dropItems.Add(msg.currdropItems[i]);
        }
        data.exp = 0;
        for(int i = 0;i < msg.hideMonsterItem.Count;i ++){
            data.hideMonsterItem.Add(msg.hideMonsterItem[i]);
        }
        for(int i = 0;i < msg.additionalItems.Count;i ++){
            data.additionalItems.Add(msg.additionalItems[i]);
        }
        data.status = msg.status;
        m_vipAddItems = msg.vipawardItems;
        return data;
    }
    /// <summary>
    /// 不同关卡 副本系统由发起 server 副本结算返回
    /// </summary>
    /// <param name="msg"></param>
    void ShowVictory(tortador.SCPworldFinishRsp msg)
    {

        // Stages the victory reveal. Star rewards and counts are computed now, conditions animate
        // at 0.6 s, showSecondAction runs at 1.0 s, and drops, buttons and the counter roll start
        // at 2.5 s. Gold starts at 0 and exp at msg.exp; later steps add to both.
        multTime = msg.rewardTimes < 1? 1: msg.rewardTimes;
        EventSys.Instance.AddEventNow(EEventType.LevelComplete);
        SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);

        m_recVictoryMsg = msg;
        PlayerData _p = CPlayer.GetSelf();
        // Fraction of max HP left, used by CalculateScore.
        m_levelCurrentHp = (float)(_p.m_currentHP / _p.m_maxHP);

        m_levelGainExp = msg.exp;
        m_levelGainGold = 0;
        m_levelScore = CalculateScore();

        m_windowType = LevelEndWindowType.victory_window;
        this.SetActive(GetTrans("victory_window"), true);
        this.SetActive(GetTrans("progressbar"), false);
        this.SetActive(GetTrans("Gain_gold"), false);
        this.SetActive(GetTrans("Gain_exp"), false);
        this.SetActive(GetTrans("btn_below"), false);
        this.SetClickable(GetTrans("Exit_btn"), true);
        this.SetGray(GetTrans("Exit_btn"), false);
        this.SetActive(GetTrans(GetTrans("victory_window"), "item"), false);
        this.SetActive(GetTrans("fx_ui_shengli_01"), false);
        
        SetActive(GetTrans(GetTrans("victory_window"), "money"), false);
        SetActive(GetTrans(GetTrans("victory_window"), "count"), false);
        // Must run before showVictoryStarAction and the 2.5 s SaveDropData, because it fills
        // m_starNum and m_starDropDic that both read.
        showVictoryFirstAction(msg);
        showVictoryStarAction();
        this.ShowConditionAward(msg);
        base.Invoke("delayShowConditionFinishAction", 0.6f);
        base.Invoke("showSecondAction",1.0f);

        base.Invoke("showThreeAction", 2.5f);
        // The multiplier banner appears at the same moment as showSecondAction.
        if(multTime > 1 && m_fType == LevelEndWindowFightType.Fuben){
            base.Invoke("ShowMutiple",1.0f);
        }
        
        SetActive(GetTrans("defeat_window"), false);
    }

    /// <summary>
    /// Shows the banner text with multTime inserted.
    /// </summary>
    void ShowMutiple(){
        Transform mulitpleTrans = GetTrans("mulitple");
        SetActive(mulitpleTrans,true);
        SetLabel(GetTrans(mulitpleTrans,"bg2"),TextData.GetText(2000121,new string[]{multTime.ToString()}));
    }
    /// <summary>
    /// 显示通关条件
    /// </summary>
    /// <param name="msg"></param>
    void ShowConditionAward(SCPworldFinishRsp msg)
    {
        // Looks up the level by the response's mapID and returns if none is found. For three
        // conditions it shows each reward icon and count, framed with quality unless the id is
        // listed in m_noShowFrameItemIdList, and reveals that condition's marker.
        CFuBenSys.CFuBenLevel level = CFuBenSys.Instance.getLevelDataById(msg.mapID);
        if (level == null)
        {
            return;
        }
        Transform count = this.GetTrans("count");
        for (int i = 0; i <3; i++)
        { 
            Transform go = GetTrans(count, (i + 1).ToString());
            ResItem res = (object)ResourceSys.Instance.GetEntry<ResItemsList>(level.m_levelCondition[i].id) as ResItem;
            if (res != null)
            {
                SetActive(GetTrans(go,"ico"),true);
                SetSprite(GetTrans(go, "ico"), res.icon);
                SetLabel(GetTrans(go, "num"), "x" + level.m_levelCondition[i].num);
                this.SetItemQulity(GetTrans(go, "frame"),res);
                if(!CFuBenSys.Instance.m_noShowFrameItemIdList.Contains(res.ID))
                {
                    SetActive(GetTrans(go,"ico"),false);
                    SetActive(GetTrans(go,"frame"),true);
                    SetSprite(GetTrans(GetTrans(go,"frame"),"icon"),res.icon);
                    this.SetItemQulity(GetTrans(go, "frame"),res);
                }else{
                    SetActive(GetTrans(go,"frame"),false);
                }
                SetActive(GetTrans("tiaojian"+(i+1).ToString()), true);
            }
        }
    
    }

    /// <summary>
    /// Counts achieved star conditions and collects their rewards. Activity reads status == 1 and
    /// Fuben reads curr == 1. Exp and gold go into the gain totals, other non-zero ids into
    /// m_starDropDic. Example: two achieved conditions giving gold x100 and item X x2 add 100 to
    /// gold, leave the dictionary as {X:2} and set m_starNum to 2.
    /// </summary>
    private void showVictoryFirstAction(SCPworldFinishRsp msg){
        m_starDropDic.Clear();
        if(m_fType == LevelEndWindowFightType.Activity){
            CMoneyActivitySys.CMoneyActivityItem level = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            m_starNum = 0;
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                if (msg.starCond[i].status == 1)//1 达成 2领取 3 未达成
                {
                    if (msg.starCond[i].items.id == 100040)//经验
                    {
                        this.m_levelGainExp += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id == 100000)//金币
                    { 
                        this.m_levelGainGold += msg.starCond[i].items.num;
                    }
                    else if(msg.starCond[i].items.id != 0)
                    {
                        if (!m_starDropDic.ContainsKey(msg.starCond[i].items.id))
                        {
                            m_starDropDic.Add(msg.starCond[i].items.id, msg.starCond[i].items.num);
                        }
                        else
                        {
                            m_starDropDic[msg.starCond[i].items.id] += msg.starCond[i].items.num;
                        }
                    }
                    m_starNum++;
                }
                // Every condition's text is set with the plain condition colour, achieved or not;
                // showConditionFinishAction recolours the achieved ones later.
                this.SetActive(GetTrans("count"), true);
                this.SetLabel(GetTrans(GetTrans(GetTrans("count"), "" + (i + 1)), "text"), conditionColorStr + level.m_levelCondition[i].information);
                this.SetActive(GetTrans("count"), false);
            }
            // Returns so the Fuben branch below cannot also run for an activity.
            return;
        }
        if (m_fType == LevelEndWindowFightType.Fuben)
        {
            CFuBenSys.CFuBenLevel level = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            m_starNum = 0;
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                if (msg.starCond[i].curr == 1)
                {
                    if (msg.starCond[i].items.id == 100040)
                    {
                        this.m_levelGainExp += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id == 100000)
                    {
                        this.m_levelGainGold += msg.starCond[i].items.num;
                    }
                    else if(msg.starCond[i].items.id != 0)
                    {
                        if (!m_starDropDic.ContainsKey(msg.starCond[i].items.id))
                        {
                            m_starDropDic.Add(msg.starCond[i].items.id, msg.starCond[i].items.num);
                        }
                        else
                        {
                            m_starDropDic[msg.starCond[i].items.id] += msg.starCond[i].items.num;
                        }
                    }
                    m_starNum++;
                }
                this.SetActive(GetTrans("count"), true);
                this.SetLabel(GetTrans(GetTrans(GetTrans("count"), "" + (i + 1)), "text"), conditionColorStr + level.m_levelCondition[i].information);
                this.SetActive(GetTrans("count"), false);
            }
        }   
    }

    /// <summary>
    /// Entry point for Invoke, which can only start the coroutine by name.
    /// </summary>
    void delayShowConditionFinishAction()
    {
        StartCoroutine("showConditionFinishAction");
    }

    /// <summary>
    /// Walks the stored response one condition at a time, waiting 0.4 s per step for Fuben and 0.5
    /// s for Activity. Status 1 shows the reward icon and count, framed unless the id is excluded;
    /// status 2 and other values hide the reward parts. Activity also hides the whole slot for
    /// statuses other than 1.
    /// </summary>
    IEnumerator showConditionFinishAction()
    {
        if (m_fType == LevelEndWindowFightType.Fuben)
        {
            SCPworldFinishRsp msg = m_recVictoryMsg;
            CFuBenSys.CFuBenLevel levelData = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            List<bool> condition_finish = new List<bool>();
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                yield return new WaitForSeconds(0.4f);
                // Achieved conditions (curr == 1) switch their text to green.
                if (msg.starCond[i].curr == 1)
                {
                    this.SetActive(GetTrans(GetTrans(GetTrans("count"), "" + (i + 1)), "text"), true);
                    this.SetLabel(GetTrans(GetTrans(GetTrans("count"), "" + (i + 1)), "text"), "[00FF00]" + levelData.m_levelCondition[i].information);
                }
                Transform go = GetTrans(GetTrans("count"), "" + (i + 1));

                if (msg.starCond[i].status == 1)//1 达成 2领取 3 未达成
                {
                    condition_finish.Add(true);
                    SetActive(go, true);
                    ResItem res = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(msg.starCond[i].items.id);
                    SetActive(GetTrans(go,"ico"), true);
                    SetSprite(GetTrans(go, "ico"), res.icon1);
                    SetActive(GetTrans(go,"num"), true);
                    SetLabel(GetTrans(go, "num"), conditionColorStr+"x" + msg.starCond[i].items.num);
                    if(!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(res.ID))
                    {
                        SetActive(GetTrans(go,"ico"),false);
                        SetActive(GetTrans(go,"frame"),true);
                        SetSprite(GetTrans(GetTrans(go,"frame"),"icon"),res.icon);
                        this.SetItemQulity(GetTrans(go, "frame"),res);
                    }else{
                        SetActive(GetTrans(go,"frame"),false);
                    }

                }
                else if (msg.starCond[i].status == 2)//1 达成 2领取 3 未达成
                {
                    condition_finish.Add(true);
                    //已领取
                    SetActive(GetTrans(go,"ico"), false);
                    SetActive(GetTrans(go,"num"), false);
                    SetActive(GetTrans(go,"frame"), false);
                }
                else
                {
                    condition_finish.Add(false);
                    //未领取
                    SetActive(GetTrans(go,"ico"), false);
                    SetActive(GetTrans(go,"num"), false);
                    SetActive(GetTrans(go,"frame"), false);
                }
            }
        }
        else if (m_fType == LevelEndWindowFightType.Activity)
        { 
            SCPworldFinishRsp msg = m_recVictoryMsg;
            CMoneyActivitySys.CMoneyActivityItem levelData = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();//levelData
            List<bool> condition_finish = new List<bool>();
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                yield return new WaitForSeconds(0.5f);

                Transform go = GetTrans(GetTrans("count"), "" + (i + 1));

                if (msg.starCond[i].status == 1)//1 达成 2领取 3 未达成
                {
                    SetLabel(GetTrans(GetTrans(GetTrans("count"), "" + (i + 1)), "text"), "[00FF00]" + levelData.m_levelCondition[i].information);
                    SetActive(go, true);
                    ResItem res = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(msg.starCond[i].items.id);
                    SetActive(GetTrans(go ,"ico"), true);
                    SetSprite(GetTrans(go, "ico"), res.icon1);
                    SetActive(GetTrans(go, "num"), true);
                    SetLabel(GetTrans(go, "num"), conditionColorStr + "x" + msg.starCond[i].items.num);
                    if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(res.ID))
                    {
                        SetActive(GetTrans(go, "ico"), false);
                        SetActive(GetTrans(go, "frame"), true);
                        SetSprite(GetTrans(GetTrans(go, "frame"), "icon"), res.icon);
                        this.SetItemQulity(GetTrans(go, "frame"), res);
                    }
                    else
                    {
                        SetActive(GetTrans(go, "frame"), false);
                    }
                }
                else if (msg.starCond[i].status == 2)//1 达成 2领取 3 未达成
                {
                    SetActive(go, false);
                }
                else
                {
                    SetActive(go, false);
                }
            }
        }
    }

    /// <summary>
    /// Shows m_starNum stars in node order 1, 3, 2, each with a fall sound queued about 1 s later.
    /// The loop swaps i so that count 2 lights nodes "1" and "3", and count 3 lights all three.
    /// Sound offsets grow by 10 and 20 frame times.
    /// </summary>
    void showVictoryStarAction(){
        this.SetActive(GetTrans("shield"), true);
        this.SetActive(GetTrans(GetTrans("victory_window"), "count"), true);
        Transform starParent = GetTrans(GetTrans("victory_window"), "star");

        for (int i = 1; i <= m_starNum; i++)
        {
            if (i == 1)
            {
                this.SetActive(GetTrans(starParent, "" + i), true);

                //每颗星星掉落时都有音效出现，并且  明显区分开
                base.Invoke("PlayStarFall", 1f);
            }
            if (i == 2)
            {
                i = 3;
                this.SetActive(GetTrans(starParent, "" + i), true);
                base.Invoke("PlayStarFall", 1f + Time.deltaTime * 10);
                i = 2;
            }
            if (i == 3)
            {
                i = 2;
                this.SetActive(GetTrans(starParent, "" + i), true);
                base.Invoke("PlayStarFall", 1f + Time.deltaTime * 20);
                i = 3;
            }

        }
    }

    /// <summary>
    /// Sets m_isPlayAnimation and fills the drop list in the same call, so Update's roll on the
    /// next frame sees the final gain totals. Beauty-girl games and equip activities get an
    /// activity exit button; other fights get no next-level button.
    /// </summary>
    void showThreeAction()
    {
        ShowVip();
        this.m_isPlayAnimation = true;

        this.SaveDropData(m_recVictoryMsg);

        if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || GameState.GetGameType() == GameType.TYPE_BeautyGirl2 || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
        {
            this.SetActive(GetTrans("Nextlevel_btn"), false);
            this.SetActive(GetTrans("ActivityExit_btn"), true);
            this.SetLabel(GetTrans(GetTrans("ActivityExit_btn"), "label"), TextData.GetText(80010));
        }
        else
        {
            this.SetActive(GetTrans("Nextlevel_btn"), false);
            this.SetActive(GetTrans("ActivityExit_btn"), false);
        }
        PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
    }
    /// <summary>
    /// Keeps the VIP row hidden; ShowVipAddAcition shows it later for activities.
    /// </summary>
    void ShowVip()
    {
        // 只有副本vip奖励
        this.SetActive(GetTrans("vip"), false);
    }

    /// <summary>
    /// Only protect-girl and equip activities get a VIP row. The activity type maps to award type
    /// 3, 4, 5 or 7, and any other type returns. If the player's VIP level meets the award's level,
    /// the bonus is saved and the roll starts; otherwise the row is shown grey and
    /// m_vipRollBeginTime stays at its sentinel.
    /// </summary>
    void ShowVipAddAcition()
    {
        FightType _type = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        if (_type == FightType.TYPE_Activity_Protect_Girl || _type == FightType.TYPE_Activity_Equip)
        {
            int activityAwardType = 0;
            ActivityType aType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
            switch (aType)
            {
                case ActivityType.Activity_ProectGirlOne:
                    activityAwardType = 3;
                    break;
                case ActivityType.Activity_ProectGirlTwo:
                    activityAwardType = 4;
                    break;
                case ActivityType.Activity_ProectGirlThree:
                    activityAwardType = 5;
                    break;
                case ActivityType.Activity_Equip:
                    activityAwardType = 7;
                    break;
            }
            if (activityAwardType == 0)
                return;

            Transform vipTrans = GetTrans("vip");
            this.SetActive(vipTrans, true);
            int playerVipLv = VipSys.Instance.GetVipLv();

            BonusItem _bonusVal = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(activityAwardType);
            this.SetLabel(vipTrans.Find("vip"), "v" + _bonusVal.vip.ToString());
            this.SetLabel(vipTrans.Find("num"), "+" + _bonusVal.bonusValue.ToString() + "%");

            if (_bonusVal.vip <= playerVipLv)
            {
                this.SetGray(vipTrans.Find("vip"), false);
                this.SetGray(vipTrans.Find("num"), false);

                SaveVipAddData();

                StartCoroutine("doVipAddNumRoll");
            }
            else
            {
                this.SetGray(vipTrans.Find("vip"), true);
                this.SetGray(vipTrans.Find("num"), true);
            }
        }
    }

    /// <summary>
    /// Totals the VIP gold and exp bonuses and builds one bonus count per drop slot, summing every
    /// VIP item with that slot's id. With no VIP items both totals stay 0 and the per-slot list
    /// stays empty.
    /// </summary>
    void SaveVipAddData()
    {
        m_vipExpAdd = 0;
        m_vipGoldAdd = 0;
        this.m_levelDropListAdd.Clear();
        if (NullUtil.IsNull(this.m_vipAddItems)) 
        {
            return;
        }
        //计算vip福利加成
        for (int i = 0; i < m_vipAddItems.Count; i++)
        {
            if(m_vipAddItems[i].id == 100000)//金币
            {
                m_vipGoldAdd += m_vipAddItems[i].num;
            }else if(m_vipAddItems[i].id == 100040)//经验
            {
                m_vipExpAdd += m_vipAddItems[i].num;
            }
        }
        //设计掉落的道具计算加成
        for(int i = 0;i < m_levelDropitemList.Count;i ++){
            m_levelDropListAdd.Add(0);
            for (int j = 0; j < m_vipAddItems.Count; j++)
            {
                if(this.m_levelDropitemList[i].id == m_vipAddItems[j].id)
                {
                    m_levelDropListAdd[i] += m_vipAddItems[j].num;
                }
            }
        }
    }

    /// <summary>
    /// After 0.5 s the current game time becomes the roll start, and Update begins adding the VIP
    /// bonus.
    /// </summary>
    IEnumerator doVipAddNumRoll()
    {
        yield return new WaitForSeconds(0.5f);

        m_vipRollBeginTime = GameRoot.m_gameTime;
        PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
    }


    /// <summary>
    /// Returns one more character each call, capped at the string length. Example: with
    /// m_showTextNum 8 and a 12-character string, the next calls return 9, 10, 11, 12, 12…
    /// characters.
    /// </summary>
    string GetGraduallyText(string s)
    {
        int charaterCount;
        this.m_showTextNum++;
        charaterCount = this.m_showTextNum >= s.Length ? s.Length : this.m_showTextNum;
        return s.Substring(0, charaterCount);
    }

    /// <summary>
    /// Lazily caches the exp bar transform on first access; the properties below cache their nodes
    /// the same way.
    /// </summary>
    Transform _m_exp_slider;
    Transform m_exp_slider
    {
        get
        {
            if (_m_exp_slider == null)
            {
                _m_exp_slider = GetTrans("progressbar");
            }
            return _m_exp_slider;
        }
    }

    Transform _m_progressbar_lv;
    Transform m_progressbar_lv
    {
        get
        {
            if (_m_progressbar_lv == null)
            {
                _m_progressbar_lv = GetTrans(m_exp_slider, "lv");
            }
            return _m_progressbar_lv;
        }
    }

    /// <summary>
    /// Applies the fill value to the slider's child node "bar".
    /// </summary>
    void SetSlider(Transform slider, float value)
    {
        Transform sp_bar = GetTrans(slider, "bar");
        this.SetSlider(sp_bar, value, null);
    }
    Transform _m_victory_window_money;
    private Transform m_victory_window_money
    {
        get{
            if (_m_victory_window_money == null)
            {
                _m_victory_window_money = GetTrans(GetTrans("victory_window"), "money");
            }
            return _m_victory_window_money;
        }
    }

    Transform _m_victory_window_item;
    private Transform m_victory_window_item
    {
        get
        {
            if (_m_victory_window_item == null)
            {
                _m_victory_window_item = GetTrans(GetTrans("victory_window"), "item");
            }
            return _m_victory_window_item;
        }
    }

    Transform _m_money_1;
    private Transform m_money_1
    {
        get
        {
            if (_m_money_1 == null)
            {
                _m_money_1 = GetTrans(GetTrans("money"), "1");
            }
            return _m_money_1;
        }
    }
    Transform _m_money_2;
    private Transform m_money_2
    {
        get
        {
            if (_m_money_2 == null)
            {
                _m_money_2 = GetTrans(GetTrans("money"), "2");
            }
            return _m_money_2;
        }
    }
    Transform _m_money_2_ico;
    private Transform m_money_2_ico
    {
        get{
            if(_m_money_2_ico == null){
                _m_money_2_ico = GetTrans(m_money_2, "ico");
            }
            return _m_money_2_ico;
        }
    }
    Transform _m_money_2_num;
    private Transform m_money_2_num
    {
        get{
            if(_m_money_2_num == null){
                _m_money_2_num = GetTrans(m_money_2, "num");
            }
            return _m_money_2_num;
        }
    }
    Transform _m_money_1_num;
    private Transform m_money_1_num
    {
        get{
            if(_m_money_1_num == null){
                _m_money_1_num = GetTrans(m_money_1, "num");
            }
            return _m_money_1_num;
        }
    }


    /// <summary>
    /// Enabled only after the last drop icon appears; RefreshExitBtn disables it when the countdown
    /// ends.
    /// </summary>
    private bool m_canCountdown;
    /// <summary>
    /// Pre-fight level, exp needed for the next level and current exp, captured in
    /// HandleFinishFightAccount. Update advances them while rolling across level-ups.
    /// </summary>
    int m_playerLevelBeforeEnd;
    int m_playerUpdateExpBeforeEnd;
    int m_playerLevelExpBefore;
    private int m_countdownTime = 5;


    FightType fightType;
    /// <summary>
    /// During victory it redraws the level bar from the pre-fight snapshot every frame. After
    /// showThreeAction it rolls exp and gold by ratio = elapsed / m_animatorTime, clamped to 1.
    /// Example: 0.25 s into 0.5 s with 200 exp gained shows x100. Once the ratio reaches 1 in a
    /// VIP-eligible activity, a second roll adds the VIP bonus over m_vipRollDruation.
    /// </summary>
    void Update()
    {   
        base.Update();
        if (m_windowType == LevelEndWindowType.victory_window)
        {
            SetLabel(m_progressbar_lv, TortaDorString.LinkString("LV.", m_playerLevelBeforeEnd));
            SetSlider(m_exp_slider, m_playerLevelExpBefore * 1.0f / m_playerUpdateExpBeforeEnd);
            // 如果动画已经开始，则同步经验信息
            if (m_isPlayAnimation)
            {
                // Latches the start on the first animated frame, after InitWindowDetail reset it
                // to 0.
                if (m_startTime <= 0.0f)
                {
                    m_startTime = GameRoot.m_gameTime;
                }
                float ratio = (GameRoot.m_gameTime - m_startTime) / m_animatorTime;
                ratio = ratio > 1.0f ? 1.0f : ratio;

                int currentLevel = (int)(m_levelGainExp * ratio);
                SetLabel(m_progressbar_lv, TortaDorString.LinkString("LV.", m_playerLevelBeforeEnd));
                SetActive(m_victory_window_money, true);
                SetActive(m_money_1, true);
                SetActive(m_money_2, true);
                float current = (m_playerLevelExpBefore + currentLevel) * 1.0f / m_playerUpdateExpBeforeEnd;

                // At the pre-fight level equal to playerLevelLimit, the exp row shows a gold icon
                // and exp converted to gold, and the bar is hidden.
                if (CFuBenSys.Instance.getPlayerLevelBeforeFight() == playerLevelLimit)
                {
                    UISprite ico_sprite = m_money_2_ico.GetComponent<UISprite>();
                    ico_sprite.width = 38;
                    ico_sprite.height = 38;
                    SetSpriteFromSelfAtlas(m_money_2_ico, "ico_hud_money");
                    SetActive(m_exp_slider, false);
                    SetLabel(m_money_2_num, TortaDorString.LinkString("x", (int)(currentLevel * ratioExpToGold)));
                }
                else
                {
                    if (!m_hasCorrect)
                    {
                        m_hasCorrect = true;
                        UISprite ico_sprite = m_money_2_ico.GetComponent<UISprite>();
                        ico_sprite.width = 38;
                        ico_sprite.height = 48;
                        SetSpriteFromSelfAtlas(m_money_2_ico, "ico_sys_EXP");
                        m_money_2_ico.transform.localPosition = new Vector3(m_money_2_ico.transform.localPosition.x, m_money_2_ico.transform.localPosition.y + 5, m_money_2_ico.transform.localPosition.z);
                    }
                    SetActive(m_exp_slider, true);
                    SetLabel(m_money_2_num, TortaDorString.LinkString("x", currentLevel));
                    // Level-up roll: before 80 of 100 with 50 rolled gives 1.3, so the level goes
                    // up, stored exp becomes 80 - 100 = -20, and the requirement reloads from the
                    // player table. Next frame (-20 + 50) / new requirement continues from the new
                    // level.
                    if (current >= 1.0f)
                    {
                        current = current - 1.0f;
                        m_playerLevelBeforeEnd++;
                        SetLabel(GetTrans(m_exp_slider, "lv"), TortaDorString.LinkString("LV.", m_playerLevelBeforeEnd));
                        m_playerLevelExpBefore = m_playerLevelExpBefore - m_playerUpdateExpBeforeEnd;
                        m_playerUpdateExpBeforeEnd = ((ResPlayer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd)).exp;

                        SetActive(GetTrans("fx_jingyanman"),true);
                    }
                    SetSlider(m_exp_slider, current);
                }

                SetLabel(m_money_1_num, TortaDorString.LinkString("x", (int)(m_levelGainGold * ratio)));
                FightType fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
                if (fightType == FightType.TYPE_Activity_Protect_Girl || fightType == FightType.TYPE_Activity_Equip)
                {
                    // Ratio is clamped to exactly 1.0f once the duration has passed, so this
                    // equality holds from then on.
                    if (ratio == 1.0f && m_windowType == LevelEndWindowType.victory_window)
                    {
                        if (!m_bShouldVipNumRollBegin)
                        {
                            m_bShouldVipNumRollBegin = true;
                            ShowVipAddAcition();
                        }
                        else
                        {
                            // Stays negative until doVipAddNumRoll sets the start time, which
                            // holds the display at the base totals.
                            float vipAddRatio = (GameRoot.m_gameTime - m_vipRollBeginTime) / m_vipRollDruation;
                            if (vipAddRatio < 0)
                            {
                                return;
                            }
                            vipAddRatio = vipAddRatio > 1.0f ? 1.0f : vipAddRatio;
                            currentLevel = (int)(m_levelGainExp + m_vipExpAdd * vipAddRatio);

                            SetLabel(GetTrans(m_exp_slider, "lv"), TortaDorString.LinkString("LV.", m_playerLevelBeforeEnd));
                            current = (m_playerLevelExpBefore + currentLevel) * 1.0f / m_playerUpdateExpBeforeEnd;
                            if (CFuBenSys.Instance.getPlayerLevelBeforeFight() == playerLevelLimit)
                            {
                                SetSpriteFromSelfAtlas(GetTrans(m_money_2, "EXP_ico"), "ico_hud_money");
                                SetActive(GetTrans(m_money_2, "txt_large_level"), true);
                                SetActive(m_exp_slider, false);
                                SetLabel(m_money_2_num, TortaDorString.LinkString("x", (int)(currentLevel * ratioExpToGold)));
                            }
                            else
                            {
                                SetSpriteFromSelfAtlas(GetTrans(m_money_2, "EXP_ico"), "ico_sys_EXP");
                                SetActive(GetTrans(m_money_2, "txt_large_level"), false);
                                SetActive(m_exp_slider, true);
                                SetLabel(m_money_2_num, TortaDorString.LinkString("x", currentLevel));
                                if (current >= 1.0f)
                                {
                                    current = current - 1.0f;
                                    m_playerLevelBeforeEnd++;
                                    SetLabel(GetTrans(m_exp_slider, "lv"), TortaDorString.LinkString("LV.", m_playerLevelBeforeEnd));
                                    m_playerLevelExpBefore = m_playerLevelExpBefore - m_playerUpdateExpBeforeEnd;
                                    m_playerUpdateExpBeforeEnd = ((ResPlayer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd)).exp;

                                    SetActive(GetTrans("fx_jingyanman"), true);
                                }
                                SetSlider(m_exp_slider, current);
                            }
                            SetLabel(m_money_1_num, TortaDorString.LinkString("x", (int)(m_levelGainGold + m_vipGoldAdd * vipAddRatio)));
                            for(int i = 0;i < m_levelDropitemList.Count;i ++)
                            {
                                Transform itemParent = GetTrans(m_victory_window_item, (i + 1).ToString());
                                // Each slot label rolls from its base count to base plus its VIP
                                // bonus in m_levelDropListAdd.
                                int dropNum = m_levelDropitemList[i].num + (int)(m_levelDropListAdd[i] * vipAddRatio);
                                this.SetLabel(GetTrans(itemParent, "Label"), "[d1ddec]" + dropNum);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Once per second on the victory panel, drives the exit-button countdown.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_windowType == LevelEndWindowType.victory_window)
        {
            RefreshExitBtn();
        }
    }

    /// <summary>
    /// Shows the count and then decrements it, so labels read (5), (4) … (0). After (0) the value
    /// becomes -1 and the exit runs: six ticks in all.
    /// </summary>
    void RefreshExitBtn()
    {
        if (m_canCountdown == false)
        {
            return;
        }
        //倒计时
        Transform btn = GetTrans("Exit_btn");
        Transform timerLab = GetTrans(btn, "itme");
        Transform timerText = GetTrans(btn, "label");
        timerText.transform.localPosition = new Vector3(-16, timerText.transform.localPosition.y, timerText.transform.localPosition.z);
        this.SetActive(timerLab, true);
        this.SetLabel(timerLab, "(" + m_countdownTime-- + ")");

        if (m_countdownTime < 0)
        {
            this.m_canCountdown = false;
            OnExitBtnClicked();
        }

    }

    /// <summary>
    /// Ignores clicks on null objects or buttons that CheckBtnCanClick rejects, then dispatches on
    /// the object's name.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (gb == null)
        {
            return;
        }

        if (!CheckBtnCanClick(gb))
        {
            return;
        }


        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            //退出
            case "GiveUp_btn":
                {
                    // Closes the window before choosing between the team-dungeon quit request and
                    // the regular loss path.
                    this.InitWindow(false, 0);
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        //退出组队副本
                        GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
                        return;
                    }
                    else
                    {
                        if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
                        {
                            //发送战斗失败信息
                            CFightInfoSys.Instance.sendFuBenLoseFinishFightReq();
                            // In a dungeon loss, a friend-helper still marked as current is
                            // released and reset, provided m_useFriendHelp is false.
                            if (!CBaseGameType.m_useFriendHelp && FriendSys.getInstance() != null && FriendSys.getInstance().GetcurrentFriendID() >= 0)
                            {
                                FriendSys.getInstance().UnUseFriends(FriendSys.getInstance().GetcurrentFriendID());
                                FriendSys.getInstance().ResetFriendHelp();
                            }
                        }
                    }
                    GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                    EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_PlayerDie);
                    SceneManager.Instance.ReturnLastScene();
                }
                break;
            //复活
            case "Resurrection_btn":
                {
                    HandleReviveProcess();
                }
                break;
            //重新挑战
            case "Again_btn":
                {
                    sendRestartFightReq();
                }
                break;
            //退出
            case "Exit_btn":
                {
                    OnExitBtnClicked();
                }
                break;
            case "ActivityExit_btn":
                {
                    this.InitWindow(false, 0);
                    SceneManager.Instance.ReturnLastScene();
                    CFightInfoSys.Instance.resetFightType();
                }
                break;
            //挑战下一关
            case "Nextlevel_btn":
                {
                    this.InitWindow(false, 0);
                    SceneManager.Instance.ReturnLastScene();
                    CFightInfoSys.Instance.resetFightType();
                    // The next-level event fires 2 s after the scene returns. It is skipped if
                    // CFuBenSys has no next level.
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                    {
                        //进入下一关，用从服务器获取的数据
                        CFuBenSys.CFuBenLevel nextData = CFuBenSys.Instance.getNextLevelData();
                        if (nextData == null)
                        {
                            return;
                        }
                        EventSys.Instance.AddEvent(EEventType.LevelNext, nextData.m_stage);
                    }, 2.0f);

                }
                break;
        }
    }

    /// <summary>
    /// Returns to the previous scene, closes the dungeon windows and hides tooltips. If a
    /// wanted-item chapter is set (&gt; 0), the dungeon window reopens on that chapter after 4.1 s.
    /// </summary>
    void OnExitBtnClicked()
    {
        SceneManager.Instance.ReturnLastScene();
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();

        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.fuben_level_ui_window);
        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.fuben_ui_window);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ToolTips_ui_window, false);

        int chapter = GameRoot.GetGameSystem<CFuBenSys>().getWantItemChapter();
        if (chapter > 0)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, chapter);
            }, 4.1f);
        }
    }

    /// <summary>
    /// Non-team fights only. Above level 10 with 1 or 2 revives left, it needs at least 40 /
    /// useTime of item 100030 (20 at count 2, 40 at count 1, matching the cost ShowReviveCost
    /// shows) or a tip is shown instead. A team dungeon sends nothing here.
    /// </summary>
    void HandleReviveProcess()
    {
        int useTime = 0;

        if (GameState.GetGameType() != GameType.TYPE_TeamFuBen)
        {
            if (CAccMgr.Instance.Level > 10)
            {
                useTime = GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
                if (useTime <= 2 && useTime > 0)
                {
                    if (PackSys.CreateInstance().GetItemByID(100030).num < 40 / useTime)
                    {
                        WindowRoot.ShowTips(TextData.GetText(400110));
                        return;
                    }
                }
            }
            sendReviveReq();
        }
    }

    /// <summary>
    /// Fallback that re-enables Exit and Again after 10 s if no LevelAgain event has done it.
    /// </summary>
    IEnumerator recoveryExitBtn()
    {
        yield return new WaitForSeconds(10.0f);

        this.SetClickable(GetTrans("Exit_btn"), true);
        this.SetGray(GetTrans("Exit_btn"), false);
        this.SetClickable(GetTrans("Again_btn"), true);
        this.SetGray(GetTrans("Again_btn"), false);
    }

    /// <summary>
    /// 发送战斗重新开始请求
    /// </summary>
    void sendRestartFightReq()
    {
        // Greys Exit and Again so the restart cannot be sent twice. They come back on a LevelAgain
        // event with p1 false or after 10 s.
        this.SetClickable(GetTrans("Exit_btn"), false);
        this.SetGray(GetTrans("Exit_btn"), true);
        this.SetClickable(GetTrans("Again_btn"), false);
        this.SetGray(GetTrans("Again_btn"), true);

        base.StartCoroutine(recoveryExitBtn());

        // The restart action is a callback stored in the UI temp pool under the fight-info key.
        Action callback = (Action)UITempDataPool.GetData(EnumUITempData.ETD_FightInfo);
        callback();
    }

    /// <summary>
    /// 发送战斗复活请求
    /// </summary>
    void sendReviveReq()
    {
        // On the server reply, closes the window and revives whatever ended the level: the first
        // NPC in m_NpcPeopleList, or the player. Level state returns to normal, the fight window
        // reopens, and camera, buff and timer events are raised. The revive count drops by 1 only
        // at level 10 or higher.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_REVIVE, null, (SCPackage msg) =>
            {
                // 剔除[F591D3]符号
                string price = GetTrans(GetTrans("btn_revive"), "1_re").GetComponent<UILabel>().text;
                // Strips colour markup from the cost label: "[tag]20" splits on ']' and the last
                // part "20" becomes the price sent with the event.
                if(price.Contains("]"))
                {
                    string[] priceStr = price.Split(new char[]{']'});
                    price = priceStr[priceStr.Length - 1];
                }
                EventSys.Instance.AddEventNow(EEventType.LevelBuyResurrection, price);
                this.InitWindow(false, 0);
                if (GameRoot.GetGameSystem<CAccMgr>().Level >= 10)
                {
                    GameRoot.GetGameSystem<CFuBenSys>().subSingleLevelReviveTime(1);
                }
                if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
                {
                    CBaseGameType.m_NpcPeopleList[0].SetState(Creature.CreatureGameState.CGS_Resurrect);
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
                    fty.AddEventNow(EEventType.NPCMoveCamera, "", false);
                }
                else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
                {
                    // 播放音效
                    PlayUISound(EnumCommonSounds.scene_rebirth);
                    CPlayer.GetSelf().m_player.HandlePlayerResurrect(0.0f);
                    
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
                    EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
                    fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
                    fty.AddEventNow(EEventType.InterruptAutoAttack, false);
                    fty.AddEventNow(EEventType.MoveCamera, "", false);
                    // Blood, defend and gold-activity games also re-show their batch UI after a
                    // revive.
                    if (GameState.GetGameType() == GameType.TYPE_Blood || GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_ActivityGold)
                    {
                        fty.AddEvent(EEventType.UI_Msg_ShowBatch, true);
                    }
                    if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben && GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit > 0)
                    {
                        fty.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
                        fty.AddEventNow(EEventType.FuBenResurrectRefreshCondition);
                    }
                    else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl && GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit > 0)
                    {
                        fty.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
                    }
                }
            }, () =>
            {
            }, false, false, true);
    }

    /// <summary>
    /// Team-dungeon revive: closes the window and, if the player died, resurrects them and resumes
    /// the fight UI. The time-limit revive event is raised only when the team activity has a time
    /// limit.
    /// </summary>
    void TeamFuBenReviveCallBack()
    {
        this.InitWindow(false, 0);

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            CPlayer.GetSelf().m_player.HandlePlayerResurrect(0.0f);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
            EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
            fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
            fty.AddEventNow(EEventType.InterruptAutoAttack, false);
            fty.AddEventNow(EEventType.MoveCamera, "", false);
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_TeamFuBen
                && GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit > 0)
            {
                fty.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
            }
        }
    }

    #region 播放音效显示动画 1221
    /// <summary>
    /// Shows a star object, plays its tweens and sound, and clears its flag so SetLevelScore cannot
    /// replay it.
    /// </summary>
    void ShowStars(string ob_name,int pos)
    {
        Transform trans = GetTrans(ob_name);
        // 如果机制不成立，这里会出现叠加播放效果
        m_showStarFlag[pos] = false;
        this.SetActive(trans,true);
        this.PlayTweensInChildren(trans, true);
        PlayUISound(EnumCommonSounds.ES_StarFall);
    }

    void PlayStarFall()
    {
        PlayUISound(EnumCommonSounds.ES_StarFall);
    }
    #endregion

    /// <summary>
    /// 根据当前游戏窗口的播放倍率判断是否显示星星
    /// </summary>
    /// <param name="ratio"></param>
    void SetLevelScore(float ratio)
    {
        // Truncates ratio × 3 × score. With score 1 at ratio 0.5, 1.5 truncates to 1 and shows
        // star one. Only results of exactly 1, 2 or 3 show a star.
        int score = (int)(ratio * 3 * m_levelScore);
        if (score == 1 && m_showStarFlag[0])
        {
            this.ShowStars("Star_one", 0);
        }
        if (score == 2 && m_showStarFlag[1])
        {
            this.ShowStars("Star_two", 1);
        }
        if (score == 3 && m_showStarFlag[2])
        {
            this.ShowStars("Star_three", 2);
        }
    }

    /// <summary>
    /// 当前战斗完成后的评分标准，计算方式由设计组策划决定
    ///    根据剩余生命值计算评分;
    ///    根据剩余用时计算评分;
    /// </summary>
    /// <returns></returns>
    int CalculateScore()
    {
        // Either high HP or short time alone is enough. Example: HP 9.6 gives 3; HP 5 with 60 s
        // used gives 2 because 60 ≤ 90; HP 5 with 200 s gives 1.
        if (this.m_levelCurrentHp >= 9.5f || this.m_levelUsedTime <= 40.0f || (this.m_levelCurrentHp >= 9f && this.m_levelUsedTime <= 90.0f))
        {
            return 3;
        }
        else if (this.m_levelCurrentHp >= 8.5f || this.m_levelUsedTime <= 90f || (this.m_levelCurrentHp >= 7.5f && this.m_levelUsedTime <= 150f))
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 将时间转换为00：00格式的字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    string SecondsToTimeString(float time)
    {
        // Whole seconds only. 125.7 becomes 125 and reads "02:05". Hours are dropped: 3725 s also
        // reads "02:05".
        TimeSpan dTime = new TimeSpan(0, 0, (int)time);
        string minutesPrefix = dTime.Minutes > 9 ? "" : "0";
        string secondsPrefix = dTime.Seconds > 9 ? "" : "0";
        return minutesPrefix + dTime.Minutes + ":" + secondsPrefix + dTime.Seconds;
    }

    /// <summary>
    /// Captures the pre-fight level and exp that Update rolls from, resets the multiplier and VIP
    /// items, and routes the stored settlement by fight type. A failed settlement closes the
    /// window. For any other fight type neither branch runs. The stored account is reset at the end
    /// in every case.
    /// </summary>
    void HandleFinishFightAccount()
    {
        m_playerLevelBeforeEnd = CFuBenSys.Instance.getPlayerLevelBeforeFight();
        m_playerUpdateExpBeforeEnd = CFuBenSys.Instance.getPlayerUpdateExpBeforeFight();
        m_playerLevelExpBefore = CFuBenSys.Instance.getPlayerExpBeforeFight();
        m_vipAddItems = null;
        multTime = 1;
        fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        if (fightType == FightType.TYPE_Fuben)
        {
            m_fType = LevelEndWindowFightType.Fuben;
            //闯关副本   
            if (CFightInfoSys.Instance.isCurFightAccountSuccess())
            {
                onReqFubenFinishSuc(CFightInfoSys.Instance.getCurFightAccountInfo());
            }
            else
            {
                this.InitWindow(false, 0);
                SceneManager.Instance.ReturnLastScene();
            }
        }
        else if (fightType == FightType.TYPE_Activity_Protect_Girl || fightType == FightType.TYPE_Activity_Equip)
        {
            m_fType = LevelEndWindowFightType.Activity;
            //活动副本
            if (CFightInfoSys.Instance.isCurFightAccountSuccess())
            {
                LuaSystemRoot l = GameRoot.Instance.GetLuaSystem("ActivityData");;
                if(fightType == FightType.TYPE_Activity_Protect_Girl){
                    // Activity multiplier comes from a Lua lookup, key 4 for protect-girl and 3
                    // for equip, truncated to int.
                    double times = l.GetLuaDoubleData("GetMultipleByType",new object[]{4});
                    multTime = (int)times;
                }else if(fightType == FightType.TYPE_Activity_Equip){
                     double times = l.GetLuaDoubleData("GetMultipleByType",new object[]{3});
                     multTime = (int)times;
                }else{
                    multTime = 1;
                }
                onReqActivityFinishSuc(CFightInfoSys.Instance.getCurFightAccountInfo());
            }
            else
            {
                this.InitWindow(false, 0);
                GameRoot.Instance.ChangeState(JalvoLiaStateType.MainCityState);
            }
        }
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
    }

    /// <summary>
    /// No package closes the window and returns to the previous scene. Player or NPC death shows
    /// the failure panel. Completion with status 0 shows victory; any other status or a null body
    /// shows an error window whose OK does the same close and return. Other level states do
    /// nothing.
    /// </summary>
    void onReqFubenFinishSuc(SCPackage msg)
    {
        if (msg == null) {
            this.InitWindow(false, 0);
            SceneManager.Instance.ReturnLastScene();
            return;
        }
        
        int status = -1;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)//战斗失败
        {
            ShowFail(msg.body.pworldFinishRsp);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)//战斗成功
        {
            if(msg.body != null){
                status = msg.body.pworldFinishRsp.status;
                if(status == 0)
                {
                    ShowVictory(msg.body.pworldFinishRsp);
                    return;
                }else{
                    HandleErrorWindow.m_contentStr = "verify failed";
                    HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnFubenFalutCallBack);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,0);
                        return;
                }
            }
            HandleErrorWindow.m_contentStr = "verify failed";
            HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnFubenFalutCallBack);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,0);
        }
    }

    /// <summary>
    /// Same routing as the dungeon handler, but victory reads activityFinishRsp while failure still
    /// reads pworldFinishRsp.
    /// </summary>
    void onReqActivityFinishSuc(SCPackage msg)
    {
        if (msg == null) {
            this.InitWindow(false, 0);
            SceneManager.Instance.ReturnLastScene();
            return;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)//战斗失败
        {
            ShowFail(msg.body.pworldFinishRsp);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)//战斗成功
        {
            if(msg.body != null){
                if(msg.body.activityFinishRsp.status == 0)
                {
                    ShowVictory(msg.body.activityFinishRsp);
                    return;
                }else{
                    HandleErrorWindow.m_contentStr = TextData.GetText(61211);
                    HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnActivityFalutCallBack);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,0);
                    return;
                }
            }

            HandleErrorWindow.m_contentStr = TextData.GetText(61211);
            HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnActivityFalutCallBack);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,0);
        }
    }

    /// <summary>
    /// Error-window OK callbacks: close and return to the previous scene; both parameters are
    /// ignored.
    /// </summary>
    void OnFubenFalutCallBack(object param1 = null, object param2 = null)
    {
        this.InitWindow(false, 0);
        SceneManager.Instance.ReturnLastScene();
    }

    void OnActivityFalutCallBack(object param1 = null, object param2 =null)
    {
        this.InitWindow(false, 0);
        SceneManager.Instance.ReturnLastScene();
    }
}
