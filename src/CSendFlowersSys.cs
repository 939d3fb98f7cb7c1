/*
 * Keeps the client-side state for sending and receiving flowers. Init loads the flower config
 * table into a dictionary keyed by 100 plus the flower ID, reads the prize rank thresholds,
 * registers a network push handler and subscribes a 5 AM reset. A full server snapshot arrives
 * through SaveNetFlowersData and single gifts arrive through AddNewflowersItem. Both fill the
 * received list and rebuild a sorted view of at most 30 entries with sortFlowersItemListByTime.
 * Getters and setters expose charm, rank, remaining reward count and the current send target to UI
 * code, and m_newComing with m_hasNotSeeFlower gates the red-point check.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class CSendFlowersSys : ISystem
{
    // 自己是否拥有99朵鲜花
    private bool isNewFlowerHas99;
    //允许请求标志
    private bool m_hasRequest;

    //协议错误
    private bool m_hasNetErr;

    //是否有新鲜花
    private bool m_newComing;

    //是否可以撤销
    public bool m_IsRetreat;

    //当前送花目标
    private int m_curSendRoleID;

    //赠送者等级
    private int m_senderLevel;

    //赠送者头像
    private int m_avatarId;

    //送出的鲜花ID
    private int m_sendFlowerId;

    //赠送者称谓
    private string m_sendName = "";


    /// <summary>
    /// Cleared in Reset but not otherwise read or written in this class.
    /// </summary>
    private int m_new_flower_tip;

    //魅力值
    private int m_charm;

    //我的芳心榜魅力值
    private int m_myCharm;

    //当前排名
    private int m_curRank;

    //重置免费事件
    private int m_reSetFreeEvt = -1;

    //当日剩余奖励次数
    private int m_remainReward_time;

    //玩家送出 花id为99的花的次数
    private int m_nineNineFlowersSendTimes;


    /// <summary>
    /// Assigned in Init from GameRoot, so it is null until Init has run.
    /// </summary>
    public static CSendFlowersSys Instance;

    /// <summary>
    /// Keys are 100 plus the config ID, so flower 3 is stored under 103; getFlowerMesById must
    /// apply the same offset.
    /// </summary>
    private Dictionary<int, CFlowerItem> _flowerDataList = new Dictionary<int, CFlowerItem>();

    // 收到鲜花提示列表
    private List<FlowerRecvInfo> m_recv_flower_Info = new List<FlowerRecvInfo>();

    //临时保存送花目标
    private List<int> m_curday_sendList = new List<int>();

    //公告信息
    private List<OppFlowerRecvInfo> m_showFlowersDataList = new List<OppFlowerRecvInfo>();

    //保存发奖列表ID
    private List<int> flowerPrizeIds = new List<int>();

    //按时间排序的List
    private List<FlowerRecvInfo> m_sortFlowersItemList = new List<FlowerRecvInfo>();

    private RecvFlowerData singleFlowerInfo;

    /// <summary>
    /// Starts true so a new gift can light the red point before the player has opened the flower
    /// view.
    /// </summary>
    private bool m_hasNotSeeFlower = true;


    /// <summary>
    /// Snapshot of one ResSendFlower config row; m_reward holds the row's own list object, not a
    /// copy.
    /// </summary>
    public class CFlowerItem
    {
        public int m_ID;
        public int m_costId;
        public int m_costNum;
        public List<FlowerItem> m_reward;
        public int m_VipLevel;
        public int m_charmValue;

        public CFlowerItem(ResSendFlower flowerInfo)
        {
            m_ID = flowerInfo.ID;
            m_costId = flowerInfo.costid;
            m_costNum = flowerInfo.costnum;
            m_reward = flowerInfo.item;
            m_VipLevel = flowerInfo.VIPneed;
            m_charmValue = flowerInfo.CharmValue;
        }
    }

    /// <summary>
    /// Mirrors one receive push; m_recTime is the local clock at construction, and m_curRank is not
    /// filled by the constructor.
    /// </summary>
    public class RecvFlowerData
    {
        public int m_rid;
        public string m_name;
        public int m_flowerId;
        public int m_curRank;
        public int m_avatar;
        public DateTime m_recTime;

        public RecvFlowerData(SCSendflowersReceivePushRsp flowerInfo)
        {
            m_rid = flowerInfo.rid;
            m_name = flowerInfo.name;
            m_flowerId = flowerInfo.flower_id;
            m_avatar = flowerInfo.avatar;
            m_recTime = DateTime.Now;
        }
    }

    /// <summary>
    /// The flower table must be loaded before the push handler is registered, because
    /// AddNewflowersItem looks up each received flower's charm value in that dictionary.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<CSendFlowersSys>();
        InitSendFlowersData();
        saveFlowerPrizeIds();
        RegistNewFlowersItem();
        // The daily reset only clears send counters and lists, not the received list or charm
        // values.
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate(EEventType eventid, System.Object p1, System.Object p2)
        {
            Reset5AMData();
        });
        m_isControlUpdate = true;
    }

    /// <summary>
    /// Leaves the flower config dictionary, prize IDs, the sorted list and the 99-flower flag as
    /// they are.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        m_hasRequest = false;
        m_hasNetErr = false;
        m_newComing = false;
        m_IsRetreat = false;

        m_curSendRoleID = 0;
        m_sendName = "";
        m_senderLevel = 0;
        m_avatarId = 0;
        m_sendFlowerId = 0;

        m_new_flower_tip = 0;
        m_charm = 0;
        m_myCharm = 0;
        m_curRank = 0;

        m_remainReward_time = 0;
        m_nineNineFlowersSendTimes = 0;

        m_recv_flower_Info.Clear();
        m_curday_sendList.Clear();
        m_showFlowersDataList.Clear();
        singleFlowerInfo = null;
    }
    /// <summary>
    /// Sets the remaining reward count back to 5, the same cap that SaveNetFlowersData uses, and
    /// empties today's send targets and announcements.
    /// </summary>
    private void Reset5AMData()
    {
        m_sortFlowersItemList.Clear();
        m_remainReward_time = 5;
        m_curday_sendList.Clear();
        m_showFlowersDataList.Clear();
        m_nineNineFlowersSendTimes = 0;
    }

    public void InitSendFlowersData()
    {
        _flowerDataList.Clear();
        var enumer = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResSendFlowersList>().GetEnumerator();
        while (enumer.MoveNext())
        {
            CFlowerItem flowerItem = new CFlowerItem((ResSendFlower)enumer.Current.Value);
            // The +100 offset must match getFlowerMesById; a duplicate config ID would make Add
            // throw.
            int dictKeyID = 100 + flowerItem.m_ID;
            _flowerDataList.Add(dictKeyID, flowerItem);
        }
        // After the copy the table is dropped from ResourceSys, so later lookups rely only on
        // _flowerDataList.
        ResourceSys.Instance.RemoveTable<ResSendFlowersList>();
    }

    private void RegistNewFlowersItem()
    {

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH, AddNewflowersItem);
    }

    /// <summary>
    /// Push handler for one received gift: it converts the push into a FlowerRecvInfo, adds the
    /// flower's charm to m_myCharm, appends the entry, rebuilds the sorted view, raises the UI and
    /// red-point events and sets both flags that checkNeedRedPoint reads.
    /// </summary>
    private void AddNewflowersItem(SCPackage msg)
    {
        if (msg.body != null && msg.body.sendflowersReceivePushRsp != null)
        {
            RecvFlowerData receivedFlowerData = new RecvFlowerData(msg.body.sendflowersReceivePushRsp);
            var singleFlower = new FlowerRecvInfo();
            singleFlower.name = receivedFlowerData.m_name;
            singleFlower.rid = receivedFlowerData.m_rid;
            singleFlower.flower_id = receivedFlowerData.m_flowerId;
            // Flower ID 3 sets the flag that IsPlayFlower99FX reports until ResetPlayFlower99FX
            // clears it.
            if (receivedFlowerData.m_flowerId == 3)
            {
                isNewFlowerHas99 = true;
            }
            // The received time comes from TimerSys and is narrowed to int, the same unit
            // calculateHasUsedTime subtracts.
            singleFlower.time = (int)GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong(); // 添加鲜花的created_at
            singleFlower.avatar = receivedFlowerData.m_avatar;
            // The dictionary indexer throws KeyNotFoundException for a flower ID that has no
            // config row.
            CFlowerItem flowerNum = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(receivedFlowerData.m_flowerId);
            addMyCharmValue(flowerNum.m_charmValue);
            m_recv_flower_Info.Add(singleFlower);
            // The new entry counts as unclicked only if its default rebase of zero holds, so it
            // sorts ahead of handled entries.
            sortFlowersItemListByTime();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_FlowerNewMsg, 0, 0);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SendFlower, true);
            setNewComing(true);
            setNotSeeFlower(true);

        }
    }

    public Dictionary<int, CFlowerItem> getDatalist()
    {

        return _flowerDataList;
    }

    public int getRemainTimes()
    {
        return m_remainReward_time;
    }

    public List<OppFlowerRecvInfo> getShowFlowersInfo()
    {
        return m_showFlowersDataList;
    }

    public int getShowFlowersInfoCount()
    {
        return m_showFlowersDataList.Count;
    }

    public List<FlowerRecvInfo> getRecvInfo()
    {
        return m_recv_flower_Info;
    }

    public int getCharmValue()
    {
        return m_charm;
    }

    public int getMyCharm()
    {
        return m_myCharm;
    }

    public int getCurRank()
    {

        return m_curRank;
    }

    public int getRetCurRoleId()
    {
        return m_curSendRoleID;
    }

    public string getSendName()
    {
        return m_sendName;
    }

    public int getSenderLevel()
    {
        return m_senderLevel;
    }

    public int getRetAvatarId()
    {
        return m_avatarId;
    }

    public int getSendFlowerId()
    {
        return m_sendFlowerId;
    }

    /// <summary>
    /// Adds the same 100 offset used when loading, so type 2 reads key 102.
    /// </summary>
    public CFlowerItem getFlowerMesById(int type)
    {
        int dictKeyID = 100 + type;
        return _flowerDataList[dictKeyID];
    }

    public bool getIsRetreat()
    {
        return m_IsRetreat;
    }

    public bool getNewComing()
    {
        return m_newComing;
    }

    /// <summary>
    /// 是否第一次送99朵朵玫瑰
    /// </summary>
    /// <returns></returns>
    public bool IsSendNineNineFlowerFirst()
    {
        return m_nineNineFlowersSendTimes == 0;
    }

    /// <summary>
    /// Returns true until SaveNetFlowersData has stored a snapshot, and again whenever setNetErr
    /// has been called; only Reset clears the error flag.
    /// </summary>
    public bool checkNeedReq()
    {
        if (m_hasRequest == false)
        {
            return true;
        }
        return m_hasNetErr;
    }

    /// <summary>
    /// Linear scan of today's targets; the null check is needed because SaveNetFlowersData replaces
    /// the list with the message's list.
    /// </summary>
    public bool CheckIsSend(int roleId)
    {
        if (m_curday_sendList != null)
        {
            for (int i = 0; i < m_curday_sendList.Count; i++)
            {
                if (m_curday_sendList[i] == roleId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void setNetErr()
    {
        m_hasNetErr = true;
    }

    public void setNewComing(bool index)
    {
        m_newComing = index;
    }

    /// <summary>
    /// Stores the caller's list itself, so later addShowFlowers calls change that same list.
    /// </summary>
    public void setShowDataList(List<OppFlowerRecvInfo> Info)
    {
        m_showFlowersDataList = Info;
    }

    public void setRetCurRoleId(int ID)
    {
        m_curSendRoleID = ID;
    }

    public void setRetAvatarId(int avId)
    {
        m_avatarId = avId;
    }

    public void setCharmValue(int value)
    {
        m_charm = value;
    }

    public void setSendName(string name)
    {
        m_sendName = name;
    }

    public void setSenderLevel(int level)
    {
        m_senderLevel = level;
    }

    public void setSendFlowerId(int ID)
    {
        m_sendFlowerId = ID;
    }

    public void setCurRank(int index)
    {
        m_curRank = index;
    }

    public void setIsRetreat(bool index)
    {
        m_IsRetreat = index;
    }

    /// <summary>
    /// Applies a full server snapshot. The lists are taken by reference from the message, the
    /// remaining reward count is derived from used_times, and the sorted view is rebuilt at the
    /// end.
    /// </summary>
    public void SaveNetFlowersData(SCSendflowersDataRsp msg)
    {
        if (msg == null)
        {
            return;
        }
        m_recv_flower_Info = msg.recv_flowers;
        // With used_times 3 the count becomes 2; any value of 5 or more gives 0.
        if (msg.used_times >= 5)
        {
            m_remainReward_time = 0;
        }
        else
        {
            m_remainReward_time = 5 - msg.used_times;
        }
        m_newComing = msg.newComming;
        m_myCharm = msg.curcharm_value;
        m_curRank = msg.cur_rank;
        m_curday_sendList = msg.curday_sendlist;
        m_hasRequest = true;
        m_nineNineFlowersSendTimes = msg.flowerid99_times;
        isNewFlowerHas99 = msg.receive_new99;
        sortFlowersItemListByTime();
    }

    public void SaveNetData(SCSendflowersReceivePushRsp msg)
    {
        singleFlowerInfo.m_avatar = msg.avatar;
        singleFlowerInfo.m_name = msg.name;
        singleFlowerInfo.m_rid = msg.rid;
        singleFlowerInfo.m_flowerId = msg.flower_id;
    }

    public void saveFlowerPrizeIds()
    {
        var enumer = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResFlowersPrizeList>().GetEnumerator();

        while (enumer.MoveNext())
        {
            flowerPrizeIds.Add(((ResFlowersPrize)enumer.Current.Value).ID);
        }
    }

    /// <summary>
    /// Recreates the list if the snapshot left it null, so the first target is not lost.
    /// </summary>
    public void addRoleId(int IdIndex)
    {
        if (m_curday_sendList == null)
        {
            m_curday_sendList = new List<int> { IdIndex };
            return;
        }
        m_curday_sendList.Add(IdIndex);
    }

    public void addCharmValue(int index)
    {
        m_charm += index;
    }

    public void addMyCharmValue(int index)
    {
        m_myCharm += index;
    }

    /// <summary>
    /// Keeps at most 30 announcements: adding a 31st drops the oldest at index 0.
    /// </summary>
    public void addShowFlowers(OppFlowerRecvInfo Item)
    {
        m_showFlowersDataList.Add(Item);
        if (m_showFlowersDataList.Count > 30)
        {
            m_showFlowersDataList.RemoveAt(0);
        }
    }

    /// <summary>
    /// 添加玩家送出的99朵鲜花的次数
    /// </summary>
    public void addNineNineFlowerSendTimes(int index)
    {
        // Any nonzero total makes IsSendNineNineFlowerFirst return false until the 5 AM reset or
        // Reset.
        m_nineNineFlowersSendTimes += index;
    }

    /// <summary>
    /// Subtracts the whole amount while the count is positive, so with 1 left and times 3 it
    /// becomes -2; only a count already at zero or below is pinned to 0.
    /// </summary>
    public void subRemainTimes(int times)
    {

        if (m_remainReward_time > 0)
        {
            m_remainReward_time -= times;
        }
        else
        {
            m_remainReward_time = 0;
        }
    }

    /// <summary>
    /// Returns the position of the first prize ID not below index, in table order; with IDs 1, 3
    /// and 10, index 2 gives 1 and index 11 falls through to the last position, 2. An empty list
    /// gives -1.
    /// </summary>
    public int getFlowerPrizeNumByIndex(int index)
    {
        int maxId = flowerPrizeIds.Count - 1;
        for (int i = 0; i < flowerPrizeIds.Count; i++)
        {
            if (index <= flowerPrizeIds[i])
            {
                return i;
            }
        }
        return maxId;
    }

    /// <summary>
    /// Same search as getFlowerPrizeNumByIndex but returns the matching ID itself, so index 2 with
    /// IDs 1, 3 and 10 gives 3.
    /// </summary>
    public int getFlowerPrizeRankIdByIndex(int index)
    {
        int maxId = flowerPrizeIds.Count - 1;
        for (int i = 0; i < flowerPrizeIds.Count; i++)
        {
            if (index <= flowerPrizeIds[i])
            {
                return flowerPrizeIds[i];
            }
        }
        return flowerPrizeIds[maxId];
    }

    public List<int> getFlowerListIds()
    {
        return flowerPrizeIds;
    }

    #region 红点提示
    public void setNotSeeFlower(bool index)
    {
        m_hasNotSeeFlower = index;
    }
    /// <summary>
    /// 是否需要检测红点
    /// </summary>
    /// <returns></returns>
    public bool checkNeedRedPoint()
    {
        // All three must hold: the player level reaches the SendFlower unlock level, a new flower
        // has arrived, and it has not been marked as seen.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && m_newComing && m_hasNotSeeFlower)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region  按时间排序
    /// <summary>
    /// 记录按时间排序后（最多）30条鲜花信息列表
    /// </summary>
    public void sortFlowersItemListByTime()
    {
        // Rebuilt from m_recv_flower_Info on every call; entries with rebase 0 come first, then
        // all others, each group ordered by FlowerItemSortRule.
        m_sortFlowersItemList.Clear();
        List<FlowerRecvInfo> UnClickFlower = new List<FlowerRecvInfo>();
        List<FlowerRecvInfo> m_recv_flower_Info1 = new List<FlowerRecvInfo>();
        for (int i = 0; i < m_recv_flower_Info.Count; i++)
        {
            if (m_recv_flower_Info[i].rebase == 0)
            {
                UnClickFlower.Add(m_recv_flower_Info[i]);
            }
            else
            {
                m_recv_flower_Info1.Add(m_recv_flower_Info[i]);
            }
        }
        UnClickFlower.Sort((x, y) => FlowerItemSortRule(x, y));
        m_recv_flower_Info1.Sort((x, y) => FlowerItemSortRule(x, y));
        for (int i = 0; i < UnClickFlower.Count; i++)
        {
            m_sortFlowersItemList.Add(UnClickFlower[i]);

        }
        for (int j = 0; j < m_recv_flower_Info1.Count; j++)
        {
            m_sortFlowersItemList.Add(m_recv_flower_Info1[j]);
        }
        // One entry is chosen and removed here; any further excess is trimmed from the end below.
        if (m_sortFlowersItemList.Count > 30)
        {
            // With 31 entries, 20 unclicked and 11 clicked: if the last unclicked time is newer,
            // the entry at index 29 (the tenth clicked) is dropped; otherwise index 19, the last
            // unclicked, is dropped.
            if (m_recv_flower_Info1.Count > 0 && UnClickFlower.Count > 0)
            {
                // Compares the last unclicked item with the last clicked one.
                if (UnClickFlower[UnClickFlower.Count - 1].time > m_recv_flower_Info1[m_recv_flower_Info1.Count - 1].time)
                {
                    m_sortFlowersItemList.RemoveAt(29);
                }
                else
                {
                    m_sortFlowersItemList.RemoveAt(UnClickFlower.Count - 1);
                }
            }
            else
            {
                m_sortFlowersItemList.RemoveAt(29);
            }
        }
        if (m_sortFlowersItemList.Count > 30)
        {
            // After the single removal above, a longer list is cut back to its first 30 entries.
            m_sortFlowersItemList.RemoveRange(30, m_sortFlowersItemList.Count - 30);
        }
    }

    /// <summary>
    /// 鲜花列表按鲜花ID和时间排序
    /// </summary>
    /// <param name="f_1"></param>
    /// <param name="f_2"></param>
    /// <returns></returns>
    private int FlowerItemSortRule(FlowerRecvInfo f_1, FlowerRecvInfo f_2)
    {

        // Higher flower IDs sort first; among equal IDs the larger time, the newer entry, comes
        // first.
        if (f_1.flower_id != f_2.flower_id)
        {
            return f_2.flower_id.CompareTo(f_1.flower_id);
        }
        else
        {
            return f_2.time.CompareTo(f_1.time);
        }
    }

    /// <summary>
    /// 获得按时间排序后（最多）30条鲜花信息列表
    /// </summary>
    public List<FlowerRecvInfo> getSortFlowerItemList()
    {
        return m_sortFlowersItemList;
    }

    /// <summary>
    /// 根据唯一ID 修改撤销状态
    /// </summary>
    public void updateSingleFlowerByIndex(int ID, int isRetreat)
    {
        // Updates every entry with that rid, not just the first; the sorted view changes only
        // after sortFlowersItemListByTime runs again.
        for (int i = 0; i < m_recv_flower_Info.Count; i++)
        {
            if (m_recv_flower_Info[i].rid == ID)
            {
                m_recv_flower_Info[i].rebase = isRetreat;
            }
        }
    }

    #endregion

    #region  计算时间
    /// <summary>
    /// Formats nowTime minus showTime, in seconds, as the largest whole unit that fits, with a
    /// month taken as 28 days.
    /// </summary>
    public string calculateHasUsedTime(int nowTime, int showTime)
    {
        int mouthTime = 28 * 24 * 60 * 60;
        int weekTime = 7 * 24 * 60 * 60;
        int dayTime = 24 * 60 * 60;
        int hourTime = 60 * 60;
        int minTime = 60;
        string hasUsedTime = "";
        // A difference of 9000 seconds is under a day, and 9000 / 3600 gives 2, so the result is
        // "2" followed by text 400272.
        int calculateTime = nowTime - showTime;
        if (calculateTime / mouthTime >= 1)
        {
            hasUsedTime = (calculateTime / mouthTime).ToString() + TextData.GetText(400269);

        }
        else if (calculateTime / weekTime >= 1)
        {
            hasUsedTime = (calculateTime / weekTime).ToString() + TextData.GetText(400270);
        }
        else if (calculateTime / dayTime >= 1)
        {
            hasUsedTime = (calculateTime / dayTime).ToString() + TextData.GetText(400271);
        }
        else if (calculateTime / hourTime >= 1)
        {
            hasUsedTime = (calculateTime / hourTime).ToString() + TextData.GetText(400272);
        }
        else if (calculateTime / minTime >= 1)
        {
            hasUsedTime = (calculateTime / minTime).ToString() + TextData.GetText(400273);
        }
        else if (calculateTime == 0)
        {
            hasUsedTime = TextData.GetText(400274);
        }
        else
        {
            hasUsedTime = calculateTime.ToString() + TextData.GetText(400275);
        }
        return hasUsedTime;
    }
    #endregion


    #region 是否有新收到99朵花

    /// <summary>
    /// Set by a flower ID 3 push or by receive_new99 in a snapshot; the caller clears it with
    /// ResetPlayFlower99FX.
    /// </summary>
    public bool IsPlayFlower99FX()
    {
        return isNewFlowerHas99;
    }

    public void ResetPlayFlower99FX(bool reset)
    {
        this.isNewFlowerHas99 = reset;
    }

    #endregion
}
