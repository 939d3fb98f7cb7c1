/*
 * Keeps the client's copy of bag contents as an ordered id list plus an id-to-item dictionary,
 * filled by LoadItem from the bag data response and then updated by server bag-change pushes. Init
 * registers onBagChange and OnBagAdd with the net system. onBagChange either applies a push at
 * once through showBagChange and ResetItemList, or queues it while delayed refresh is on, to be
 * replayed later by showDelayBagChangeData or the property setter. Applying a push writes absolute
 * counts, adds or drops entries, raises per-id events through CheckChangeMoney and bumps Seq so
 * views can tell the data changed. The remaining methods are queries over held items and resource
 * tables, including recursive compose checks.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// 소모품 및 재료
/// </summary>
public class PackSys
{ 
    /// <summary>
    /// Backing field for m_isNeedDelayRefresh. showDelayBagChangeData writes it directly, which
    /// turns delaying off without running the property's replay.
    /// </summary>
    public bool _m_isNeedDelayRefresh=false;
    public bool m_isNeedDelayRefresh
    {
        get{ return _m_isNeedDelayRefresh;}
        // Setting this property, to either value, replays every queued push and then clears the
        // queue, so pushes replayed here are not replayed again by showDelayBagChangeData.
        set 
        {
            _m_isNeedDelayRefresh=value;
            for(int i=0;i<m_saveBagChangeDataList.Count;i++)
                showBagChange(m_saveBagChangeDataList[i]);
            m_saveBagChangeDataList.Clear();
        }
    }

    /// <summary>
    /// Empties both bag collections before registering handlers, so items from an earlier session
    /// do not survive. Bag-change pushes go to onBagChange and member-profit messages go to
    /// OnBagAdd.
    /// </summary>
    public void Init()
    {
        m_packItemKeyList.Clear();
        m_packItemDic.Clear();
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, onBagChange);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_MEMBER_PROFIT, OnBagAdd);
    }

    /// <summary>
    /// Passed to m_packItemList as its add callback, and also called directly by ResetItemList when
    /// a pushed id is new to the bag.
    /// </summary>
    static void OnPackData_Add(BagItem value)
    {
        EventSys.Instance.AddEvent(EEventType.AddPackData, value);
    }
    /// <summary>
    /// Passed to m_packItemList as its remove callback, and also called directly by ReduceItem and
    /// ResetItemList when an entry is dropped.
    /// </summary>
    static void OnPackData_Remove(BagItem value)
    {
        EventSys.Instance.AddEvent(EEventType.RemovePackData, value);
    } 
    /// <summary>
    /// Lazily creates the shared instance on first call and returns the same object afterwards.
    /// </summary>
    public static PackSys CreateInstance()
    {
        if (_instance == null)
        {
            _instance = new PackSys();
            return _instance;
        }
        return _instance;
    }
    /// <summary>
    /// Unhooks this object from the event and net systems, then replaces the shared instance with a
    /// fresh, empty one. Reset itself does not call Init on the new instance.
    /// </summary>
    public void Reset()
    {
        EventSys.Instance.RemoveHander(this);
        CNetSys.Instance.RemoveHander(this);
        _instance = new PackSys();
    }
    /// <summary>
    /// Notifies add and remove through the two static callbacks above.
    /// </summary>
    public TortaDorList<BagItem> m_packItemList = new TortaDorList<BagItem>(OnPackData_Add, OnPackData_Remove);
    /// <summary>
    /// Keeps bag ids in the order they arrived. It is kept in step with m_packItemDic by LoadItem,
    /// ReduceItem and ResetItemList, and the linear scans below walk it.
    /// </summary>
    public List<int> m_packItemKeyList = new List<int>();
    public Dictionary<int, BagItem> m_packItemDic = new Dictionary<int, BagItem>();
    /// <summary>
    /// Cached config entries built by GetResItemList. ResetItemList clears it after every applied
    /// push, so the next call rebuilds it.
    /// </summary>
    public TortaDorList<ResItem> Resitemlist = new TortaDorList<ResItem>();
    /// <summary>
    /// Pushes held back while m_isNeedDelayRefresh is true, in arrival order.
    /// </summary>
    List<SCBagChangePush> m_saveBagChangeDataList =new List<SCBagChangePush>();
    /// <summary>
    /// Bumped by LoadItem and by each applied push. Seq exposes it so readers can compare values to
    /// detect a change.
    /// </summary>
    private int m_seq = 0;
    static PackSys _instance;

    /// <summary>
    /// An empty response returns early, so the sequence stays unchanged and no guide handler is
    /// added. For a duplicate id, the first copy is kept and the later ones are ignored. Items
    /// already held are not overwritten.
    /// </summary>
    public void LoadItem(SCBagDataRsp packMsg)
    {
        if (packMsg.items.Count == 0)
        {
            return;
        }

        m_seq++;
        for (int i = 0; i < packMsg.items.Count; ++i)
        { 
            if (!m_packItemDic.ContainsKey(packMsg.items[i].id))
            {
                m_packItemKeyList.Add(packMsg.items[i].id);
                m_packItemDic.Add(packMsg.items[i].id, packMsg.items[i]);
            }
        }

        // Adds a handler each call so that, once the main city window opens, the obtain-item guide
        // step fires if it is still pending.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenedMainCity3DWindow, delegate(EEventType eventId, object p1, object p2)
        {
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem);
            }
        });
    }
 
 

 
    /// <summary>
    /// Returns the cache once it has entries. Otherwise it looks up each held id in key-list order,
    /// skips ids without a config entry and entries of type 6, and caches the rest. An empty bag
    /// therefore gives an empty list that is rebuilt on every call.
    /// </summary>
    public TortaDorList<ResItem> GetResItemList()
    {
 
          if (Resitemlist == null)
          {
              Resitemlist = new TortaDorList<ResItem>();
          }
          if (Resitemlist.Count > 0)
              return Resitemlist;
          for (int i = 0; i < m_packItemKeyList.Count; i++)
          {

              ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(m_packItemKeyList[i]) as ResItem;
              if (resItem != null&&resItem.type!=6)
              {
                  Resitemlist.Add(resItem);
              }
          }
          return Resitemlist;
    }
    
    // 소모품 및 재료
    public int GetItemCount()
    {
        return m_packItemKeyList.Count-1;
    }

    /// <summary>
    /// 소모품 및 재료
    /// </summary>
    public BagItem GetItemByID(int id)
    {
        if (m_packItemDic.ContainsKey(id))
            return m_packItemDic[id];
        BagItem newItem = new BagItem();
        newItem.id = id;
        newItem.num = 0;
        return newItem;
    }
    /// <summary>
    /// 소모품 SP-아이템
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public int GetSPItemCountByID(int Id)//SPItemCountByID
    {
        BagItem item = GetItemByID(Id);
        if(item!=null)
            return item.num;

        return 0;
    }
    /// <summary>
    /// 재료에 특정한 재료의 수
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetItemCountByType(ITEM_TYPE type)
    {
        int count=0;
        if (null == m_packItemDic)
        {
            return count;
        }
          foreach(KeyValuePair<int,BagItem> m_pack in m_packItemDic)
          {
              ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(m_pack.Value.id) as ResItem;
              if(item != null && item.type == (int)type)
              {
                  count += m_pack.Value.num;
              }
          }
         return count ;
         
    }

    //획득한 돈
    public int GetMoney()
    {
        if (m_packItemDic.ContainsKey(100000))
            return m_packItemDic[100000].num;
        return 0;
    }

    /// <summary>
    /// 획득한 금전
    /// </summary>
    /// <param name="isDisplay">클라이언트라면 다이아몬드를 합해서 다시 보이기</param>
    /// <returns></returns>
    public int GetDiamond(bool isDisplay = false)
    {
        if(m_packItemDic.ContainsKey(100030))
        {
            if (isDisplay)
            {
                return m_packItemDic[100030].num;
            }
            else
            { 
                if(m_packItemDic[100030].num<0)
                {
                    return 0;
                }
               return m_packItemDic[100030].num; 
            }
        }
        return 0;
    }
   

    /// <summary>
    /// Changes the local count only. For example, holding 10 and subtracting 4 leaves 6 and returns
    /// true, while subtracting 12 returns false and leaves 10. Success fires the change animation
    /// at once with argument 2 and queues a main window refresh. It does not go through
    /// CheckChangeMoney.
    /// </summary>
    public bool SubDiamond(int subNum)
    {
        if (m_packItemDic.ContainsKey(100030))
        {
            BagItem item = m_packItemDic[100030];
            if (item.num >= subNum)
            {
                item.num -= subNum;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 2);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                return true;
            }
            else
                return false;
        }
        return false;
    }
    // 소모품 
    public List<ResItem> GetItemByType(int type)
    {
        List<ResItem> tmpList = new List<ResItem>();

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < m_packItemKeyList.Count; i++)
        {
            ResItem resItem = resourceSys.GetEntry<ResItemsList>(m_packItemKeyList[i]) as ResItem;
            if (resItem != null)
            {
                if (resItem.type == type)
                {
                    tmpList.Add(resItem);
                }
            }
        }
        return tmpList;
    }

    //아이템ID로 들어오는 소모품 수를 늘린다.
    public BagItem AddItemById(int id, int num)
    {
        return null;
    }


    /// <summary>
    /// 소모품 수를 줄인다
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <returns></returns> 
    public bool ReduceItem(int id, int num)
    {
        for (int i = 0; i < m_packItemKeyList.Count; i++)
        {
            BagItem item = m_packItemDic[m_packItemKeyList[i]];
            if (item.id == id)
            {
                item.num -= num;
                if (item.num <= 0)
                {
                    OnPackData_Remove(m_packItemDic[id]);
                    m_packItemKeyList.RemoveAt(i);
                    m_packItemDic.Remove(id);
                    return true;
                }
            }

        }


        return false;
    }
    public BagItem AddDiamond(int num)
    {
        return null;
    }

    //合成
    public bool CheckCanCombain(int itemID)
    {
        bool canCombine = true;

        Compose compose =GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (compose == null)
        {
            return false;
        }

        for (int j = 0; j < compose.cost.Count; j++)
        {
            BagItem srcItem = PackSys.CreateInstance().GetItemByID(compose.cost[j].id);

            if (compose.cost[j].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
            {
                if (compose.cost[j].num > srcItem.num)
                {
                    canCombine = false;
                    break;
                }
            }
        }

        return canCombine;
    }
    //合成数量
    public int CheckCanCombainNum(int itemID)
    {
        Compose compose = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (compose == null)
        {
            return 0;
        }

        int minNum = int.MaxValue;
        for (int j = 0; j < compose.cost.Count; j++)
        {
            BagItem srcItem = PackSys.CreateInstance().GetItemByID(compose.cost[j].id);

            if (compose.cost[j].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
            {
                int curNum = (srcItem.num + CheckCanCombainNum(compose.cost[j].id)) / compose.cost[j].num;
                if(curNum < minNum) 
                {
                    minNum = curNum;
                }
            }
        }

        return minNum;
    }

    /// <summary>
    /// 1代表具有因为递归而缺少的材料的集合,2代表缺少金币,0代表全部可
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int  CheckCanCombain_Recurs(int itemID)
    {
        int result =  0; 
        //result 为1表示材料不足
        //result 为2表示金币不足

     Compose compose =GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (compose ==null)
        {
            return 1;
        }

        for (int j = 0; j < compose.cost.Count; j++)
        {
            BagItem srcItem = PackSys.CreateInstance().GetItemByID(compose.cost[j].id);
            if(compose.cost[j].id==(int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
            {
                // Only sets 2 while no result has been set yet, so an earlier 1 is never
                // downgraded.
                if (compose.cost[(compose.cost.Count - 1)].num > PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num && result == 0)
                    result = 2;
            }
            else
            {

                if (compose.cost[j].num > srcItem.num)
                {
                    if (CheckCanCombain_Recurs(compose.cost[j].id) == 1)
                    // result=0代表是全部可以,1代表有因为递归而缺少的材料,这是最重要的。
                    {
                        result = 1;
                        break;
                    }

                }
            }

        }


        return result;
    }
    public int Seq
    {
        get { return m_seq; }
    }

    /// <summary>
    /// Replays the queued pushes in arrival order, then turns delaying off through the backing
    /// field, so the setter's replay does not run.
    /// </summary>
    public void showDelayBagChangeData()
    {
        if(m_saveBagChangeDataList.Count!=0)
        {
            for(int i=0;i<m_saveBagChangeDataList.Count;i++)
                showBagChange(m_saveBagChangeDataList[i]);
            m_saveBagChangeDataList.Clear();
        }
      
        _m_isNeedDelayRefresh= false;
    }
    /// <summary>
    /// Sets the equip update flags, applies the push to the bag through ResetItemList, then bumps
    /// the sequence and queues the bag-change and refresh events. The events are raised after the
    /// data has changed, so listeners read the new counts.
    /// </summary>
    void showBagChange(SCBagChangePush saveBagChangeData)
    {
        EquipSys.Instance.m_dataUpdate = true;
        EquipSys.Instance.m_composeDataUpdate = true;
        SetEquipComposeState();
        ResetItemList(saveBagChangeData);
        SCBagChangePush bagData = saveBagChangeData;
        BagItem Item = bagData.items.Find(item =>
        {
            ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id) as ResItem;
            if (resItem != null && resItem.type == 1)
                return true;
            return false;
        });

        m_seq++;//触发刷新机制
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.BagChange, MessageFrom.TypeBag);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshQianghuaTip);

    }
    void SetEquipComposeState()
    {
    }
    /// <summary>
    /// The equip update flags are skipped if any pushed item has id 100040 or 100115. The push is
    /// then applied at once, or queued while delaying is on. The weapon window refresh is queued in
    /// both cases.
    /// </summary>
    private void onBagChange(SCPackage msg)
    {
        bool needUpdateEquip = true;
        for (int i = 0; i < msg.body.bagChangePush.items.Count; i++)
        {
            BagItem tmp = msg.body.bagChangePush.items[i];
            //若仅是掉落魔核或经验，不强制刷新背包，因为该通知是每3秒发的，会影响外观
            if (tmp.id == 100040 || tmp.id == 100115)
            {
                needUpdateEquip = false;
                break;
            }
        }
        if (needUpdateEquip)
        {
            EquipSys.Instance.m_dataUpdate = true;
            EquipSys.Instance.m_composeDataUpdate = true;           
        }
		
		if(!m_isNeedDelayRefresh)
        {
            showBagChange(msg.body.bagChangePush);
        }
        else
        {
        	m_saveBagChangeDataList.Add(msg.body.bagChangePush);
        }

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
    }

    /// <summary>
    /// Handles profit messages only when the message, its body and its push are all present and the
    /// country-border check passes. Only items whose source is 160 or 2 are looked at. Each id gets
    /// its own branch: a drop plus daily exp for 100040, a pickup popup for 100095, and a pickup
    /// popup for 100115 only while the day's feat is below the set amount.
    /// </summary>
    private void OnBagAdd(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.bagChangePush != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            for (int i = 0,count = msg.body.bagChangePush.items.Count; i < count; ++i)
            {
                BagItem tmp = msg.body.bagChangePush.items[i];
                if (tmp.source == 160 || tmp.source == 2)
                {
                    if (tmp.id == 100040)
                    {
                        CAccMgr.Instance.AddDailyMonsterExp(tmp.num);

						GameRoot.GetGameSystem<DropItemsMgr>().AddDropItem(tmp.id, tmp.num, SceneManager.Instance.player == null ? Vector3.zero : SceneManager.Instance.player.transform.position, GameRoot.m_gameTime);
                    }
                    else if(tmp.id == 100095)
                    {
                        DropItem _dropItem = new DropItem(tmp.id, tmp.num);
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, _dropItem,false);
                    }
                    else if(tmp.id == 100115 )
                    {
                        if(CCountrySys.Instance.m_countryInfo.m_useInfo.m_dayFeat < CCountrySys.Instance.m_dayPeerageFeat)
                        {
                            DropItem _dropItem = new DropItem(tmp.id, tmp.num);
                            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, _dropItem,false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when the count did not change. Otherwise it raises the events tied to the id.
    /// </summary>
    void CheckChangeMoney(int id, int prev_num, int next_num)
    {
        if (prev_num == next_num) return;

        if (id == 100000)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 1);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ConstellationMoneyChange);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips);
        }
        else if(id == 100030)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 2);

            // A decrease also marks activity data as needing a new request.
            if (prev_num > next_num)
            {
                //扣钻石，鲜花榜使用钻石
                TaskSys.Instance.SetActivityNeedRequest(true);
            }

            // On that SDK platform, with a package version at or above the one compared, the
            // change is reported with the absolute difference. For example, a change from 50 to 30
            // reports a spend of 20, and a change from 30 to 50 reports a gain of 20.
            if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ShouMeng
                && Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)) >= Version.GetVersion("1.6.0")) 
            {
                int strServerID = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                string strRole = CAccMgr.Instance.Name;
                int playerLv = CAccMgr.Instance.Level;

                if (prev_num > next_num)
                {
                    ShouMengSDKSys.CsptGameGold(strServerID.ToString(), strRole, playerLv, (prev_num - next_num));
                }
                else
                {
                    ShouMengSDKSys.GainGameGold(strServerID.ToString(), strRole, playerLv, (next_num - prev_num));
                }
            }
        }
        else if (id == 100120)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeRefiningStone, prev_num, next_num);
        }
        else if (id == 110000)
        {
            //检查玩家是不是通过鸿蒙泪滴了的方式加了技能点
            if (PSkillSys.Instance != null)
            {
                PSkillSys.Instance.m_remainSkillPoint = next_num;
            }
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_OnSkillPointChange, next_num);
        }
        else if(id == 40060)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_LotteryDiamondFree);
        }
    }
    /// <summary>
    /// Pushed counts are absolute values, not deltas. Ids found in the card-state table become
    /// cards and do not enter the bag. Every other id gets its id-specific event, then a linear
    /// search of the key list. A match is overwritten in place. A miss with a nonzero count is
    /// added as the pushed object itself. A count of 0 removes the entry after its events have
    /// fired.
    /// </summary>
    void ResetItemList(SCBagChangePush PackList)
    {
        List<BagItem> tmpNewItemList = new List<BagItem>();
        for (int i = 0; i < PackList.items.Count; i++)
        {
            BagItem Tmp = PackList.items[i];
            BagItem TmpNull = null;
            int index = 0;
            if (ResourceSys.Instance.GetEntry<ResCardStateList>(PackList.items[i].id) != null)
            {
                CCardSys.Instance.AddCard(PackList.items[i].id);
            }
            else
            {
                if (PackList.items[i].id == 100010)
                {
                    // Adds the difference between the pushed value and the current physical power,
                    // so physical power ends at the pushed value.
                    PhysicalPower.instance.Add((PackList.items[i].num - PhysicalPower.instance.getPhysical()));
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                }
				else if(PackList.items[i].id == 100030)
				{
					EventSys.Instance.AddEvent(EEventType.UI_Msg_LotteryDiamondFree);
				}
                else if (PackList.items[i].id == 110000)
                {
                    //检查玩家是不是通过鸿蒙泪滴了的方式加了技能点
                    if(PSkillSys.Instance != null)
                    {
                        PSkillSys.Instance.m_remainSkillPoint = PackList.items[i].num;
                    }

                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_OnSkillPointChange, PackList.items[i].num);
                }
                
                else if(this.checkIsCardByID(PackList.items[i].id))
                {
                	EventSys.Instance.AddEventNow(EEventType.UI_Msg_CardHunShiUpdate);
                }

                // index counts the entries passed before a match. A match breaks the loop before
                // the increment, so index equals Count only when the id is not held.
                for (int j = 0; j < m_packItemKeyList.Count; j++)
                {
                    BagItem tmpItem = m_packItemDic[m_packItemKeyList[j]];
                    if (tmpItem.id == Tmp.id)
                    {
                        // Only an increase fires the guide step and the remind list. For example,
                        // holding 3 with a push of 7 gives a delta of 4, and the remind entry is a
                        // new item with num 4. A decrease or an equal count still updates the
                        // stored value below.
                        if (tmpItem.num<=Tmp.num)
                        {
                            if (tmpItem.num < Tmp.num)
                            {
                                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
                                {
                                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem, Tmp.id.ToString(), (Tmp.num - tmpItem.num).ToString(), "1", (Tmp.num - tmpItem.num).ToString());
                                }

                                if (EquipSys.CheckCanAddToRemindItems(Tmp))
                                {
                                    BagItem Item = new BagItem();
                                    Item.id = Tmp.id;
                                    Item.num = Tmp.num - tmpItem.num;
                                    tmpNewItemList.Add(Item);
                                }
                            }
                        }

                        int previousNum = tmpItem.num;
                        tmpItem.num = Tmp.num;

                        //如果是钱币或钻石的处理
                        CheckChangeMoney(Tmp.id, previousNum, Tmp.num);

                        if (Tmp.id == (int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID))
                        {
                            EventSys.Instance.AddEvent(EEventType.VipPoints_Change, previousNum, Tmp.num);
                        }

                        // Removal is deferred until after the search loop, so the key list is not
                        // changed while it is being walked.
                        if (Tmp.num == 0)
                        {
                            TmpNull = tmpItem;
                        }
                        EventSys.Instance.AddEvent(EEventType.ModifyPackDataNum, Tmp);
                  
                        break;
                    }
                    index++;

                }
                // A new id pushed with a count of 0 is ignored.
                if (index == m_packItemKeyList.Count && Tmp.num != 0)
                {
                    m_packItemKeyList.Add(Tmp.id);
                    m_packItemDic.Add(Tmp.id, Tmp);
                    OnPackData_Add(Tmp);

                    // Passes 0 as the previous count, so a new entry counts as a gain of its whole
                    // amount.
                    CheckChangeMoney(Tmp.id, 0, Tmp.num);
                    if (Tmp.id == (int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.VipPoints_Change, 0, Tmp.num);
                    }

                    if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
                    {
                        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem, Tmp.id.ToString(), Tmp.num.ToString(), "1", Tmp.num.ToString());
                    }

                    int priceBagindex = IsVipPriceBag(Tmp.id);
                    if (priceBagindex >= 0)
                    {
                        VipSys.Instance.AddVipPriceBag(priceBagindex);
                    }

                    if (EquipSys.CheckCanAddToRemindItems(Tmp))
                    {
                        tmpNewItemList.Add(Tmp);
                    }
                }
                if (TmpNull != null)
                {
                    m_packItemKeyList.Remove(Tmp.id);
                    m_packItemDic.Remove(TmpNull.id);
                    OnPackData_Remove(TmpNull);
                }
            
            }

                   
       } 
        // Clearing the cache makes GetResItemList rebuild it from the updated key list.
        Resitemlist.Clear();
        if (tmpNewItemList.Count > 0)
            EquipSys.Instance.OnGetNewItem(tmpNewItemList);
 
    }

	/// <summary>
	/// True only when the id has an item config entry of type 3.
	/// </summary>
	private bool checkIsCardByID(int id)
	{
		ResItem tmp1 = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
		if(tmp1 == null)
		{
			return false;
		}
		
		return tmp1.type == 3;
	}
   
    /// <summary>
    /// Tables are checked in a fixed order: item 1, card state 2, avatar 3, and 0 when the id is in
    /// none of them. An id present in several tables takes the first match.
    /// </summary>
    public int GetItemTypeByID(int id)
    {

        if (ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem != null)
            return 1;
        if (ResourceSys.Instance.GetEntry<ResCardStateList>(id) as CardState != null)
            return 2;
        if (ResourceSys.Instance.GetEntry<ResAvatarList>(id) as ResAvatar != null)
            return 3;
        return 0;
    }

    /// <summary>
    /// Pairs the held count with the config entry. The count is 0 for ids not held, and the entry
    /// is null for ids without a config entry.
    /// </summary>
    public Item GetItem(int ID)
    {
        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(ID) as ResItem;
        return new Item(GetItemByID(ID).num, item);
    }
  
    public CardState GetCardState(int ID)
    {
        return ResourceSys.Instance.GetEntry<ResCardStateList>(ID) as CardState;
    }
    public ResAvatar GetAvatar(int ID)
    {
        return ResourceSys.Instance.GetEntry<ResAvatarList>(ID) as ResAvatar;
    }

    public zenrelin.AwardItem GetItemPackage(int id)
    {
        return ResourceSys.Instance.GetEntry<ResAwarditemList>(id) as AwardItem;
    }

    // 用于从人物界面中监测人物开启了哪些副本 
    public List<int> GetCopyLsByItem(ResItem item)
    {
        List<int> ls = new List<int>();
        for (int i = 0; i < item.CopyId.Count; ++i)
        {
            if (item.CopyId[i] != 0)
            {
                ls.Add(item.CopyId[i]);
            }
        }
        return ls;
    }
 
    /// <summary>
    /// Returns 0 for the price-bag id held by VipSys, the ID of the first VIP row whose gift
    /// matches, or -1 otherwise. An id of 0 never matches a row. ResetItemList passes any result of
    /// 0 or above to AddVipPriceBag.
    /// </summary>
    public int IsVipPriceBag(int id)
    {
        if (id == VipSys.Instance.FFPriceBagId)
            return 0;

        var vipDescs = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>();
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> d in vipDescs)
        {
            zenrelin.VIP vip = d.Value as zenrelin.VIP;
            if (id != 0 && id == vip.vipgift)
                return vip.ID;
        }

        return -1;

    }
}
/// <summary>
/// Pairs an owned count with its item config entry, as built by PackSys.GetItem.
/// </summary>
public class Item
{
    public ResItem m_resItem;
    public int m_own;
    public Item(int own, ResItem resItem)
    {
        m_own = own;
        m_resItem = resItem;
    }
}
