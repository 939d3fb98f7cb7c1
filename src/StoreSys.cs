/*
 * Keeps a client-side cache of the shops the server reports, and drives opening the shop window
 * and paging between shops. Server shop ids are mapped to EnumStoreType. InitAllData fills
 * m_storeDic with one Store per type, records timed stores in m_randomStoreLs, and rebuilds the
 * ordered m_storeIndexDataLs that GetNextType walks. Each Store prices its StoreItem entries from
 * table data, looks up its refresh-cost row and schedules a timer that marks it stale. OpenStore
 * then asks the server again for any store that is missing or stale before it shows the window.
 * Init must run first, because it sets the static Instance and wires the event that drops expired
 * timed stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;
using Random = UnityEngine.Random;

/// <summary>
/// Runs as a game system. The callbacks and other systems reach it through the static Instance
/// field.
/// </summary>
public class StoreSys : ISystem
{
    //商店序号
    public const int Shop_EST_Lv1_ID = 101;
    /// <summary>
    /// These are the shop ids the server sends as shopid. GetStoreID and GetStoreTypeByID translate
    /// between them and EnumStoreType.
    /// </summary>
    public const int Shop_EST_Lv2_ID = 102;
    public const int Shop_EST_Lv3_ID = 103;
    public const int Shop_EST_Lv4_ID = 104;
    public const int Shop_EST_Arenal_ID = 105;
    public const int Shop_EST_Expedtion_ID = 106;
    public const int Shop_EST_Booty_ID = 107;
    public const int Shop_EST_YaBiao_ID = 108;
    public const int Shop_EST_ZhuanpanJifen_ID = 109;
    public const int Shop_Est_RTPVP_ID = 110;
    public const int Shop_Est_SpecialOff = 111;
    public const int Shop_Est_RTPVP1V1_ID = 112; // RTPVP1V1竞技场
    /// <summary>
    /// Has the same value as Shop_EST_YaBiao_ID, so both names mean shop 108. GetStoreID returns
    /// this name for EST_YaBiao, and GetStoreTypeByID matches 108 through the other name.
    /// </summary>
    public const int Shop_Est_Yabiao_ID = 108;//押镖会长商店
    public const int Shop_Est_SOULSTONE_ID = 113; // 元素晶体
    public const int Shop_Est_DuoBaoJiFen_ID = 114;//夺宝积分
    public const int Shop_Est_CountryGX_ID = 115;  //国贡

    /// <summary>
    /// These are client-side indices, not shop ids: EST_Lv2 is 1 while its shop id is 102. Values 8
    /// and 9 are unused. OpenStore(int) and the store window take these index values.
    /// </summary>
    public enum EnumStoreType
    {
        EST_Lv1 = 0,
        EST_Lv2 = 1,
        EST_Lv3 = 2,
        EST_Lv4 = 3,
        EST_Arenal = 4,
        EST_Expedtion = 5,
        EST_Booty = 6,
        EST_YaBiao = 7,
        EST_ZhuanpanJifen = 10,
        EST_RTPVP = 11,
        EST_SpeicalOff = 12,
        EST_RTPVP1V1 = 13,
        EST_SoulStone = 14,
        EST_DuoBaoJiFen = 15,
        EST_CountryGX = 16,
    }

    /// <summary>
    /// Set in Init. It stays null until then, so the callbacks and OpenStore must not run before
    /// Init.
    /// </summary>
    public static StoreSys Instance;

    /// <summary>
    /// Holds -1 until a special-shop push arrives. After that it holds the EnumStoreType of the
    /// most recently pushed timed store, cast to int, and Reset puts it back to -1.
    /// </summary>
    public int m_newOpenRandomType = -1;
    /// <summary>
    /// Maps each enum member to its shop id; for example, EST_Arenal returns 105. The result is
    /// what OpenStore sends to the server as shopid.
    /// </summary>
    public int GetStoreID(StoreSys.EnumStoreType enumStoreType)
    {
        switch (enumStoreType)
        {
            case EnumStoreType.EST_Lv1:
                return Shop_EST_Lv1_ID;
            case EnumStoreType.EST_Lv2:
                return Shop_EST_Lv2_ID;
            case EnumStoreType.EST_Lv3:
                return Shop_EST_Lv3_ID;
            case EnumStoreType.EST_Lv4:
                return Shop_EST_Lv4_ID;
            case EnumStoreType.EST_Arenal:
                return Shop_EST_Arenal_ID;
            case EnumStoreType.EST_Expedtion:
                return Shop_EST_Expedtion_ID;
            case EnumStoreType.EST_Booty:
                return Shop_EST_Booty_ID;
            case EnumStoreType.EST_YaBiao:
                return Shop_Est_Yabiao_ID;
            case EnumStoreType.EST_ZhuanpanJifen:
                return Shop_EST_ZhuanpanJifen_ID;
            case EnumStoreType.EST_RTPVP:
                return Shop_Est_RTPVP_ID;
            case EnumStoreType.EST_SpeicalOff:
                return Shop_Est_SpecialOff;
            case EnumStoreType.EST_RTPVP1V1:
                return Shop_Est_RTPVP1V1_ID;
            case EnumStoreType.EST_SoulStone:
                return Shop_Est_SOULSTONE_ID;
            case EnumStoreType.EST_DuoBaoJiFen:
                return Shop_Est_DuoBaoJiFen_ID;
            case EnumStoreType.EST_CountryGX:
                return Shop_Est_CountryGX_ID;
        }

        // Reached only for ints cast to the enum that match no member, such as (EnumStoreType)8.
        // No shop has id 0.
        return 0;
    }

    /// <summary>
    /// The inverse of GetStoreID. It turns a server shopid into the key used for m_storeDic,
    /// m_randomStoreLs and m_storeIndexDataLs.
    /// </summary>
    public EnumStoreType GetStoreTypeByID(int id)
    {
        switch (id)
        {
            case Shop_EST_Lv1_ID:
                return EnumStoreType.EST_Lv1;
            case Shop_EST_Lv2_ID:
                return EnumStoreType.EST_Lv2;
            case Shop_EST_Lv3_ID:
                return EnumStoreType.EST_Lv3;
            case Shop_EST_Lv4_ID:
                return EnumStoreType.EST_Lv4;
            case Shop_EST_Arenal_ID:
                return EnumStoreType.EST_Arenal;
            case Shop_EST_Expedtion_ID:
                return EnumStoreType.EST_Expedtion;
            case Shop_EST_Booty_ID:
                return EnumStoreType.EST_Booty;
            case Shop_EST_YaBiao_ID:
                return EnumStoreType.EST_YaBiao;
            case Shop_EST_ZhuanpanJifen_ID:
                return EnumStoreType.EST_ZhuanpanJifen;
            case Shop_Est_RTPVP_ID:
                return EnumStoreType.EST_RTPVP;
            case Shop_Est_SpecialOff:
                return EnumStoreType.EST_SpeicalOff;
            case Shop_Est_RTPVP1V1_ID:
                return EnumStoreType.EST_RTPVP1V1;
            case Shop_Est_SOULSTONE_ID:
                return EnumStoreType.EST_SoulStone;
            case Shop_Est_DuoBaoJiFen_ID:
                return EnumStoreType.EST_DuoBaoJiFen;
            case Shop_Est_CountryGX_ID:
                return EnumStoreType.EST_CountryGX;
        }

        // Any unknown id, such as 999, falls back to EST_Lv1. Data for an unrecognised shop
        // therefore overwrites the Lv1 entry in m_storeDic.
        return EnumStoreType.EST_Lv1;
    }

    /// <summary>
    /// Sets the singleton and subscribes to UI_Msg_CloseRandomStore. Each Store raises that event
    /// when its disappear time passes.
    /// </summary>
    public override void Init()
    {
        base.Init();

        Instance = this;
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseRandomStore, (eventID, p1, p2) =>
        {
            // p1 is the shop id that a Store's disappear timer sends, so it is converted back to a
            // type. The event only removes the type from m_randomStoreLs; the cached Store stays
            // in m_storeDic.
            var index = (int) p1;
            var type = GetStoreTypeByID(index);
            if (m_randomStoreLs.Contains(type))
            {
                m_randomStoreLs.Remove(type);
            }
        });

        m_isControlUpdate = true;
    }
    /// <summary>
    /// After this, CheckNeedInitData returns true for every type, so the next OpenStore requests
    /// fresh data. m_storeIndexDataLs is left alone until InitAllData rebuilds it.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_newOpenRandomType = -1;
        m_storeDic.Clear();
        m_randomStoreLs.Clear();

    }

    /// <summary>
    /// Holds one Store per type. InitData replaces an entry whole rather than merging into it.
    /// </summary>
    private Dictionary<EnumStoreType, Store> m_storeDic = new Dictionary<EnumStoreType, Store>();
    /// <summary>
    /// Holds the timed stores that are currently open. The Lv2 paging predicate reads it, and the
    /// close event removes entries from it.
    /// </summary>
    private List<EnumStoreType> m_randomStoreLs = new List<EnumStoreType>();
    /// <summary>
    /// Returns true when nothing is cached for the type, or when the cached Store is flagged with
    /// m_hasNetErr or m_needUpdate. The refresh timers set m_needUpdate, and so does SetDirty.
    /// </summary>
    public bool CheckNeedInitData(EnumStoreType enumStore)
    {
        bool result = false;

        if (!m_storeDic.ContainsKey(enumStore))
        {
            result = true;
        }
        else
        {
            //如果出现网络不通的情况，应该不断请求
            result = m_storeDic[enumStore].m_hasNetErr || m_storeDic[enumStore].m_needUpdate;
        }

        return result;
    }

    /// <summary>
    /// Returns the field itself, not a copy. Callers see later adds and removes, and any change
    /// they make alters this system's state.
    /// </summary>
    public List<EnumStoreType> GetRandomStoreLs()
    {
        return m_randomStoreLs;
    }
    //读取各商城数据
    public void InitAllData(SCShopInfoRsp rspData)
    {
        // Handles a server push that opens a timed store. It caches the shop, adds its type to the
        // open timed list, and remembers it as the newest one. The list Add does not check for an
        // existing entry, and List.Remove in the close handler removes only one occurrence.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_SHOP_SPECIALSHOP, (tortador.SCPackage msg) =>
        {
            var rsp = msg.body.SpecialShopRsp; 
            var type=   StoreSys.Instance.GetStoreTypeByID(rsp.shop.shopid);
			InitData(type, rsp.shop);
            m_randomStoreLs.Add(type);
            m_newOpenRandomType = (int) type;
        });
        
        // A null response skips the loop, but the paging list is still rebuilt below.
        for (int i = 0; rspData != null && i < rspData.shops.Count; i++)
        {
            var data = rspData.shops[i];
            var type = GetStoreTypeByID(data.shopid);
            InitData(type, data);

            // A non-zero disappear time marks a temporary store. The Store constructor has already
            // scheduled a timer that will close it at that time.
            if (data.disappeartime != 0)
            {
                m_randomStoreLs.Add(type);
            }
        }

        // Must run after the loop, because the DuoBaoJiFen entry is only added when that type is
        // already in m_storeDic.
        InitStoreIndexData();
    }


    /// <summary>
    /// Builds the ordered list of stores that the window pages through. Each entry pairs a type
    /// with a predicate. The predicates run each time GetNextType or CheckCanGoNext is called, so
    /// level or VIP changes take effect without a rebuild.
    /// </summary>
    private void InitStoreIndexData()
    {
        m_storeIndexDataLs.Clear();

        //低级商店
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_Lv1, () =>
        {
            return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store);
        }));
        //游侠商店
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_Lv2, () =>
        {
            // && binds tighter than ||. Lv2 is listed when the player meets the store level and
            // passes the VIP check, or when Lv2 is currently an open timed store.
            return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store) && VipSys.Instance.CheckOpenLv2Store(-1) || m_randomStoreLs.Contains(EnumStoreType.EST_Lv2);
        }));
        //押镖会长商店
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_YaBiao, () =>
        {
            return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store);
        }));
        //转盘
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_ZhuanpanJifen, () =>
        {
            return true;
        }));
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_RTPVP, () =>
        {
            return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.RTPVPKServer);
        }));
        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_SpeicalOff, () =>
        {
            return VipSys.Instance.CheckOpenSpecialOffStore(-1);
        }));
        // This test runs once, when the list is built. A DuoBaoJiFen shop cached later is not
        // listed until InitStoreIndexData runs again.
        if (m_storeDic.ContainsKey(EnumStoreType.EST_DuoBaoJiFen))
        {
            m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_DuoBaoJiFen, () =>
            {
                return true;
            }));
        }

        m_storeIndexDataLs.Add(new StoreIndexData(EnumStoreType.EST_CountryGX, () =>
        {
            return true;
        }));
    }

    /// <summary>
    /// Returns the position of the type in the paging list. Types that are not listed, such as
    /// EST_Lv3 or EST_Arenal, return 0, which is the position of EST_Lv1.
    /// </summary>
    public int GetCurrentIndex(EnumStoreType type)
    {
        for (int i = 0; i < m_storeIndexDataLs.Count; i++)
        {
            if (m_storeIndexDataLs[i].m_type == type)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts entries whose predicate passes and stops at the second one. Paging is allowed only
    /// when at least two stores are open.
    /// </summary>
    public bool CheckCanGoNext()
    {
        var count = 0;
        for (int i = 0; i < m_storeIndexDataLs.Count; i++)
        {
            var check = m_storeIndexDataLs[i].m_checkAc;
            if (check() == true)
            {
                count++;
            }
            if (count >=2)
            break;
        }
        return count >=2;
    }

    /// <summary>
    /// Steps one entry right or left with wraparound and keeps stepping until an open store is
    /// found. With 8 entries, moving right from index 7 goes to 0, and moving left from 0 goes to
    /// 7. currentIndex must be a valid index into m_storeIndexDataLs.
    /// </summary>
    public EnumStoreType GetNextType(int currentIndex, bool right)
    {
        if (CheckCanGoNext() == false)
        {
            // With fewer than two open stores the current store is returned unchanged. Indexing
            // here throws if the list is empty.
            return m_storeIndexDataLs[currentIndex].m_type;
        }
        if (right)
        {
            currentIndex++;
            if (currentIndex >= m_storeIndexDataLs.Count)
            {
                currentIndex = 0;
            }
        }
        else
        {
            currentIndex--;
            if (currentIndex < 0)
            {
                currentIndex = m_storeIndexDataLs.Count - 1;
            }
        }
        if (m_storeIndexDataLs[currentIndex].m_checkAc())
        {
            return m_storeIndexDataLs[currentIndex].m_type;
        }
        // The recursion ends, because the check above guarantees at least two open entries, and
        // stepping in one direction reaches one within a full lap.
        return GetNextType(currentIndex, right);
    }


    /// <summary>
    /// Flags a cached store as stale, so the next OpenStore for it asks the server again. Types
    /// with no cached store are ignored.
    /// </summary>
    public void SetDirty(EnumStoreType enumStore)
    {
        if (m_storeDic.ContainsKey(enumStore))
        {
            Store store = m_storeDic[enumStore];
            store.m_needUpdate = true;
            m_storeDic[enumStore] = store;
        }
    }

    /// <summary>
    /// Builds a Store from server data and caches it, replacing any earlier entry. If the shop id
    /// and level pair has no shop table row, nothing is cached and the old entry stays.
    /// </summary>
    public void InitData(EnumStoreType enumStore, shopinfo data)
    {
        Store store = new Store(enumStore, data);
        if (store.m_shop == null)
        {
            return;
        }

        if (m_storeDic.ContainsKey(enumStore))
        {
            m_storeDic.Remove(enumStore);
        }

        m_storeDic.Add(enumStore, store);

        // For the Lv1 store only, this sets the main-city red point. The point is shown when the
        // player meets the level condition and no item has been bought yet. Any bought item hides
        // it, and so does a level below the condition.
        if (enumStore == EnumStoreType.EST_Lv1)
        {
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(27))
            {
                for (int i = 0; i < store.m_storeItemList.Count; i++)
                {
                    if (store.m_storeItemList[i].m_hasBought == true)
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
                        return;
                    }
                }
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                return;
            }
            else
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
            }

        }
    }

    /// <summary>
    /// Throws KeyNotFoundException when InitData has not cached this type. Use CheckNeedInitData or
    /// OpenStore first.
    /// </summary>
    public Store GetStoreByType(EnumStoreType enumStore)
    {

        return m_storeDic[enumStore];
    }

    /// <summary>
    /// Works only when the store function is open. Cached, fresh data opens the window at once;
    /// otherwise a PAYUPDATA request is sent first and the window opens from its response. The
    /// window receives the enum value as int.
    /// </summary>
    public void OpenStore(EnumStoreType enumStoreType)
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Store))
        {
            if (Instance.CheckNeedInitData(enumStoreType))
            {
                CSPackageBody body = new CSPackageBody();
                body.ShopPayUpdateReq = new CSShopPayUpdateReq();
                body.ShopPayUpdateReq.shopid = Instance.GetStoreID(enumStoreType);
                body.ShopPayUpdateReq.ispay_update = false;//false购买   true刷新
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body, (msg) =>
                {
                    // On an error or an empty reply, nothing is cached and no window opens. The
                    // store still reads as needing data, so the next call retries.
                    if (msg.head.errno == 0 && msg.body != null && msg.body.ShopPayUpdateRsp != null)
                    {
                        Instance.InitData(enumStoreType, msg.body.ShopPayUpdateRsp.shop);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)enumStoreType, "");
                    }
                }, null, true, false, true);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)enumStoreType, "");
            }
        }
        
    }
    /// <summary>
    /// The int is cast straight to the enum, so callers pass an enum index, not a shop id: 1 opens
    /// EST_Lv2, while 102 would match no member.
    /// </summary>
    public void OpenStore(int storeType)
    {
        OpenStore((EnumStoreType)storeType);
    }

    /// <summary>
    /// Returns "" when the store is not cached or has no lines. Random.Range with int arguments
    /// excludes the upper bound, so every index from 0 to Count-1 can be picked.
    /// </summary>
    public string GetRandomDialogue(EnumStoreType enumStore)
    {
        string result = "";
        if (m_storeDic.ContainsKey(enumStore))
        {
            Store store = m_storeDic[enumStore];
            if (store.m_dialogueList.Count > 0)
            {
                int random = Random.Range(0, store.m_dialogueList.Count);
                result = store.m_dialogueList[random];
            }
        }
        return result;
    }

    /// <summary>
    /// Holds one purchasable slot of a store, with its price already computed at construction from
    /// the item row, the shop's currency table and two per-mille discounts.
    /// </summary>
    public class StoreItem
    {
        public ResItem m_item;
        public int m_num;
        public int m_price;
        public bool m_hasBought;
        public ResItem m_currencyItem;
        public int m_shopID;
        public int m_index;
        public float m_discount;

        public StoreItem(shopiteminfo item, ResShop shop, int index)
        {
            m_item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.itemid);
            m_num = item.num;
            m_hasBought = item.isbuyed;
            // cost_index counts from 1. A value past the end of coinid is clamped to the last
            // currency, and the same index picks the matching changecons entry.
            var costIndex = item.cost_index - 1;
            if (costIndex > shop.coinid.Count - 1)
            {
                costIndex = shop.coinid.Count - 1;
            }
            m_currencyItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(shop.coinid[costIndex]);
            float temp = 0;
            // The item's own discount is in per mille and applies only when non-zero. With value
            // 10, num 2 and changecons 3, the price is 60. A discount of 800 makes it 60 * 800 /
            // 1000 = 48.
            if (m_item.discount == 0)
            {
                temp = m_item.value * m_num * shop.changecons[costIndex];
            }
            else
            {
                temp = m_item.value * m_num * shop.changecons[costIndex] * m_item.discount / 1000f;
            }
            // The server-side new_dis is another per-mille factor applied on top. Continuing the
            // example, 500 gives 48 * 500 / 1000 = 24. FloorToInt then drops any fraction, so 24.9
            // becomes 24.
            if (item.new_dis != 0)
            {
                temp = temp * item.new_dis / 1000;
            }
            m_price = Mathf.FloorToInt(temp);
            m_shopID = shop.ID.shop;
            m_index = index;
            // This is for display only and is not used in the price: a new_dis of 800 is stored as
            // 8.
            m_discount = item.new_dis / 100f;
        }
    }

    /// <summary>
    /// Holds one entry of the paging list. CheckHas and m_checkAc give the same answer.
    /// </summary>
    public class StoreIndexData
    {
        public delegate bool CheckAC();
        public EnumStoreType m_type;
        public CheckAC m_checkAc;

        public StoreIndexData(EnumStoreType type, CheckAC checkAc)
        {
            m_type = type;
            m_checkAc = checkAc;
        }

        public bool CheckHas()
        {
            return m_checkAc();
        }
    }

    /// <summary>
    /// Holds the client view of one shop: the table row, the priced items, the refresh count and
    /// cost row, the dialogue lines, and the flags that CheckNeedInitData reads.
    /// </summary>
    public class Store
    {
        public ResShop m_shop;
        public List<StoreItem> m_storeItemList = new List<StoreItem>();
        public string m_name;
        public int m_refreshTime;
        public bool m_hasNetErr;
        public bool m_needUpdate;
        public Buytimes m_refreshItem;
        public List<string> m_dialogueList = new List<string>();
        public string m_nextRefreshTimeStr;
        public int m_dispearTime;
        /// <summary>
        /// The default always returns false. Only the special-offer store replaces it, with a check
        /// against the VIP refresh limit.
        /// </summary>
        public Func<bool> CheckisNoRefreshTimes = () =>
        {
            return false;
        };
        //商品ID是商品索引。索引只在初始化有用。玩家一点，后台按索引处理，后台可能出现异常索引情况。所以同ID道具只能出现一次
        public Store(EnumStoreType enumStore, shopinfo data)
        {
            // The shop table row is keyed by both shop id and level. When it is missing, the
            // constructor stops early, leaving every list empty and m_refreshItem null, and
            // InitData then discards the object.
            m_shop = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResShopList>(new ResShopID(data.shopid, data.level));

            if (m_shop == null)
            {
                return;
            }
            m_refreshTime = data.pay_update_count;
            // Items whose id is not in the item table are skipped. m_index still records the
            // item's 1-based position in the server list, so after a skip it can differ from the
            // item's position in m_storeItemList.
            for (int i = 0; i < data.items.Count; i++)
            {
                if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(data.items[i].itemid) != null)
                {
                    if(m_shop!=null)
                        m_storeItemList.Add(new StoreItem(data.items[i], m_shop, i+1));
                }
            }

            // The next refresh moment is the server UTC start plus next_update_time seconds. If
            // its day differs from today's local day, the "tomorrow" text is used. Only the hour
            // is shown, wrapped in bracketed hex colour tags.
            DateTime nowtimeUtcTime = TimerSys.Instance.GetaServerUtcStart();
            DateTime nextRefreshTime = nowtimeUtcTime.AddSeconds(data.next_update_time);
            if (DateTime.Now.Day != nextRefreshTime.Day)
            {
                m_nextRefreshTimeStr = "[ffffff]" + TextData.GetText(EnumText.ET_StoreTommorowRefreshTime, new string[] { "[0eef48]" + nextRefreshTime.Hour.ToString() });
            }
            else
            {
                m_nextRefreshTimeStr = "[ffffff]" + TextData.GetText(EnumText.ET_StoreNextRefreshTime, new string[] { "[0eef48]" + nextRefreshTime.Hour.ToString() });
            }

            m_dispearTime = data.disappeartime;

            // Temporary stores schedule a timer for their disappear time. It raises
            // UI_Msg_CloseRandomStore with the shop id, which StoreSys.Init turns back into a type
            // and removes from the open timed list.
            if (data.disappeartime != 0)
            {
                TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                {

                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_CloseRandomStore, m_shop.ID.shop, null);

                }), data.disappeartime);
            }


            // Each case fills this with a refresh-cost key: a fixed first part and the next
            // refresh count capped per store. m_refreshItem is looked up with it at the end.
            BuytimesID buytimeID = null;
            switch (enumStore)
            {
                case EnumStoreType.EST_Lv1:
                    m_name = TextData.GetText(EnumText.ET_StoreNormal);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips4));
                    // The next refresh count is capped. If m_refreshTime is 2 the key uses 3; if
                    // it is 7 the key uses 6, so every refresh past the cap costs the same.
                    buytimeID = new BuytimesID(5, m_refreshTime + 1 > 6 ? 6 : m_refreshTime + 1);
                    // When the server's next refresh time arrives, the store is marked stale, so
                    // the next OpenStore requests it again. The store red point is also raised if
                    // the player meets the store level.
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                        }
                    }), data.next_update_time);
                    break;
                // This store's refresh timer raises only the StoreLv2 red point. The Lv1,
                // DuoBaoJiFen and CountryGX timers raise only the Store point, and the other cases
                // raise both.
                case EnumStoreType.EST_Lv2:
                    m_name = TextData.GetText(EnumText.ET_StoreWanderMan);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv2TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv2TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv2TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv2TapTips4));
                    buytimeID = new BuytimesID(10, m_refreshTime + 1 > 5 ? 5 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_Lv3:
                    m_name = TextData.GetText(EnumText.ET_StoreBlackMarket);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv3TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv3TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv3TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv3TapTips4));
                    buytimeID = new BuytimesID(5, m_refreshTime + 1 > 6 ? 6 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_Lv4:
                    m_name = TextData.GetText(EnumText.ET_StoreCountry);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv4TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv4TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv4TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv4TapTips4));
                    buytimeID = new BuytimesID(5, m_refreshTime + 1 > 6 ? 6 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);

                    break;
                case EnumStoreType.EST_Arenal:
                    m_name = TextData.GetText(EnumText.ET_StoreArena);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreArenaTapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreArenaTapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreArenaTapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreArenaTapTips4));
                    buytimeID = new BuytimesID(6, m_refreshTime + 1 > 6 ? 6 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_Expedtion:
                    m_name = TextData.GetText(EnumText.ET_StoreExpedtion);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreExpedtionTapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreExpedtionTapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreExpedtionTapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreExpedtionTapTips4));
                    buytimeID = new BuytimesID(7, m_refreshTime + 1 > 6 ? 6 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_Booty:
                    m_name = TextData.GetText(EnumText.ET_Guild426);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreLv1TapTips4));
                    buytimeID = new BuytimesID(8, m_refreshTime + 1 > 5 ? 5 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_YaBiao:
                    m_name = TextData.GetText(EnumText.ET_StoreYaBiao);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreYaBiaoTapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreYaBiaoTapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreYaBiaoTapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreYaBiaoTapTips4));
                    buytimeID = new BuytimesID(12, m_refreshTime + 1 > 5 ? 5 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(delegate()
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_ZhuanpanJifen:
                    m_name = TextData.GetText(EnumText.ET_StoreZhuanpan);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreZhuanpanTapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreZhuanpanTapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreZhuanpanTapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreZhuanpanTapTips4));
                    buytimeID = new BuytimesID(15, m_refreshTime + 1 > 5 ? 5 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(delegate ()
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_RTPVP:
                    m_name = TextData.GetText(EnumText.ET_StoreRTPVP);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVPTapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVPTapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVPTapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVPTapTips4));
                    buytimeID = new BuytimesID(20, m_refreshTime + 1 > 4 ? 4 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(delegate ()
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_SpeicalOff:
                    m_name = TextData.GetText(EnumText.ET_StoreSpecialOff);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreSpecialOffTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreSpecialOffTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreSpecialOffTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreSpecialOffTips4));
                    // The refresh-cost key always uses count 1. The refresh limit comes from the
                    // current VIP row and is checked through CheckisNoRefreshTimes. This timer
                    // also requires the special-offer store to pass the VIP check before it raises
                    // red points.
                    buytimeID = new BuytimesID(22, 1);
                    CheckisNoRefreshTimes = () =>
                    {
                        return m_refreshTime >= VipSys.Instance.GetCurrentVip().specialoffrefreshtimes;
                    };
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(delegate ()
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store) &&
                            VipSys.Instance.CheckOpenSpecialOffStore(-1))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_RTPVP1V1:
                    m_name = TextData.GetText(EnumText.ET_StoreRTPVP1V1);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips4));
                    buytimeID = new BuytimesID(21, m_refreshTime + 1 > 4 ? 4 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, true);
                        }
                    }), data.next_update_time);
                    break;
                // The name and dialogue lines here are looked up by numeric text id rather than by
                // EnumText.
                case EnumStoreType.EST_DuoBaoJiFen:
                    m_name = TextData.GetText(2000668);
                    m_dialogueList.Add(TextData.GetText(2000669));
                    m_dialogueList.Add(TextData.GetText(2000670));
                    m_dialogueList.Add(TextData.GetText(2000671));
                    m_dialogueList.Add(TextData.GetText(2000672));
                    buytimeID = new BuytimesID(24, m_refreshTime + 1 > 4 ? 4 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                        }
                    }), data.next_update_time);
                    break;
                case EnumStoreType.EST_CountryGX:
                    m_name = TextData.GetText(2004016);
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips1));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips2));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips3));
                    m_dialogueList.Add(TextData.GetText(EnumText.ET_StoreRTPVP1V1TapTips4));
                    buytimeID = new BuytimesID(25, m_refreshTime + 1 > 4 ? 4 : m_refreshTime + 1);
                    TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                    {
                        m_needUpdate = true;
                        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, true);
                        }
                    }), data.next_update_time);
                    break;
            }


            // Types that no case handles, such as EST_SoulStone, leave buytimeID null and get no
            // name, no dialogue and no refresh timer.
            m_refreshItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(buytimeID);
        }

        /// <summary>
        /// Looks up the item used to pay for a manual refresh. It depends on m_refreshItem having
        /// been found by the constructor.
        /// </summary>
        public ResItem GetRefreshItem()
        {
            int id = m_refreshItem.coinid;
            return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
        }

        /// <summary>
        /// Returns the amount of that item one refresh costs, taken from the same row chosen by the
        /// capped refresh count.
        /// </summary>
        public int GetRefreshValue()
        {
            return m_refreshItem.coinnum;
        }

        /// <summary>
        /// index counts from 1. For example, 1 returns m_storeItemList[0], and 0 or Count+1 throws.
        /// </summary>
        public StoreItem GetStoreItem(int index)
        {
            return m_storeItemList[index - 1];
        }
        /// <summary>
        /// Marks the slot at the 1-based position as bought, so InitData's Lv1 red-point check and
        /// the UI treat it as sold. StoreItem is a class, so the entry is changed in place.
        /// </summary>
        public void HandBuyItem(int index)
        {
            StoreItem item = m_storeItemList[index - 1];
            item.m_hasBought = true;
            m_storeItemList[index - 1] = item;
        }


    }

    /// <summary>
    /// Takes the last two digits of the shop id as an index into the current VIP row's per-mille
    /// discount list. Shop 103 uses discount[3], and a value of 900 returns 0.9. It returns 1 (no
    /// discount) for a negative index, a missing VIP row, a list that is too short, or an entry of
    /// 0 or less.
    /// </summary>
    public static float GetVIPDiscount(int shopid)
    {
        int level = shopid % 100;
        var vip = (zenrelin.VIP) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(VipSys.Instance.GetVipLv());
        if (level < 0 || vip == null || vip.discount.Count < level + 1 || vip.discount[level] <= 0)
        {
            return 1;
        }
        return vip.discount[level] / 1000f;
    }

    /// <summary>
    /// This is the ordered paging list. It is cleared and refilled only by InitStoreIndexData, and
    /// GetCurrentIndex, CheckCanGoNext and GetNextType all read it.
    /// </summary>
    private List<StoreIndexData> m_storeIndexDataLs = new List<StoreIndexData>();

}
