/*
 * Splits reward entries into two id-keyed tallies, one for currency and one for other items, so
 * that a repeated id adds up into one entry. Each TranslateFrom method clears both tallies, looks
 * every id up in the resource tables and routes it through AddCurrency or AddItem, which share one
 * accumulate step. Callers then read the result through the count methods, or walk it in index
 * order with ForeachCurrency and ForeachItem.
 */
using System.Collections.Generic;
using zenrelin;
using tortador;

public class CombinedItemList
{
    /// <summary>
    /// Both maps are keyed by item id, and each value's num is the running total for that id.
    /// </summary>
    private TortaDorDictionary<int, RateDropItem> currencyList;
    private TortaDorDictionary<int, RateDropItem> rateDropItemList;

    public CombinedItemList()
    {
        currencyList = new TortaDorDictionary<int, RateDropItem>();
        rateDropItemList = new TortaDorDictionary<int, RateDropItem>();
    }

    public void AddCurrency(int id, int num = 1)
    {
        Add(ref currencyList, id, num);
    }

    public void AddItem(int id, int num = 1)
    {
        Add(ref rateDropItemList, id, num);
    }

    /// <summary>
    /// Finds or creates the entry for id, then adds num to its total. For example, AddItem(7, 2)
    /// then AddItem(7, 3) leaves one entry for 7 with num 5. A negative num lowers the total with
    /// no check. The ref lets a null map be replaced in the field itself.
    /// </summary>
    private void Add(ref TortaDorDictionary<int, RateDropItem> items, int id, int num = 1)
    {
        if (items == null) items = new TortaDorDictionary<int, RateDropItem>();
        RateDropItem target = null;
        if (!items.TryGetValue(id, out target))
        {
            target = new RateDropItem();
            target.id = id;
            target.num = 0;
            items.Add(id, target);
        }
        target.num += num;
    }

    public void ForeachCurrency(System.Action<int, RateDropItem> cb)
    {
        if (currencyList == null || cb == null) return; Foreach(cb, ref currencyList); 
    }
    public void ForeachItem(System.Action<int, RateDropItem> cb)
    {
        if (currencyList == null || cb == null) return; Foreach(cb, ref rateDropItemList); 
    }
    private void Foreach(System.Action<int, RateDropItem> cb, ref TortaDorDictionary<int, RateDropItem> items)
    {
        // Walks entries by position from 0 up to the count read once at the start, passing each
        // key with its value.
        for (int i = 0, count = items.Count; i < count; i++)
        {
            cb(items.GetKey(i), items.GetValue(i));
        }
    }

    public bool IsItemListsEmpty()
    {
        // Only the non-currency list is checked, so a result holding only currency still reports
        // empty here.
        return rateDropItemList.Count == 0;
    }

    public int ItemListsCount()
    {
        return rateDropItemList.Count;
    }

    public int CurrencyListCount()
    {
        return currencyList.Count;
    }

    public void Clear()
    {
        currencyList.Clear();
        rateDropItemList.Clear();
    }

    /// <summary>
    /// Clears earlier contents first, so each call replaces rather than merges. Ids with no item
    /// table entry are dropped; entries whose item type is 6 go to the currency list and all others
    /// to the item list.
    /// </summary>
    public void TranslateFromRateDropItem(List<RateDropItem> allList)
    {
        Clear();

        for (int i = 0; i < allList.Count; i++)
        {
            ResItem itemRes = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(allList[i].id);
            if (!NullUtil.IsNull(itemRes))
            {
                if (itemRes.type == 6)
                {
                    AddCurrency(allList[i].id, allList[i].num);
                }
                else
                {
                    AddItem(allList[i].id, allList[i].num);
                }
            }
        }
    }

    /// <summary>
    /// Same clearing and routing as TranslateFromRateDropItem, applied to Reward entries.
    /// </summary>
    public void TranslateFromRewardList(List<Reward> allList)
    {
        Clear();

        for (int i = 0; i < allList.Count; i++)
        {
            ResItem itemRes = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(allList[i].id);
            if (!NullUtil.IsNull(itemRes))
            {
                if (itemRes.type == 6)
                {
                    AddCurrency(allList[i].id, allList[i].num);
                }
                else
                {
                    AddItem(allList[i].id, allList[i].num);
                }
            }
        }
    }

    public void TranslateFromRewardData(RewardData rewardData)
    {
        // Clears first; unlike the other two translators, an id missing from the item table is not
        // dropped straight away.
        Clear();

        for (int i = 0; i < rewardData.m_itemList.Count; i++)
        {
            ResItem itemRes = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(rewardData.m_itemList[i].m_id);
            if (!NullUtil.IsNull(itemRes))
            {
                if (itemRes.type == 6)
                {
                    AddCurrency(rewardData.m_itemList[i].m_id, rewardData.m_itemList[i].m_num);
                }
                else
                {
                    AddItem(rewardData.m_itemList[i].m_id, rewardData.m_itemList[i].m_num);
                }
            }
            else
            {
                // An id missing from the item table is tried in turn against card states, then
                // avatars, then mounts. A match in any of them adds it as an item, and an id found
                // in none is dropped.
                if (!NullUtil.IsNull(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(rewardData.m_itemList[i].m_id)))
                {
                    AddItem(rewardData.m_itemList[i].m_id, rewardData.m_itemList[i].m_num);
                }
                else
                {
                    // The avatar table is checked with an id adjusted for the account: 1000 is
                    // added when Sex is 2, and 1 when Profession is 3 or 4, so id 5000 for such an
                    // account is checked as 6001. The unadjusted id is the one added.
                    int avatarID = rewardData.m_itemList[i].m_id;
                    if (CAccMgr.Instance.Sex == 2)
                    { avatarID += 1000; }
                    if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                    { avatarID += 1; }

                    if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarID) != null)
                    {
                        AddItem(rewardData.m_itemList[i].m_id, rewardData.m_itemList[i].m_num);
                    }
                    else
                    {
                        if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountList>(rewardData.m_itemList[i].m_id) != null)
                        {
                            AddItem(rewardData.m_itemList[i].m_id, rewardData.m_itemList[i].m_num);
                        }
                    }
                }
            }
        }
    }
}
