/*
 * Tracks the player's VIP points and level, and drives the UI reactions to them. The level is
 * derived from the VIP points item in the pack: the code walks the VIP table upward until the next
 * row's pointneed exceeds the points. Init builds, for every level, the rights texts that are new
 * at that level, and records the lowest level granting each text; it also subscribes UpdateVipExp
 * to VipPoints_Change so a level gain fires store, level-up, guide and refresh events. The second
 * half stores the server's diamond UI reply (first-purchase ids, month card value, open flags) and
 * the list of levels whose gift bag is held, then chooses what the main gift button shows and
 * opens.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class VipSys : ISystem {
    public enum VipLevel
    {
        VL_0 = 0,
    }

    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static VipSys Instance;
    /// <summary>
    /// Raw VIP points, taken either from the pack item count or from the new value carried by
    /// VipPoints_Change.
    /// </summary>
    private int m_vipExp;
    /// <summary>
    /// Cached level for m_vipExp, computed by GetLvByExp. CheckOpenLv2Store reads it directly
    /// without refreshing it.
    /// </summary>
    private int m_vipLv;
    /// <summary>
    /// Highest nonzero ID seen in the VIP table during Init; stays 0 if the table holds no nonzero
    /// rows.
    /// </summary>
    private int m_maxVipLv;
    /// <summary>
    /// Maps a rights text id to the lowest VIP level whose rights include it. GetRightsByLv fills
    /// it through InsertMinVipLv, and GetFunctionOpenLv reads it.
    /// </summary>
    private Dictionary<int, int> m_openMinVipLvDic = new Dictionary<int, int>();
    /// <summary>
    /// Per level, the rights texts of that level minus those of the level below. It is built once
    /// in Init for every nonzero ID, so key 0 is absent.
    /// </summary>
    private Dictionary<int, List<string>> m_vipRightsDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// Lets GetVipExp read the pack only once after Init or Reset; GetVipLv ignores it.
    /// </summary>
    private bool m_hasInit = false;
    /// <summary>
    /// VIP levels whose gift bag item is in the pack, with 0 standing for the first-purchase bag
    /// (m_FFPriceBagId). Every add path checks Contains first, so entries stay unique.
    /// </summary>
    private List<int> m_hashPriceBag = new List<int>();
    /// <summary>
    /// Open flags keyed by id from the server reply; InitDiamondChargeInfo clears and rebuilds the
    /// dictionary on each reply.
    /// </summary>
    private Dictionary<int, bool> m_DictDiamonOpen = new Dictionary<int, bool>();
    /// <summary>
    /// Ids from the reply's f_indexs; null until InitDiamondChargeInfo runs. A non-empty list is
    /// what makes IsEverFlush true. AddFirstFlush and CheckProductEverBuy use it without a null
    /// check, so both need the reply to have arrived first.
    /// </summary>
    private List<int> m_FirstFlush = null;
    private int m_mouthCardLastDate = 0;
    /// <summary>
    /// gifts_id of the diamond info chosen in Init; it identifies the first-purchase bag both in
    /// the pack and on the main button.
    /// </summary>
    private int m_FFPriceBagId = 0;
    public List<int> HashPriceBag { get { return m_hashPriceBag; } }
    public int FFPriceBagId { get { return m_FFPriceBagId; } }

    /// <summary>
    /// Charge windows currently registered as open. While the list is non-empty, UpdateVipExp does
    /// not auto-open the charge window on a level-up.
    /// </summary>
    private List<TortaDorWindowEnum> _m_VipWindowOpenList = new List<TortaDorWindowEnum>();
    private int m_oldVipLevel;

    public override void Init()
    {
        base.Init();
        Instance = this;
        // Every VIP row except ID 0 gets a rights list. Building each list also feeds
        // m_openMinVipLvDic as a side effect, so that map is complete only after this loop
        // finishes.
        foreach (var entry in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>())
        {
            var curVip = (VIP)entry.Value;
            if (curVip.ID != 0)
            {
                // Removing before Add lets a repeated Init replace an entry instead of making
                // Dictionary.Add throw on a duplicate key.
                if (m_vipRightsDic.ContainsKey(curVip.ID))
                {
                    m_vipRightsDic.Remove(curVip.ID);
                }
                m_vipRightsDic.Add(curVip.ID, GetVipRightsListByLv(curVip.ID));
                if (curVip.ID > m_maxVipLv)
                {
                    m_maxVipLv = curVip.ID;
                }
            }
        }

        // Tries info id 1 when the ZZ card is disabled and 0 otherwise, then falls back to the
        // other id. If neither exists, m_FFPriceBagId keeps its previous value, which is 0 on
        // first run.
        var info = CIAPSys.GetDiamondInfoByID(LocalSys.Instance.IsDisableZZCard() ? 1 : 0);
        if (info == null)
        {
            info = CIAPSys.GetDiamondInfoByID(LocalSys.Instance.IsDisableZZCard() ? 0 : 1);
        }

        if (info != null)
        {
            m_FFPriceBagId = info.gifts_id;
        }

        // The event carries the old points in p1 and the new points in p2, both boxed ints.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.VipPoints_Change, delegate(EEventType eventId, object p1, object p2)
            {
                UpdateVipExp((int)p1, (int)p2);
            }
            );

        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        // Points, level and purchase state are cleared, but the rights tables and m_maxVipLv built
        // by Init are kept. The next GetVipExp rereads the pack because m_hasInit is false.
        base.Reset();
        m_vipExp = 0;
        m_vipLv = 0;
        m_hasInit = false;
        if (m_hashPriceBag != null)
            m_hashPriceBag.Clear();
        if (null != m_FirstFlush)
            m_FirstFlush.Clear();
        m_mouthCardLastDate = 0;
    }

    #region Privates
    private void InitVipState()
    {
        // A missing points item counts as 0 points, which GetLvByExp turns into level 0.
        var hasItem = PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID));
        if (null == hasItem)
        {
            m_vipExp = 0;
        }
        else
        {
            m_vipExp = hasItem.num;
        }
        m_vipLv = GetLvByExp(m_vipExp);
        m_hasInit = true;
    }
    /// <summary>
    /// Climbs one level at a time while row curLv+1 exists and its pointneed is at most exp.
    /// Example: if rows 1 and 2 need 10 and 50 points, exp 30 passes row 1, stops at row 2 and
    /// returns 1; exp 5 returns 0. A gap in the IDs stops the climb at the gap.
    /// </summary>
    private int GetLvByExp(int exp)
    {
        var curLv = 0;
        var nextVip = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(curLv + 1);
        while (nextVip != null && nextVip.pointneed <= exp)
        {
            curLv = curLv + 1;
            nextVip = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(curLv + 1);
        }
        return curLv;
    }

    //只缓存需要弹的VIP充值界面
    public void WhenOpenAVipWindow(TortaDorWindowEnum we)
    {
        if (_m_VipWindowOpenList.Contains(we))
            return;

        _m_VipWindowOpenList.Add(we);
    }

    public void WhenCloseAVipWindow(TortaDorWindowEnum we)
    {
        if (_m_VipWindowOpenList.Contains(we))
            _m_VipWindowOpenList.Remove(we);
    }

    /// <summary>
    /// The old level is recomputed from the event's oldExp rather than taken from m_vipLv. Only a
    /// strict rise runs the block below; an equal or lower level just updates the cached values.
    /// </summary>
    private void UpdateVipExp(int oldExp, int newExp)
    {
        var oldLv = GetLvByExp(oldExp);
        m_vipExp = newExp;
        var curLv = GetLvByExp(m_vipExp);
        m_vipLv = curLv;
        if (curLv > oldLv)
        {
            // Set before the events below so listeners can read the level the player came from.
            DiamondChargeWindow.m_oldVip = oldLv;
            CheckOpenNewStore(oldLv, curLv);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_VipLvUp, null, null);

            TortaDorWindowMgr.Instance.GetCurWindowRoot();
            // The charge window opens only when no charge window is registered, the game is in the
            // main city or the border check passes, the window is not already open, and the build
            // is not pre-publish.
            if (_m_VipWindowOpenList.Count == 0)
            {
                if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || RealTimePVPSys.Instance.CheckIsCountryBorder()) //只有在主城中弹出充值界面,保证不和其他界面冲突
                {
                    if ( ! TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.vipcharge_third_ui_window) && ! LocalSys.Instance.CheckIsPrePublish())
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_third_ui_window, true);
                    }
                }
            }
            
            // 判断新手引导
            if(NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.VIPLevelUp))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.VIPLevelUp, new string[] {curLv.ToString()});
            }
            EventSys.Instance.AddEventNow(EEventType.UpdatePlayerInSceneLabel);
            TaskSys.Instance.SetActivityNeedRefreshWindow(true); //3780 添加vip升级对狩猎季的显示刷新--2015-8-13

			if(Version.Instance.IsSoutheastAsia())
				RalviLorSDKSys.ralvilorTrackVIPEvent(m_vipLv,m_oldVipLevel);
        }
    }

    /// <summary>
    /// Each store tier is announced only when the old level lacks it and the new level has it.
    /// Store tiers are ordered by shopopen: 102, then 103, then 104.
    /// </summary>
    void CheckOpenNewStore(int oldLv, int newLv)
    {
        // Several tiers can be announced in one call. Example: if the old level's shopopen is 0
        // and the new level's is 104, all three checks pass and three events fire.
        if (!CheckOpenLv2Store(oldLv) && CheckOpenLv2Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv2);
        }
        if (!CheckOpenLv3Store(oldLv) && CheckOpenLv3Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv3);
        }
        if (!CheckOpenLv4Store(oldLv) && CheckOpenLv4Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv4);
        }
    }
    #endregion
    #region Datas 
    public int GetVipExp()
    {
        // Reads the pack only on the first call after Init or Reset; later calls return the cached
        // points.
        if (!m_hasInit)
        {
            InitVipState();
        }
        return m_vipExp;
    }
    public int GetVipLv()
    {
        // Rereads the pack on every call, overwriting m_vipExp and m_vipLv. Everything built on
        // GetCurrentVip therefore sees the current pack count.
        InitVipState();
        return m_vipLv;
    }
    public VIP GetVipByLv(int lv)
    {
        // Returns whatever the table gives for lv; HasNext and HasPre treat a missing row as null.
        return (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv);
    }

    /// <summary>
    /// Collects localized texts for every right granted by row lv, in a fixed order, and records lv
    /// as a candidate minimum for each text added. Row checks use thresholds such as field &gt; 0,
    /// so they repeat at higher levels. Checks against a constant entry's value use ==, so those
    /// texts appear only at exactly that level. curVip is used unchecked, so row lv must exist.
    /// </summary>
    private List<string> GetRightsByLv(int lv)
    {
        var retStrList = new List<string>();
        var curVip = GetVipByLv(lv);
        Constant config = null;
        if (curVip.sweeplocked == 1)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipSweepLocked));
            InsertMinVipLv((int)EnumText.ET_VipSweepLocked, lv);
        }

        if (curVip.tentimeslocked == 1)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipSweepTen));
            InsertMinVipLv((int)EnumText.ET_VipSweepTen, lv);
        }

        if (curVip.AutoSkillOpen > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipAutoRelease));
            InsertMinVipLv((int)EnumText.ET_vipAutoRelease, lv);
        }
        //配置表取
        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(290001);
        // Exact match: this right is listed only at the level equal to the constant, never above
        // it.
        if (config.value == lv)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipSendFlower99));
            InsertMinVipLv((int)EnumText.ET_vipSendFlower99, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80023);
        if (config.value == lv)
        {
            config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80024);
            // The text argument is the second constant's value with a percent sign appended; for
            // example, value 20 gives "20%".
            retStrList.Add(TextData.GetText(EnumText.ET_vipACAWNaiBei, new string[] { config.value.ToString() + "%"}));
            InsertMinVipLv((int)EnumText.ET_vipACAWNaiBei, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80029);
        if (config.value == lv)
        {
            config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80030);
            retStrList.Add(TextData.GetText(EnumText.ET_vipACAWJiuMei, new string[] { config.value.ToString() + "%" }));
            InsertMinVipLv((int)EnumText.ET_vipACAWJiuMei, lv);
        }
        if (curVip.minIntellQua > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_MinIntellQuality, new string[] { WindowRoot.GetQualityStr(curVip.minIntellQua) }));
            InsertMinVipLv((int)EnumText.ET_MinIntellQuality, lv);
        }

        // >= makes this right part of every level from the constant upward. The diff in
        // GetVipRightsListByLv then shows it only at the first such level.
        if (lv >= (int)ConstantsData.GetValue(501331))
        {
            retStrList.Add(TextData.GetText(EnumText.ET_OneKeyFinishLoopTask));
            InsertMinVipLv((int)EnumText.ET_OneKeyFinishLoopTask, lv);
        }

        if (curVip.fishquick == 1)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_OneKeyFish));
            InsertMinVipLv((int)EnumText.ET_OneKeyFish, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80022);
        if (config.value == lv)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipACAWNaiBeiSD));
            InsertMinVipLv((int)EnumText.ET_vipACAWNaiBeiSD, lv);
        }

        if (curVip.treasureopen > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipTreasureOpen, new string[] { curVip.treasureopen.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipTreasureOpen, lv);
        }

        if (curVip.guoguanReward > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipNZBZReward, new string[] { curVip.guoguanReward.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipNZBZReward, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80037);
        if (config.value == lv)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipACAWGuoGuanSD));
            InsertMinVipLv((int)EnumText.ET_vipACAWGuoGuanSD, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80051);
        if (config.value == lv)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipSTAvatarUseDiamond));
            InsertMinVipLv((int)EnumText.ET_vipSTAvatarUseDiamond, lv);
        }

        config = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80052);
        if (config.value == lv)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipSTWingUseDiamond));
            InsertMinVipLv((int)EnumText.ET_vipSTWingUseDiamond, lv);
        }

        // The else-if chain gives each level at most one shop text, chosen by its own shopopen
        // value.
        if (curVip.shopopen == 102)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipShopOpen1));
            InsertMinVipLv((int)EnumText.ET_VipShopOpen1, lv);
        }
        else if (curVip.shopopen == 103)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipShopOpen2));
            InsertMinVipLv((int)EnumText.ET_VipShopOpen2, lv);
        }
        else if (curVip.shopopen == 104)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipShopOpen3));
            InsertMinVipLv((int)EnumText.ET_VipShopOpen3, lv);
        }

        if (curVip.flowertype > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipFlowerNum, new string[] { curVip.flowertype.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipFlowerNum, lv);
        }
        //206580
        if (curVip.TaReset > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipTaResetTimes, new string[] { curVip.TaReset.ToString() }));
            InsertMinVipLv((int)EnumText.ET_vipTaResetTimes, lv);
        }

        if (curVip.friendNum > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipFriendMaxNum, new string[] { curVip.friendNum.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipFriendMaxNum, lv);
        }

        if (curVip.friendAssist > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_ViPFriendHelpNum, new string[] { curVip.friendAssist.ToString() }));
            InsertMinVipLv((int)EnumText.ET_ViPFriendHelpNum, lv);
        }

        if (curVip.fishtimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipFishTime, new string[] { curVip.fishtimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipFishTime, lv);
        }

        if (curVip.physicallimit > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipPhysicalBuyTimes, new string[] { curVip.physicallimit.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipPhysicalBuyTimes, lv);
        }

        if (curVip.sweeptickets > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipSweepTickets, new string[] { curVip.sweeptickets.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipSweepTickets, lv);
        }

        if (curVip.skillpoints > 10)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipSkillPoints, new string[] { curVip.skillpoints.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipSkillPoints, lv);
        }

        if (curVip.goldentimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipGoldenTimes, new string[] { curVip.goldentimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipGoldenTimes, lv);
        }

        if (curVip.elitetimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipElieTimes, new string[] { curVip.elitetimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipElieTimes, lv);
        }

        if (curVip.arenatimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_VipArenaTimes, new string[] { curVip.arenatimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_VipArenaTimes, lv);
        }
        // Values below 1000 count as a discount and are shown divided by 100; for example, 850 is
        // shown as "8.5".
        if (curVip.discount[6] < 1000)
        {
            retStrList.Add(TextData.GetText(1941, new string[] {(curVip.discount[6] / 100f).ToString()}));
            InsertMinVipLv(1941, lv);
        }

        if (curVip.discount[7] < 1000)
        {
            retStrList.Add(TextData.GetText(1942, new string[] { (curVip.discount[7] / 100f).ToString() }));
            InsertMinVipLv(1942, lv);
        }

        if (curVip.discount[5] < 1000)
        {
            retStrList.Add(TextData.GetText(1943, new string[] { (curVip.discount[5] / 100f).ToString() }));
            InsertMinVipLv(1943, lv);
        }

        if (curVip.discount[10] < 1000)
        {
            retStrList.Add(TextData.GetText(1944, new string[] { (curVip.discount[10] / 100f).ToString() }));
            InsertMinVipLv(1944, lv);
        }
        // These two counts need a value above 1, not above 0, to be listed.
        if (curVip.huanjingtimes > 1)
        {
            retStrList.Add(TextData.GetText(1945, new string[] {curVip.huanjingtimes.ToString()}));
            InsertMinVipLv(1945, lv);
        }

        if (curVip.jingliTimes > 1)
        {
            retStrList.Add(TextData.GetText(1926, new string[] {curVip.jingliTimes.ToString()}));
            InsertMinVipLv(1926, lv);
        }

        if (curVip.specialoffrefreshtimes > 0)
        {
            retStrList.Add(TextData.GetText(2079, new string[] {curVip.specialoffrefreshtimes.ToString()}));
            InsertMinVipLv(2079, lv);
        }

        if (curVip.votetimes > 0)
        {
            retStrList.Add(TextData.GetText(1962, new string[] { curVip.votetimes.ToString() }));
            InsertMinVipLv(1962, lv);
        }

        // The text embeds lv-1, so it differs at every level and is never removed by the diff. It
        // is also not entered into the minimum-level map.
        if (lv > 1)
            retStrList.Add(TextData.GetText(EnumText.ET_VipCludePre, new string[] { (lv - 1).ToString() }));
        if (curVip.robtimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipRobTimes, new string[] { curVip.robtimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_vipRobTimes, lv);
        }

        //206579
        if (curVip.escorttimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipEscorttimes, new string[] { curVip.escorttimes.ToString() }));
            InsertMinVipLv((int)EnumText.ET_vipEscorttimes, lv);
        }


        //206525
        if (curVip.specialoffrefreshtimes > 0)
        {
            retStrList.Add(TextData.GetText(EnumText.ET_vipStoreSpecialOff));
            InsertMinVipLv((int)EnumText.ET_vipStoreSpecialOff, lv);
        }


        return retStrList;
    }

    /// <summary>
    /// Removes from lv's list every text that also appears in lv-1's list. Matching is by the whole
    /// string, so a changed count (for example arena times 5 at one level and 8 at the next) yields
    /// a new text and stays. Level 0 returns its full list.
    /// </summary>
    private List<string> GetVipRightsListByLv(int lv)
    {
        if (lv == 0)
        {
            return GetRightsByLv(lv);
        }
        var preList = GetRightsByLv(lv - 1);
        var currentList = GetRightsByLv(lv);
        for (var index = 0; index < currentList.Count; index++)
        {
            if (preList.Find(str => str == currentList[index]) != null)
            {
                currentList.RemoveAt(index);
                // Steps back after RemoveAt so the element that shifted into this index is still
                // checked.
                index--;
            }
        }
        return currentList;
    }

    public List<string> GetVipRightsByLv(int lv)
    {
        // Returns the cached list itself, so changes made by a caller persist. Yields null for 0
        // and any level without a row.
        if (m_vipRightsDic.ContainsKey(lv))
        {
            return m_vipRightsDic[lv];
        }
        return null;
    }

    public bool HasNext(int lv)
    {
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv + 1) != null;
    }

    public bool HasPre(int lv)
    {
        // Level 1 never reports a previous level, even though row 0 may exist.
        if (lv == 1)
            return false;

        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv - 1) != null;
    }

    public VIP GetCurrentVip()
    {
        // Goes through GetVipLv, so each call rereads the pack.
        var curLv = GetVipLv();
        return GetVipByLv(curLv);
    }

    public bool CheckCanSweepTen()
    {
        return GetCurrentVip().tentimeslocked == 1;
    }

    //lv为-1表示当前vip等级
    public bool CheckCanDiamondSweep(int lv = -1)
    {
        return GetCurrentVip().sweeplocked == 1;
    }

    public bool CheckOpenLv2Store(int lv = -1)
    {
        // With -1 this uses the cached m_vipLv, while the Lv3 and Lv4 checks use GetCurrentVip and
        // refresh it.
        VIP curVip = null;
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        else
        {
            curVip = GetVipByLv(m_vipLv);
        }
        return curVip.shopopen >= 102;
    }

    public bool CheckOpenLv3Store(int lv = -1)
    {
        // GetCurrentVip runs even when lv is given, so the pack is reread and m_vipLv updated
        // either way.
        var curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        return curVip.shopopen >= 103;
    }

    public bool CheckOpenLv4Store(int lv = -1)
    {
        var curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        return curVip.shopopen >= 104;
    }

    public bool CheckOpenSpecialOffStore(int lv = -1)
    {
        var curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        // Needs both a shopopen of at least 111 and an account level of at least the constant's
        // value.
        return curVip.shopopen >= 111 && CAccMgr.Instance.Level >= (int) ConstantsData.GetValue(40019);
    }

    public bool CheckCanAutoRelease()
    {
        var curVip = GetCurrentVip();

        return curVip.AutoSkillOpen == 1;
    }

    /// <summary>
    /// Keeps the smallest level seen per id. Example: inserting 5 then 3 stores 3, and a later 7
    /// leaves it at 3.
    /// </summary>
    private void InsertMinVipLv(int functionsID, int lv)
    {
        if (!m_openMinVipLvDic.ContainsKey(functionsID))
        {
            m_openMinVipLvDic.Add(functionsID, lv);
        }
        else
        {
            var curLv = m_openMinVipLvDic[functionsID];
            if (lv < curLv)
            {
                m_openMinVipLvDic[functionsID] = lv;
            }
        }
    }

    public int GetFunctionOpenLv(EnumText enumText)
    {
        // Returns 0 when the id is unknown, the same value as VIP level 0.
        if (m_openMinVipLvDic.ContainsKey((int)enumText))
        {
            return m_openMinVipLvDic[(int)enumText];
        }
        return 0;
    }

    public bool CheckHasVipPriceBag()
    {
        return m_hashPriceBag.Count > 0;
    }
    #endregion
    #region nguiMgr

    private Transform m_mainTransBtn = null;
    private int m_mainBagId = 0;

    public void HandlePriceBagBtnTransform(Transform trans)
    {
        // Keeps the button transform for later refreshes and updates it immediately.
        m_mainTransBtn = trans;
        RefreshMainVipGiftBtn();
    }

    public void RefreshMainVipGiftBtn()
    {
        // Nothing happens until HandlePriceBagBtnTransform has supplied a transform.
        if (null == m_mainTransBtn)
        {
            return;
        }

        // Cleared first so every early return leaves the click handler with bag id 0.
        m_mainBagId = 0;
        
        // The button hides in pre-publish builds, or when the player has bought before and holds
        // no gift bag.
        if ((! CheckHasVipPriceBag() && IsEverFlush()) || Version.Instance.CheckIsPrePublish())
        {
            TortaDorUITools.SetActive(m_mainTransBtn, false);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
            return;
        }

        TortaDorUITools.SetActive(m_mainTransBtn, true);

        int MainGiftBagId = 0;
        // Starts at int.MaxValue so the first held level always replaces it.
        int VipLvGiftNum = int.MaxValue;

        // A player who has never bought sees the first-purchase bag. Otherwise the lowest held
        // level wins, and 0 maps back to that bag. Example: held [5, 0, 3] gives 0, so the
        // first-purchase bag; held [5, 3] gives level 3's vipgift.
        if (!IsEverFlush())
        {
          MainGiftBagId = m_FFPriceBagId;
        }
        else if (m_hashPriceBag.Count > 0)
        {
          for (int i = 0; i < m_hashPriceBag.Count; i++)
          {
              if (m_hashPriceBag[i] < VipLvGiftNum)
              {
                  VipLvGiftNum = m_hashPriceBag[i];
              }
          }
          
          if (VipLvGiftNum == 0)
            {
                MainGiftBagId = m_FFPriceBagId;
            }
          else
            {
                MainGiftBagId = Instance.GetVipByLv(VipLvGiftNum).vipgift;
            }
        }
        else
        {
          TortaDorUITools.SetActive(m_mainTransBtn, false);
          GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
          return;
        }
        Transform firstFlushBtnTrans = m_mainTransBtn.Find("firstFlushGiftBtn");
        Transform vipLvBtnTrans = m_mainTransBtn.Find("vipLvGiftBtn");
        zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(MainGiftBagId);
        AwardItem awarditem = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(MainGiftBagId);
        WindowRoot mWindowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
        if (mWindowRoot == null)
            return;

        // Both the item row and the award row must exist. Otherwise the refresh stops with the
        // button active, m_mainBagId still 0 and no adapt event sent.
        if (item == null || awarditem == null)
        {
            return;
        }
        if (MainGiftBagId == FFPriceBagId)
        {
            TortaDorUITools.SetActive(firstFlushBtnTrans, true);
            TortaDorUITools.SetActive(vipLvBtnTrans,false);
            mWindowRoot.SetSprite(firstFlushBtnTrans, awarditem.ico);
        }
        else
        {
            TortaDorUITools.SetActive(firstFlushBtnTrans, false);
            TortaDorUITools.SetActive(vipLvBtnTrans, true);
            mWindowRoot.SetSprite(vipLvBtnTrans, awarditem.ico);

            // Builds "sv" followed by "s" plus each digit, most significant first. Example: 12
            // collects s2 then s1, and the reversed join gives "svs1s2".
            string numString = "sv";

            List<string> numStrTemp = new List<string>();
            int tempNum = VipLvGiftNum;
            while (tempNum > 0)
            {
                numStrTemp.Add("s"+ tempNum % 10);
                tempNum = (int)Mathf.Floor(tempNum / 10f);
            }
            for (int i = numStrTemp.Count - 1; i >= 0; i--)
            {
                numString += numStrTemp[i];
            }

            mWindowRoot.SetLabel(vipLvBtnTrans.Find("label_pricebag_num"), numString);
        }
        
        // Recorded only after a full refresh; HandleMainVipGiftBtnClick opens this bag.
        m_mainBagId = MainGiftBagId;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
    }
     
    #endregion
    #region sysMgr

    public bool CheckHasTargetPriceBag(int vipLv)
    {
        // Exact match against the held levels; 0 asks about the first-purchase bag.
        for (int i = 0; i < m_hashPriceBag.Count; i++)
        {
            if (vipLv == m_hashPriceBag[i])
            {
                return true;
            }
        }
        return false;
    }

    public void InitDiamondChargeInfo(tortador.SCPackage msg)
    {
        // Replaces first-purchase ids and month card value with the values from this reply.
        m_FirstFlush = msg.body.DiamondUIinfoRsp.f_indexs;
        m_mouthCardLastDate = msg.body.DiamondUIinfoRsp.yueka_month;

        var openArray = msg.body.DiamondUIinfoRsp.opens;
        m_DictDiamonOpen.Clear();
        for (int i = 0; i < openArray.Count; i++)
        {
            // Dictionary.Add throws if the reply repeats an id.
            m_DictDiamonOpen.Add(openArray[i].id, openArray[i].open);
        }

        // Bags are only added here, never removed, so a reply never drops a level that is still
        // held. RemoveVipPriceBag is the only removal path.
        if (PackSys.CreateInstance().GetItemByID(FFPriceBagId).num > 0)
        {
            if (!m_hashPriceBag.Contains(0))
            {
                m_hashPriceBag.Add(0);
            }
        }

        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>())
        {
            var vip = (VIP)(item.Value);
            // Adds each nonzero level whose vipgift item is in the pack.
            if (vip.ID != 0 && PackSys.CreateInstance().GetItemByID(vip.vipgift).num > 0)
            {
                if (!m_hashPriceBag.Contains(vip.ID))
                {
                    m_hashPriceBag.Add(vip.ID);
                }
            }
        }

        // Refreshes the button last so it sees the new purchase state and bag list.
        RefreshMainVipGiftBtn();
    }

    public Dictionary<int, bool> GetDictDiamondOpen()
    {
        return m_DictDiamonOpen;
    }

    public void AddVipPriceBag(int vipLv)
    {
        // Skipping duplicates keeps each level listed once.
        if (m_hashPriceBag.Contains(vipLv))
        {
            return;
        }
        m_hashPriceBag.Add(vipLv);
    }

    public void RemoveVipPriceBag(int vipLv)
    {
        if (m_hashPriceBag.Contains(vipLv))
        {
            m_hashPriceBag.Remove(vipLv);
        }
    }

    public bool IsEverFlush()
    {
        // Before any reply has arrived, the player counts as never having bought.
        if (null == m_FirstFlush)
        {
            return false;
        }
        return 0 < m_FirstFlush.Count;
    }
    public void AddFirstFlush(int id)
    {
        if (!m_FirstFlush.Contains(id))
        {
            m_FirstFlush.Add(id);
        }
    }
    public bool CheckProductEverBuy(int id)
    {
        return m_FirstFlush.Contains(id);
    }

    public int GetYueKaState()
    {
        // Returns yueka_month from the last reply unchanged, and 0 after Reset.
        return m_mouthCardLastDate;
    }

    public void HandleMainVipGiftBtnClick()
    {
        // Buyers open the price bag window for m_mainBagId, which is 0 if the last refresh stopped
        // early. Non-buyers open the first charge window.
        if (IsEverFlush())
        {
            HandlePriceBagWindow.InitData((zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_mainBagId), null, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_charge_ui_window, true);
        }
    }

    public int GetMaxVipLv()
    {
        return m_maxVipLv;
    }

    public int CheckVipLevelByItemNum(int itemNum)
    {
        // Returns the ID of the first row, in the table's enumeration order, whose fieldnum equals
        // itemNum, or 0 when no row matches.
        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>())
        {
            var vip = (VIP)(item.Value);
            if (vip.fieldnum == itemNum)
            {
                return vip.ID;
            }
        }

        return 0; 
    }
    #endregion
}
