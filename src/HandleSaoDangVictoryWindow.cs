/*
 * Shows the result of a sweep run: up to two dropped items whose counts roll up from zero, an
 * optional reward multiplier badge and a VIP bonus row. InitWindowDetail loads the drop list, the
 * VIP bonus list and the multiplier from the money activity system and fills the icons. It then
 * starts one of two coroutines, depending on whether the player's VIP level meets the bonus
 * requirement. The coroutines drive Update through the shared m_beginTime and m_rollStep: step 1
 * rolls the base counts and step 2 rolls the VIP bonus on top. Both coroutines end in
 * HandleBtnShow, which queues a pending level-up popup once.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using tortador;

public class HandleSaoDangVictoryWindow : WindowRoot
{
    /// <summary>
    /// 扫荡奖励
    /// </summary>
    private int type = 1;
    /// <summary>
    /// The drop list and the VIP bonus list are read together, index by index, so the bonus list
    /// needs an entry for each drop shown.
    /// </summary>
    private List<CSItem> saoDangItemList = new List<CSItem>();
    private List<CSItem> vipItemPlus = new List<CSItem>();
    private int vipLevel;
    private int multTime = 1;
    /// <summary>
    /// Set by HandleBtnShow; it lets closing the window run that method when the animation was cut
    /// short.
    /// </summary>
    private bool m_isRun = false;
    private int getSaoDangMoneyNum1 = 0;
    private int getSaoDangJiuMeiNum1 = 0;
    private int getSaoDangJiuMeiNum2 = 0;
    /// <summary>
    /// float.MaxValue keeps GameRoot.m_gameTime - m_beginTime negative, so Update does nothing
    /// until a coroutine sets a start time.
    /// </summary>
    private float m_beginTime = float.MaxValue;
    /// <summary>
    /// Length of each counting roll. Update's interpolation divides by the literal 0.5, so the two
    /// values must change together.
    /// </summary>
    private float m_duration = 0.5f;
    /// <summary>
    /// 0 means idle, 1 rolls the base counts, and 2 rolls the base plus the VIP bonus.
    /// </summary>
    private int m_rollStep = 0;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // Coroutines are stopped unless both real-time memory-clearing flags are on.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                StopAllCoroutines();
            }
            // If the window closes before an animation reached HandleBtnShow, the pending level-up
            // popup is still queued here.
            if (!m_isRun)
            {
                HandleBtnShow();
            }
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "bg_blk":
            case "close_btn":
            case "ok_btn":
                {
                    InitWindow(false);
                    // Also marks the sweep window itself as closed in the window manager.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, false);
                }
                break;
        }
    }

    void InitWindowDetail()
    {


        // Reset on every open so the end-of-animation work can run again for this result.
        m_isRun = false;

        SetActive(GetTrans("seal"), false);
        SetActive(GetTrans("mulitple"), false);

        ActivityType sys_t = CMoneyActivitySys.Instance.getSaoDangActivityType();
        // Returns the start time to the sentinel, so Update stops changing labels until the new
        // animation starts.
        m_beginTime = float.MaxValue;

        vipLevel = VipSys.Instance.GetVipLv();
        m_rollStep = 0;
        type = (int)sys_t;
       
        // The award entry for this activity type supplies the VIP level that the bonus requires
        // and its percentage.
        zenrelin.BonusItem r = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);
        SetActive(GetTrans("vip_root"), false);
        SetActive(GetTrans("texiao"), false);
        saoDangItemList = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDropItemList();
        vipItemPlus = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangVipPlusList();
        multTime = GameRoot.GetGameSystem<CMoneyActivitySys>().GetSaoDangRewardsTimes();
        int hightLevel = (int)ConstantsData.GetValue(70005);

        float hightItemDropRate = ConstantsData.GetValue(800765);


        if (saoDangItemList.Count > 0)
        {
            if (saoDangItemList.Count == 1)
            {
                SetActive(GetTrans("item1"), true);
                SetActive(GetTrans("item2"), false);
                Transform item1Trans = GetTrans("item1");
                zenrelin.ResItem resItem1 = null;


                // Special case for a single drop of item 100040 when the player's level before the
                // fight reached the configured threshold. The icon comes from item 100000, and
                // both the base and VIP counts are multiplied by the configured rate and
                // truncated. Example: counts 1000 and 200 with rate 1.5 become 1500 and 300.
                if (saoDangItemList[0].id == 100040 && CFuBenSys.Instance.getPlayerLevelBeforeFight() >= hightLevel)
                {
                    resItem1 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(100000);

                    // The scaled counts are written back into the list entries that Update reads,
                    // so the rolling numbers use them too.
                    saoDangItemList[0].num = (int)(saoDangItemList[0].num * hightItemDropRate);
                    vipItemPlus[0].num = (int)(vipItemPlus[0].num * hightItemDropRate);


                    SetLabel(GetTrans(item1Trans, "num"), "x" + GetShowNumber(saoDangItemList[0].num));
                }
                else
                {
                    resItem1 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(saoDangItemList[0].id);


                    SetLabel(GetTrans(item1Trans, "num"), "x" + GetShowNumber(saoDangItemList[0].num));

                }

                SetSprite(GetTrans(item1Trans, "ico"), resItem1.icon);
                InitToolShowItem(GetTrans(item1Trans, "bg"), resItem1);
                SetItemQulity(GetTrans(item1Trans, "quality"), resItem1);

            }
            else
            {
                // With two or more drops only the first two are shown. These labels start at the
                // final counts until Update overwrites them during the roll.
                SetActive(GetTrans("item1"), true);
                SetActive(GetTrans("item2"), true);


                zenrelin.ResItem resItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(saoDangItemList[0].id);
                zenrelin.ResItem resItem2 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(saoDangItemList[1].id);

                int item1Num = saoDangItemList[0].num;
                int item2Num = saoDangItemList[1].num;
                Transform item1Trans = GetTrans("item1");
                Transform item2Trans = GetTrans("item2");



                SetSprite(GetTrans(item1Trans, "ico"), resItem.icon);
                InitToolShowItem(GetTrans(item1Trans, "bg"), resItem);
                SetItemQulity(GetTrans(item1Trans, "quality"), resItem);

                SetSprite(GetTrans(item2Trans, "ico"), resItem2.icon);
                InitToolShowItem(GetTrans(item2Trans, "bg"), resItem2);
                SetItemQulity(GetTrans(item2Trans, "quality"), resItem2);

                SetLabel(GetTrans(item1Trans, "num"), "x" + GetShowNumber(item1Num));
                SetLabel(GetTrans(item2Trans, "num"), "x" + GetShowNumber(item2Num));

            }

        }
        else
        {
            // With no drops both slots are hidden, and Update skips its rolling.
            SetActive(GetTrans("item1"), false);
            SetActive(GetTrans("item2"), false);
        }

        getSaoDangMoneyNum1 = 0;
        getSaoDangJiuMeiNum1 = 0;
        getSaoDangJiuMeiNum2 = 0;

        // Meeting the VIP requirement plays the bonus roll; otherwise the bonus appears greyed as
        // a requirement and the counts stay at base. Starting by name lets StopAllCoroutines end
        // either coroutine when the window closes.
        if (vipLevel >= r.vip)
        {
            StartCoroutine("PlayAnimal");
        }
        else
        {
            StartCoroutine("PlayAnimalNoFx");
        }
    }



    IEnumerator PlayAnimal()
    {
        // Step 1 makes Update roll each shown count from 0 to its base value over half a second.
        m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 1;
        // The seal badge and the multiplier text appear only when the reward multiplier is above
        // 1.
        if (multTime > 1)
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), "x" + multTime);
            PlayTweensInChildren(GetTrans("seal"));

            Transform mulitple = GetTrans("mulitple");
            SetActive(mulitple, true);
            SetLabel(GetTrans(mulitple, "bg2"), TextData.GetText(2000121, multTime.ToString()));
        }
        else
        {
            SetActive(GetTrans("seal"), false);
            SetActive(GetTrans("mulitple"), false);
        }

        yield return new WaitForSeconds(1);


        zenrelin.BonusItem r = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);


        SetActive(GetTrans("vip_root"), true);
        SetActive(GetTrans("vip_no_plus"), false);
        SetActive(GetTrans(GetTrans("vip_root"), "label"), true);
        SetGray(GetTrans(GetTrans("vip_root"), "bg"), false, false);
        SetLabel(GetTrans("vip_level"), "VIP" + r.vip);
        SetLabel(GetTrans("vip_plus"), " +" + r.bonusValue + "%");

        // Restarting the clock with step 2 makes Update roll from the base count to base plus
        // bonus. For example, base 200 with bonus 40 shows 220 after 0.25 seconds.
        m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 2;

        yield return new WaitForSeconds(0.2f);

        // Runs 0.2 seconds into the bonus roll, before the counts reach their final values.
        HandleBtnShow();
    }


    IEnumerator PlayAnimalNoFx()
    {
        // Starts the same way as PlayAnimal, but m_rollStep stays 1, so the counts never include
        // the VIP bonus.
        m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 1;
        if (multTime > 1)
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), "x" + multTime);
            PlayTweensInChildren(GetTrans("seal"));

            Transform mulitple = GetTrans("mulitple");
            SetActive(mulitple, true);
            SetLabel(GetTrans(mulitple, "bg2"), TextData.GetText(2000121, multTime.ToString()));
        }
        else
        {
            SetActive(GetTrans("seal"), false);
            SetActive(GetTrans("mulitple"), false);
        }

        zenrelin.BonusItem r = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);
        yield return new WaitForSeconds(0.8f);

            SetActive(GetTrans("vip_root"), true);
            SetActive(GetTrans("vip_no_plus"), true);
            SetActive(GetTrans(GetTrans("vip_root"), "label"), false);
            // Greys the row and shows the required VIP level and bonus percent instead of applying
            // the bonus.
            SetGray(GetTrans(GetTrans("vip_root"), "bg"), true, false);
            SetActive(GetTrans("texiao"), false);
            SetLabel(GetTrans("vip_no_plus"), "VIP" + r.vip + " +" + r.bonusValue + "%");

            yield return new WaitForSeconds(0.2f);

            HandleBtnShow();   
    }


    void HandleBtnShow()
    {
        // Records that the end-of-animation work ran, so closing the window does not repeat it.
        m_isRun = true;
        if (GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp)
        {
            SoundManager.instance.PlaySounds(EnumUISounds.ES_SkillUp);

            // Unlocks the popup queue before pushing the level-up window. The flag is then
            // cleared, so the popup is queued once per level-up.
            PopupWindowManager.getinstance().Unlock();
            PopupItem item = new PopupItem();
            item.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;

            PopupWindowManager.getinstance().PushWindow(item);
            GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp = false;
        }
    }

    private void Update()
    {
        // Stays negative while m_beginTime holds its sentinel, so labels are not touched between
        // animations.
        float time = GameRoot.m_gameTime - m_beginTime;

        if (time < 0)
        {
            return;
        }

        if (saoDangItemList != null && saoDangItemList.Count > 0)
        {
            Transform item1Trans = GetTrans("item1");
            Transform item2Trans = GetTrans("item2");
            for (int i = 0; i < 2; i++)
            {
                int shownNum = 0;
                int pos = i + 1;
                Transform slot = GetTrans("item" + pos);
                if (i < saoDangItemList.Count)
                {
                    if (time <= m_duration)
                    {
                        if (m_rollStep == 1)
                        {
                            // The base roll is linear in time and truncated by the cast: a count
                            // of 200 shows 100 at 0.25 seconds.
                            shownNum = (int)((time / 0.5f) * saoDangItemList[i].num);
                        }
                        else
                        {
                            shownNum = saoDangItemList[i].num + (int)((time / 0.5f) * vipItemPlus[i].num);
                        }
                        
                    }
                    else
                    {
                        // Once the roll time has passed, the exact final value is written every
                        // frame, so truncation never leaves a label short.
                        if (m_rollStep == 1)
                        {
                            shownNum = saoDangItemList[i].num;
                        }
                        else
                        {
                            shownNum = saoDangItemList[i].num + vipItemPlus[i].num;
                        }
                        
                    }

                    SetLabel(GetTrans(slot, "num"), "x" + GetShowNumber(shownNum));
                }
            }

        }
    }

}
