/*
 * Works out what defeated monsters and reward events drop, adds each amount into the running
 * m_dropList totals, and spawns DropItem objects under a shared root. Update advances those
 * objects every frame and destroys each one once its own Update reports it finished.
 * computerMonsterNumOfCurMap must run for the current map before kills are handled, because
 * ActivityDrop, ActivityBeautyDrop and the value-drop split all divide amounts by the per-quality
 * monster counts it stores. Ordinary monsters roll their drop tables with the seeded m_random,
 * while activity modes spread a fixed pool across the map's monsters. Value drops from
 * setValueDrop and InitValueDrop are assigned to monster indices in advance and paid out as
 * monsters of each quality die in CheckDrop.
 */
using System.Collections.Generic;

using tools;
using ProtoBuf;
using tortador;
using zenrelin;

using UnityEngine;


/// <summary>
/// 掉落物品的管理器
/// </summary>
public class DropItemsMgr : ISystem
{
    /// <summary>
    /// Running total per item id for the current fight; every Check* method adds into it, storing a
    /// fresh RateDropItem the first time an id appears so later additions never change an item that
    /// was spawned.
    /// </summary>
    public Dictionary<int, RateDropItem> m_dropList = new Dictionary<int, RateDropItem>(); //<id, num>
    /// <summary>
    /// Cleared by ClearData; nothing in this class adds to it.
    /// </summary>
    public List<int> m_monterIdList = new List<int>();
    /// <summary>
    /// These quality lists are filled in order by computerMonsterNumOfCurMap in the beauty-style
    /// modes and handed out front to back by ActivityBeautyDrop.
    /// </summary>
    private List<int> m_CustomDropList = new List<int>();   //带精,普
    private List<int> m_AdvanceDropList = new List<int>();   //精,英
    private List<int> m_BossDropList = new List<int>();   //BOS
    /// <summary>
    /// Scratch list holding one id per unit of the activity pool while computerMonsterNumOfCurMap
    /// slices it; it is emptied again afterwards.
    /// </summary>
    private List<int> m_TotalDropIDList = new List<int>();   //保存本次活动所有掉落物品

    /// <summary>
    /// Static, so every instance shares one list of live drop objects; Update advances and prunes
    /// it, and ClearData empties it.
    /// </summary>
    private static List<DropItem> m_dropItemList = new List<DropItem>();
    /// <summary>
    /// Collects finished items during the Update scan so they are removed only after the
    /// index-based loop ends; removing inside the loop would skip the element that shifts into the
    /// freed slot.
    /// </summary>
    private List<DropItem> needRemoveKeyList = new List<DropItem>();

    /// <summary>
    /// Update does nothing while this is false; it starts false, ClearData (also reached from
    /// Reset) turns it on and SwitchOff turns it off.
    /// </summary>
    private bool main_switch;

    private GameObject m_dropItemRoot;

    /// <summary>
    /// Generator for table rolls in MutexDrop and DoRateDrop; Init seeds it and setRandomSeed
    /// replaces it. Visual variation uses UnityEngine.Random or a separate EZRandom and does not
    /// advance it.
    /// </summary>
    private EZRandom m_random;
    /// <summary>
    /// Per-quality monster counts for the current map, set by computerMonsterNumOfCurMap: quality
    /// up to BLUE, above BLUE up to PURPLE, and exactly ORANGE.
    /// </summary>
    private int m_customNum;
    private int m_advanceNum;
    private int m_bossNum;
    /// <summary>
    /// Sum of the ratio constants of the qualities present on the map.
    /// </summary>
    private float m_ratioSum;
    /// <summary>
    /// Monster count weighted by each quality's ratio constant; the denominator of every
    /// per-monster share in ActivityDrop.
    /// </summary>
    private float m_monsterNum;
    private int m_bossDropNum;

    /// <summary>
    /// Units of the beauty pool given to each quality; m_BeautyRatioNum counts the qualities
    /// present and is the divisor of that split.
    /// </summary>
    private int m_BeautyCustomDropTotalNum;
    private int m_BeautyAdvanceDropTotalNum;
    private int m_BeautyBossDropTotalNum;
    private int m_BeautyRatioNum;
    
    /// <summary>
    /// How many monsters of each quality ActivityBeautyDrop has handled; reaching the quality's
    /// count marks the last kill, which takes whatever is left.
    /// </summary>
    private int m_sortCustomNum;
    private int m_sortAdvanceNum;
   private int m_sortBossNum;
    /// <summary>
    /// How many entries of each quality list ActivityBeautyDrop has given out, which is also the
    /// index of the next entry to give.
    /// </summary>
    private float m_hasDropNum_c;
    private float m_hasDropNum_a;
    private float m_hasDropNum_b;

    /// <summary>
    /// Value drops from setValueDrop; the caller's list object itself is stored, so ClearValueDrop
    /// empties that same list.
    /// </summary>
    private List<CSItem> m_valueDropItems = new List<CSItem>();
    /// <summary>
    /// Per quality, keyed by the zero-based death order of a monster of that quality: key 0 is the
    /// first such monster to die in CheckDrop's table path.
    /// </summary>
    private Dictionary<int, List<RateDropItem>> m_customValueDropDic = new Dictionary<int, List<RateDropItem>>();
    private Dictionary<int, List<RateDropItem>> m_advanceValueDropDic = new Dictionary<int, List<RateDropItem>>();
    private Dictionary<int, List<RateDropItem>> m_bossValueDropDic = new Dictionary<int, List<RateDropItem>>();
    /// <summary>
    /// Death counters used as keys into the value-drop dictionaries; CheckDrop reads one and then
    /// increments it on each kill of that quality.
    /// </summary>
    private int m_deadCustomMonster;
    private int m_deadAdvanceMonster;
    private int m_deadBossMonster;

    public override void Init()
    {
        // Reuses an existing scene object named DropItems as the parent of spawned drops; only
        // when none exists is one created under this system and DropItem.InitColor called.
        m_dropItemRoot = GameObject.Find("DropItems");

        if (m_dropItemRoot == null)
        {
            m_dropItemRoot = new GameObject();
            m_dropItemRoot.name = "DropItems";
            m_dropItemRoot.transform.parent = this.transform;
            DropItem.InitColor();
        }

        // Fixed default seed; setRandomSeed replaces the generator with one built from supplied
        // values.
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(10);
        seed.seed.Add(10);
        seed.seed.Add(10);
        m_random = new EZRandom(seed);

        m_isControlUpdate = true;
    }

	public override void Reset()
    {
        // ClearData runs before ClearValueDrop, so after a reset the totals, live drop list and
        // value-drop assignments are empty and Update is enabled again.
        base.Reset();

        ClearData();
        ClearValueDrop();
    }

    /// <summary>
    /// Only the first three entries are used; a shorter list throws ArgumentOutOfRangeException.
    /// </summary>
    public void setRandomSeed(List<int> randomSeed)
    {
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(randomSeed[0]);
        seed.seed.Add(randomSeed[1]);
        seed.seed.Add(randomSeed[2]);
        m_random = new EZRandom(seed);
    }

    //计算当前地图怪物的数量
    public void computerMonsterNumOfCurMap()
    {
        // Every counter and list that ActivityDrop and ActivityBeautyDrop depend on is reset here,
        // so calling this again restarts the distribution from the first kill.
        m_customNum = 0;
        m_advanceNum = 0;
        m_bossNum = 0;
        m_ratioSum = 0;
        m_BeautyRatioNum = 0;   //"美少女探险”系列玩法计算掉落物品各品质概率的分母
        m_BeautyCustomDropTotalNum = 0;
        m_BeautyAdvanceDropTotalNum = 0;
        m_BeautyBossDropTotalNum = 0;

        m_sortCustomNum = 0;
        m_sortAdvanceNum = 0;
        m_sortBossNum = 0;

        m_CustomDropList.Clear();
        m_AdvanceDropList.Clear();
        m_BossDropList.Clear();
        m_TotalDropIDList.Clear();

        m_hasDropNum_c = 0;
        m_hasDropNum_a = 0;
        m_hasDropNum_b = 0;

        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        // Only map points of type 1 are treated as monsters; an id without a ResMonsterList entry
        // is ignored.
        tools.MapData.ReqMap map = LoadingState.m_reqmap;
        for (int i = 0; i < map.m_mapItemList.Count; i ++)
        {
            tools.MapData.ReqMapItem item = map.m_mapItemList[i];
            if (item.m_pointType == 1)
            {
               ResMonster monster = sys.GetEntry<ResMonsterList>(item.m_id) as ResMonster;
                if (monster != null)
                {
                    // A monster whose quality falls in none of the three buckets is not counted
                    // and later gets no activity share.
                    if (monster.quality <= (int)QualityType.BLUE)
                    {
                        m_customNum ++;
                    }
                    else if (monster.quality <= (int)QualityType.PURPLE)
                    {
                        m_advanceNum ++;
                    }
                    else if (monster.quality == (int)QualityType.ORANGE)
                    {
                        m_bossNum ++;
                    }
                }
            }
        }

        // Each quality present adds its ratio constant to m_ratioSum and raises m_BeautyRatioNum,
        // which ends between 0 and 3.
        if (m_customNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio);
            m_BeautyRatioNum++;
        }
        if (m_advanceNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio);
            m_BeautyRatioNum++;
        }
        if (m_bossNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldBossRatio);
            m_BeautyRatioNum++;
        }

        // Example with ratio constants 1, 3 and 10 and a map of 4 common, 2 advanced and 1 boss
        // monster: 1*4 + 3*2 + 10*1 = 20.
        m_monsterNum = ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) * m_customNum + ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) * m_advanceNum
            + ConstantsData.GetValue(EnumConstants.EC_ActivityGoldBossRatio) * m_bossNum;

        #region "美少女探险”系列玩法预先计算出当前地图对应某品质的怪物打死后应该掉落的物品
        // Beauty-style pools are prepared only for BeautyGirl1, BeautyGirl2 or the equip activity
        // fight type.
        if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || GameState.GetGameType() == GameType.TYPE_BeautyGirl2 || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
        {
            CMoneyActivitySys.CMoneyActivityItem info = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            int ItemTotalNum = 0;   //这些怪掉落物品的总数量
            // Each pool entry is expanded into one id per unit, so an entry with num 3 adds its id
            // three times and the list length equals ItemTotalNum.
            for (int i = 0; i < info.m_dropList.Count; i++)
            {
                zenrelin.Item item = info.m_dropList[i];
                ItemTotalNum += item.num;
                for (int j = 0; j < item.num; j++)
                    m_TotalDropIDList.Add(item.id);
            }
            if (m_customNum != 0)
            {
                // Custom and advance each get an equal share of ItemTotalNum divided by the number
                // of qualities present, and bosses get the remainder. Without a boss, the
                // remainder goes to the last quality present.
                m_BeautyCustomDropTotalNum = ItemTotalNum / m_BeautyRatioNum;
            }
            if (m_advanceNum != 0)
            {
                m_BeautyAdvanceDropTotalNum = ItemTotalNum / m_BeautyRatioNum;
            }
            // Example with ItemTotalNum 10: all three qualities present gives 3, 3 and 4; common
            // and advanced only gives 5 and 5; common only gives 10. Without bosses, the advanced
            // value set above is overwritten by the remainder.
            if (m_bossNum != 0)
            {
                m_BeautyBossDropTotalNum = ItemTotalNum - m_BeautyCustomDropTotalNum - m_BeautyAdvanceDropTotalNum;
            }
            else if (m_advanceNum != 0)
            {
                m_BeautyAdvanceDropTotalNum = ItemTotalNum - m_BeautyCustomDropTotalNum;
            }
            else if (m_customNum != 0)
            {
                m_BeautyCustomDropTotalNum = ItemTotalNum;
            }

            //选出带精和普物品
            for (int i = 0; i < m_BeautyCustomDropTotalNum; i++)
            {
                // The slices are consecutive in pool order: common takes the first ids, advanced
                // the next, bosses everything after.
                m_CustomDropList.Add(m_TotalDropIDList[i]);
            }
            //选出精和英物品
            for (int i = m_BeautyCustomDropTotalNum; i < (m_BeautyCustomDropTotalNum + m_BeautyAdvanceDropTotalNum); i++)
            {
                m_AdvanceDropList.Add(m_TotalDropIDList[i]);
            }

            //选出BOSS物品
            for (int i = m_BeautyCustomDropTotalNum + m_BeautyAdvanceDropTotalNum; i < m_TotalDropIDList.Count; i++)
            {
                // With no monsters counted at all, both earlier totals are 0 and the whole pool
                // lands here, but ActivityBeautyDrop returns early for bosses because m_bossNum is
                // 0.
                m_BossDropList.Add(m_TotalDropIDList[i]);
            }

            // The expanded pool is needed only for slicing; the three quality lists now hold every
            // id.
            m_TotalDropIDList.Clear();
        }
        #endregion
    }

    public void InitFightAsset()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        // The entry for id 0 is looked up and discarded, so this call matters only for what the
        // lookup does inside ResourceSys.
        sys.GetEntry<ResRateDropList>(0);
    }

    public void ClearData()
    {
        m_dropList.Clear();
        m_monterIdList.Clear();
        // The list is static, so this empties it for every instance.
        m_dropItemList.Clear();

        if (!main_switch)
            main_switch = true;

    }

    public void SwitchOff()
    {
        main_switch = false;
    }
    
    // 活动开启，对怪物的产出进行修正
    public List<RateDropItem> ActivityDrop(ResMonster monster, CMoneyActivitySys.CMoneyActivityItem activityInfo)
    {
        // Returns an empty list for a quality with no monsters on the map, for a quality outside
        // the three buckets, and when the computed share truncates to 0.
        List<RateDropItem> dropList = new List<RateDropItem>();

        int data3 = 0;
        if (monster.quality <= (int)QualityType.BLUE)
        {
            if (m_customNum == 0)
            {
                return dropList;
            }

            // Each common monster gets m_dropNum times its ratio over m_monsterNum, truncated;
            // with m_dropNum 2000 and the example weights (m_monsterNum 20, common ratio 1) that
            // is 100.
            data3 = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) / m_monsterNum);
        }
        else if (monster.quality <= (int)QualityType.PURPLE)
        {
            if (m_advanceNum == 0)
            {
                return dropList;
            }

            // Same formula with the advanced ratio: 2000 * 3 / 20 = 300 in the example.
            data3 = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) / m_monsterNum);
        }
        else if (monster.quality == (int)QualityType.ORANGE)
        {
            if (m_bossNum == 0)
            {
                return dropList;
            }

            int customGold = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) / m_monsterNum) * m_customNum;
            int advanceGold = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) / m_monsterNum) * m_advanceNum;
            // Bosses split evenly whatever common and advanced monsters do not take, so truncation
            // losses go to them: 2000 - 100*4 - 300*2 = 1000 for one boss.
            data3 = (activityInfo.m_dropNum - customGold - advanceGold) / m_bossNum;
        }

        if (data3 == 0)
            return dropList;
        // The dropped id depends on game type: 100000 (gold) in the gold activity, 100040 in the
        // exp activity, the activity's own m_dropId in BeautyGirl1, and 100120 otherwise.
        if (GameState.GetGameType() == GameType.TYPE_ActivityGold)
        {
            dropList.Add(NewShowitem(100000, data3));
        }
        else if (GameState.GetGameType() == GameType.TYPE_ActivityExp)
        {
            dropList.Add(NewShowitem(100040, data3));
        }
        else if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1)
        {
            dropList.Add(NewShowitem(activityInfo.m_dropId, data3));
        }
        else
        {
           dropList.Add(NewShowitem(100120, data3));
        }

        return dropList;
    }

    public List<RateDropItem> ActivityBeautyDrop(ResMonster monster, CMoneyActivitySys.CMoneyActivityItem activityInfo)
    {
        // Hands out the pre-sliced quality lists as monsters of that quality die, spreading each
        // list across all of them with the last kill taking whatever remains; every returned item
        // has num 1.
        List<RateDropItem> dropList = new List<RateDropItem>();

        int data3 = 0;
        if (monster.quality <= (int)QualityType.BLUE)
        {
            if (m_customNum == 0)
            {
                return dropList;
            }

            // The kill counter advances even when the list is empty.
            m_sortCustomNum++;
            if (m_CustomDropList.Count > 0)
            {
                if (m_sortCustomNum != m_customNum)//不是最后一次
                {
                    // A non-last kill drops one entry once its proportional share of the list
                    // reaches the given count plus 0.9. Example with 3 entries and 5 monsters:
                    // shares 0.6, 1.2, 1.8, 2.4, so kills 2 and 4 drop one each and kill 5 takes
                    // the remaining 1.
                    if ((m_sortCustomNum * (float)m_CustomDropList.Count / m_customNum) >= m_hasDropNum_c + 0.9f)
                        data3 = 1;
                }
                else
                {
                    // The last kill takes every entry not yet given; later kills never reach this
                    // branch, and the index guard below stops them once the list runs out.
                    data3 = m_CustomDropList.Count - (int)(m_hasDropNum_c);
                }
                if (data3 != 0)
                {
                    // Gives data3 entries starting at index m_hasDropNum_c, stopping at the end of
                    // the list.
                    for (int i = (int)m_hasDropNum_c; i < data3 + (int)m_hasDropNum_c; i++)
                    {
                        if (i >= m_CustomDropList.Count)
                            break;
                        dropList.Add(NewShowitem(m_CustomDropList[i], 1));
                    }
                    m_hasDropNum_c += 1;
                }
            }
        }
        else if (monster.quality <= (int)QualityType.PURPLE)
        {
            if (m_advanceNum == 0)
            {
                return dropList;
            }
            m_sortAdvanceNum++;
            if (m_AdvanceDropList.Count > 0)
            {
                if (m_sortAdvanceNum != m_advanceNum)//不是最后一次
                {
                    // Here the product is integer arithmetic and the test is strictly greater:
                    // with 3 entries and 5 monsters, kills 1 to 4 give 0, 1, 1, 2, so kills 2 and
                    // 4 drop and the last kill takes the rest.
                    if ((m_sortAdvanceNum * m_AdvanceDropList.Count / m_advanceNum) > m_hasDropNum_a + 0.9)
                        data3 = 1;
                }
                else
                {
                    data3 = m_AdvanceDropList.Count - (int)(m_hasDropNum_a);
                }
                if (data3 != 0)
                {
                    for (int i = (int)m_hasDropNum_a; i < data3 + (int)m_hasDropNum_a; i++)
                    {
                        if (i >= m_AdvanceDropList.Count)
                            break;
                        dropList.Add(NewShowitem(m_AdvanceDropList[i], 1));
                    }
                    m_hasDropNum_a += data3;
                }
            }
        }
        else if (monster.quality == (int)QualityType.ORANGE)
        {
            if (m_bossNum == 0)
            {
                return dropList;
            }
            m_sortBossNum++;
            if (m_BossDropList.Count > 0)
            {
                if (m_sortBossNum != m_bossNum)//不是最后一次
                {
                    // Same integer rule for bosses; with a single boss the first kill is also the
                    // last and takes the whole list.
                    if ((m_sortBossNum * m_BossDropList.Count / m_bossNum) > m_hasDropNum_b + 0.9)
                        data3 = 1;
                }
                else
                {
                    data3 = m_BossDropList.Count - (int)m_hasDropNum_b;
                }
                if (data3 != 0)
                {
                    for (int i = (int)m_hasDropNum_b; i < data3 + (int)m_hasDropNum_b; i++)
                    {
                        if (i >= m_BossDropList.Count)
                            break;
                        dropList.Add(NewShowitem(m_BossDropList[i], 1));
                    }
                    m_hasDropNum_b += data3;
                }
            }
        }

        return dropList;
    }

    public void CheckTeamFuBenDrop(int pass, Vector3 pos)
    {
        // Spawn times start at the current game time and step by 0.1 s per spawned object, counted
        // across all items so pieces appear one after another.
        float scatter_time = GameRoot.m_gameTime;
        float scatter_interval = 0.1f;

        List<RateDropItem> dropList = new List<RateDropItem>();
        List<zenrelin.Item> fuBen_dropList = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelPassReward(pass);
        // Reward amounts are multiplied by the team dungeon's reward times and by a multiplier
        // fetched from the Lua ActivityData system; the double result is truncated to int.
        int gold_multiple = (int)GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType",new object[] { 9 });
        for (int i = 0; i < fuBen_dropList.Count; i++)
        {
            dropList.Add(NewShowitem(fuBen_dropList[i].id, fuBen_dropList[i].num * CTeamFuBenSys.Instance.m_rewardsTimes * gold_multiple));
        }

        // Every reward, even a non-positive one, is added to m_dropList; only positive amounts
        // spawn objects.
        for (int i = 0, index = 0; i < dropList.Count; i++)
        {
            if (m_dropList.ContainsKey(dropList[i].id))
            {
                m_dropList[dropList[i].id].num += dropList[i].num;
            }
            else
            {
                m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
            }

            if (dropList[i].num > 0)
            {
                if (dropList[i].id == 100000) //gold
                {
                    int tmpTotalNum = 0;
                    int tmpNum = 0;
                    
                    int dropItemNum = 3;

                    for (int j = 0; j < dropItemNum; j++)
                    {
                        if (j < dropItemNum - 1)
                        {
                            // Gold is scattered as 3 pieces: the first two are a third of the
                            // amount each, varied by up to 5 percent, and the last is the
                            // remainder, so the pieces add up exactly. Example: 300 may split as
                            // 97, 104 and 99.
                            tmpNum = ShowGoldFloat(dropList[i].num * 1.0f / dropItemNum);
                        }
                        else
                        {
                            tmpNum = dropList[i].num - tmpTotalNum;
                        }
                        tmpTotalNum += tmpNum;
                        AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
                else
                {
                    AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                    index++;
                }
            }
        }
    }

    //检查物品掉落
    public void CheckDrop(int monster_id, int monster_level, Vector3 pos)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        ResMonster monster = sys.GetEntry<ResMonsterList>(monster_id) as ResMonster;

        List<RateDropItem> dropList = new List<RateDropItem>();

        // An id with no monster entry drops nothing.
        if (monster == null)
            return;

        float scatter_time = GameRoot.m_gameTime;
        float scatter_interval = 0.1f;

        // BeautyGirl1 matches this first branch, so its kills use the even ActivityDrop share
        // rather than the pre-sliced beauty lists.
        if (GameState.GetGameType() == GameType.TYPE_ActivityGold || GameState.GetGameType() == GameType.TYPE_ActivityExp
            || GameState.GetGameType() == GameType.TYPE_BeautyGirl1)
        {
            CMoneyActivitySys.CMoneyActivityItem info = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            dropList = ActivityDrop(monster, info);
            for (int i = 0, index = 0; i < dropList.Count; i++)
            {
                if (m_dropList.ContainsKey(dropList[i].id))
                {
                    m_dropList[dropList[i].id].num += dropList[i].num;
                }
                else
                {
                    m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
                }

                if (dropList[i].num > 0)
                {
                    if (dropList[i].id == 100000) //gold
                    {
                        int tmpTotalNum = 0;
                        int tmpNum = 0;
                        int dropItemNum = 1;
                        if (monster.quality <= (int)QualityType.BLUE)
                        {
                            // The number of gold pieces comes from a per-quality constant; a value
                            // of 1 spawns the whole amount as one piece and 0 spawns none.
                            dropItemNum = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterCustomDropNum);
                        }
                        else if (monster.quality <= (int)QualityType.PURPLE)
                        {
                            dropItemNum = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterAdvanceDropNum);
                        }
                        else
                        {
                            dropItemNum = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterSuraDropNum);
                        }
                        // Monster 14001 scatters 6 pieces of four times its share.
                        if (monster.ID == 14001)
                        {
                            dropItemNum = 6;
                            dropList[i].num = dropList[i].num * 4;
                        }

                        for (int j = 0; j < dropItemNum; j++)
                        {
                            if (j < dropItemNum - 1)
                            {
                                tmpNum = ShowGoldFloat(dropList[i].num * 1.0f / dropItemNum);
                            }
                            else
                            {
                                tmpNum = dropList[i].num - tmpTotalNum;
                            }
                            tmpTotalNum += tmpNum;
                            AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                            index++;
                        }
                    }
                    else if (dropList[i].id == 100040)
                    {
                        AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                    else
                    {
                        AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
            }
        }
        else if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip || GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
        {
            CMoneyActivitySys.CMoneyActivityItem info = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            dropList = ActivityBeautyDrop(monster, info);
            for (int i = 0, index = 0; i < dropList.Count; i++)
            {
                if (m_dropList.ContainsKey(dropList[i].id))
                {
                    m_dropList[dropList[i].id].num += dropList[i].num;
                }
                else
                {
                    m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
                }

                if (dropList[i].num > 0)
                {
                    if (dropList[i].id == 100000) //gold
                    {
                        int tmpTotalNum = 0;
                        int tmpNum = 0;

                        int dropItemNum = 3;

                        for (int j = 0; j < dropItemNum; j++)
                        {
                            if (j < dropItemNum - 1)
                            {
                                tmpNum = ShowGoldFloat(dropList[i].num * 1.0f / dropItemNum);
                            }
                            else
                            {
                                tmpNum = dropList[i].num - tmpTotalNum;
                            }
                            tmpTotalNum += tmpNum;
                            AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                            index++;
                        }
                    }
                    else
                    {
                        AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
            }
        }
        else
        {
            int id = 0;
            // A monster with rateDrop 0 uses the drop table of its level bucket from
            // ResMonsterDropList, and one with a rateDrop uses that table directly; a missing
            // bucket entry returns without dropping.
            if (monster.rateDrop == 0)
            {
                int dropLevel = GetMonsterDropLevel(monster_level);

                ResMonsterDrop moterDrop = sys.GetEntry<ResMonsterDropList>(dropLevel) as ResMonsterDrop;
                if (moterDrop == null)
                    return;
                id = moterDrop.ratedrop;
            }
            else
                id = monster.rateDrop;
            int index = 0;
            RateDrop rateDrop = sys.GetEntry<ResRateDropList>(id) as RateDrop;

            // RateDrop consumes rolls from m_random; rateDrop is fetched separately only for its
            // coinnum.
            dropList = RateDrop(id);
            if (dropList == null || rateDrop == null)
                return;

            for (int i = 0; i < dropList.Count; i++)
            {
                if (dropList[i].id == 100000) //gold
                {
                    int tmpTotalNum = 0;
                    int tmpNum = 0;
                    // The scattered gold is the rolled amount scaled by the player's
                    // m_dropGoldCoef and truncated.
                    int number = (int)(dropList[i].num * CPlayer.GetSelf().m_dropGoldCoef);
                    if (m_dropList.ContainsKey(dropList[i].id))
                    {
                        m_dropList[dropList[i].id].num += dropList[i].num;
                    }
                    else
                    {
                        m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
                    }
                    // A coinnum of 0 is written back as 1 on the table entry itself, so at least
                    // one gold piece spawns and the division below never uses 0.
                    if (rateDrop.coinnum == 0)
                        rateDrop.coinnum = 1;

                    for (int j = 0; j < rateDrop.coinnum; j++)
                    {
                        if (j < rateDrop.coinnum - 1)
                        {
                            // Same piece split as the other paths, with coinnum pieces adding up
                            // to number.
                            tmpNum = ShowGoldFloat(number * 1.0f / rateDrop.coinnum);
                        }
                        else
                        {
                            tmpNum = number - tmpTotalNum;
                        }
                        tmpTotalNum += tmpNum;
                        AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
                else
                {
                    if (m_dropList.ContainsKey(dropList[i].id))
                    {
                        m_dropList[dropList[i].id].num += dropList[i].num;
                    }
                    else
                    {
                        m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
                    }
                    AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                    index++;
                }
            }

            // After the rolled drops, the value drops planned for this kill are paid out: the
            // quality's death counter is the key, and it advances on every kill whether or not
            // anything was planned. Spawn times continue from the rolled drops through index.
            if (monster.quality <= (int)QualityType.BLUE)
            {
                if(m_customValueDropDic.ContainsKey(m_deadCustomMonster))
                {
                    for (int i = 0; i < m_customValueDropDic[m_deadCustomMonster].Count; i++)
                    {
                        RateDropItem item = m_customValueDropDic[m_deadCustomMonster][i];
                        if (m_dropList.ContainsKey(item.id))
                        {
                            m_dropList[item.id].num += item.num;
                        }
                        else
                        {
                            m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                        }
                        AddDropItemObj(item, pos, scatter_time + scatter_interval * (index++));
                    }
                }
                m_deadCustomMonster++;
            }
            else if (monster.quality <= (int)QualityType.PURPLE)
            {
                if (m_advanceValueDropDic.ContainsKey(m_deadAdvanceMonster))
                {
                    for (int i = 0; i < m_advanceValueDropDic[m_deadAdvanceMonster].Count; i++)
                    {
                        RateDropItem item = m_advanceValueDropDic[m_deadAdvanceMonster][i];
                        if (m_dropList.ContainsKey(item.id))
                        {
                            m_dropList[item.id].num += item.num;
                        }
                        else
                        {
                            m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                        }
                        AddDropItemObj(item, pos, scatter_time + scatter_interval * (index++));
                    }
                }
                m_deadAdvanceMonster++;
            }
            else if (monster.quality == (int)QualityType.ORANGE)
            {
                if (m_bossValueDropDic.ContainsKey(m_deadBossMonster))
                {
                    for (int i = 0; i < m_bossValueDropDic[m_deadBossMonster].Count; i++)
                    {
                        RateDropItem item = m_bossValueDropDic[m_deadBossMonster][i];
                        if (m_dropList.ContainsKey(item.id))
                        {
                            m_dropList[item.id].num += item.num;
                        }
                        else
                        {
                            m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                        }
                        AddDropItemObj(item, pos, scatter_time + scatter_interval * (index++));
                    }
                }
                m_deadBossMonster++;
            }
        }
    }
    //检查怪物死亡掉落（技能造成的）
    public void CheckRTMonsterDrop(RTObjectData rtod, Vector3 pos)
    {
        if (rtod == null || rtod.m_tableData == null)
        {
            return;
        }

        List<RateDropItem> dropList = new List<RateDropItem>();
        float scatter_time = GameRoot.m_gameTime;
        float scatter_interval = 0.1f;

        float f_act_multiple = 1;
        // For a motionless monster every drop amount, not only experience, is scaled by 1 plus the
        // player level's monster_exp_ratio per mille: a ratio of 250 gives 1.25. Without a level
        // row the factor stays 1.
        if (rtod.m_tableData.ID.type == PlayerType.PT_motionless_monster) // 固有怪
        {
            var levelData = ResourceSys.Instance.GetEntry<ResLevelFunction>(CAccMgr.Instance.Level) as ResLevelFunctionItem;
            f_act_multiple = levelData != null ? levelData.monster_exp_ratio / 1000f + 1 : 1;
        }

        // In a team, experience (100040) drops are left out entirely.
        if (TeamSys.Instance.IsInTeam())
        {
            for (int i = 0, count = rtod.m_tableData.drop.Count; i < count; i++)
            {
                if (rtod.m_tableData.drop[i].id != 100040)
                {
                    dropList.Add(NewShowitem(rtod.m_tableData.drop[i].id, (int)(rtod.m_tableData.drop[i].num * f_act_multiple)));
                }
            }
        }
        else
        {
            for (int i = 0, count = rtod.m_tableData.drop.Count; i < count; i++)
            {
                if (rtod.m_tableData.drop[i].id == 100040)
                {
                    // Solo, experience drops only below the level cap and only in the amount
                    // AddDailyMonsterExp returns; when that is 0 or less a tip is shown and no
                    // experience object spawns.
                    if (CAccMgr.Instance.Level < CAccMgr.Instance.LevelMax)
                    {
                        int exp = (int)(rtod.m_tableData.drop[i].num * f_act_multiple);
                        int temp = CAccMgr.Instance.AddDailyMonsterExp(exp);
                        if (temp <= 0)
                        {
                            WindowRoot.ShowTips(2000673);
                        }
                        else
                        {
                            dropList.Add(NewShowitem(rtod.m_tableData.drop[i].id, temp));
                        }
                    }
                }
                else
                {
                    dropList.Add(NewShowitem(rtod.m_tableData.drop[i].id, (int)(rtod.m_tableData.drop[i].num * f_act_multiple)));
                }
            }
        }

        for (int i = 0, index = 0; i < dropList.Count; i++)
        {
            if (m_dropList.ContainsKey(dropList[i].id))
            {
                m_dropList[dropList[i].id].num += dropList[i].num;
            }
            else
            {
                m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
            }

            if (dropList[i].num > 0)
            {
                if (dropList[i].id == 100000) //gold
                {
                    int tmpTotalNum = 0;
                    int tmpNum = 0;
                    int dropItemNum = 3;

                    for (int j = 0; j < dropItemNum; j++)
                    {
                        if (j < dropItemNum - 1)
                        {
                            tmpNum = ShowGoldFloat(dropList[i].num * 1.0f / dropItemNum);
                        }
                        else
                        {
                            tmpNum = dropList[i].num - tmpTotalNum;
                        }
                        tmpTotalNum += tmpNum;
                        AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
                else
                {
                    AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                    index++;
                }
            }
        }
    }
    //检查世界BOSS掉落
    public void CheckAreaBossDrop(List<BagItem> itemList, Vector3 pos)
    {
        // A null or empty list drops nothing; otherwise each bag item is recorded and scattered
        // like the other paths, gold in 3 pieces.
        if(itemList == null || itemList.Count <= 0)
        {
            return;
        }

        List<RateDropItem> dropList = new List<RateDropItem>();
        float scatter_time = GameRoot.m_gameTime;
        float scatter_interval = 0.1f;

        for(int i = 0, count = itemList.Count; i < count; i++)
        {
            dropList.Add(NewShowitem(itemList[i].id, itemList[i].num));
        }

        for (int i = 0, index = 0; i < dropList.Count; i++)
        {
            if (m_dropList.ContainsKey(dropList[i].id))
            {
                m_dropList[dropList[i].id].num += dropList[i].num;
            }
            else
            {
                m_dropList.Add(dropList[i].id, NewShowitem(dropList[i].id, dropList[i].num));
            }

            if (dropList[i].num > 0)
            {
                if (dropList[i].id == 100000) //gold
                {
                    int tmpTotalNum = 0;
                    int tmpNum = 0;
                    int dropItemNum = 3;

                    for (int j = 0; j < dropItemNum; j++)
                    {
                        if (j < dropItemNum - 1)
                        {
                            tmpNum = ShowGoldFloat(dropList[i].num * 1.0f / dropItemNum);
                        }
                        else
                        {
                            tmpNum = dropList[i].num - tmpTotalNum;
                        }
                        tmpTotalNum += tmpNum;
                        AddDropItemObj(NewShowitem(dropList[i].id, tmpNum), pos, scatter_time + scatter_interval * index);
                        index++;
                    }
                }
                else
                {
                    AddDropItemObj(dropList[i], pos, scatter_time + scatter_interval * index);
                    index++;
                }
            }
        }
    }

    //根据怪物的等级获取对应于掉落等级的最小等级
    private int GetMonsterDropLevel(int monsterLevel)
    {
        List<int> levelList = new List<int>();
        // Table keys are unboxed as double, so a key of another boxed type throws
        // InvalidCastException.
        foreach(KeyValuePair<object, IExtensible> kvp in ResourceSys.Instance.GetTable<ResMonsterDropList>())
        {
            double level = (double)kvp.Key;
            if (level >= monsterLevel)
            {
                levelList.Add((int)level);
            }
        }

        // Sorting ascending puts the smallest key at or above the monster level first. Example
        // with keys 10, 20, 30: levels 15 and 20 both give 20.
        levelList.Sort((int l1, int l2) =>
            {
                return l1 - l2;
            }
        );

        // When every key is below the monster level the list is empty and this throws
        // ArgumentOutOfRangeException.
        return levelList[0];
    }

    public Dictionary<int, RateDropItem> getCurrentDropList()
    {
        // Returns the live dictionary, so changes by the caller change the totals here.
        return m_dropList;
    }
    
    //计算怪物掉落
    public List<RateDropItem> ComputeMonsterDrop(List<int> monsterIdList)
    {
        // Rolls each monster's table without spawning objects or updating m_dropList, but the
        // rolls still advance m_random. An id without a monster entry leaves monster null and
        // throws on the rateDrop access.
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        ResMonster monster;

        List<RateDropItem> dropList = new List<RateDropItem>();
        for (int i = 0; i < monsterIdList.Count; i++)
        {
            monster = sys.GetEntry<ResMonsterList>(monsterIdList[i]) as ResMonster;
            List<RateDropItem> temp_dropList = new List<RateDropItem>();
            temp_dropList = RateDrop(monster.rateDrop);
            if (temp_dropList != null)
            {
                for (int j = 0; j < temp_dropList.Count; j++)
                {
                    dropList.Add(temp_dropList[j]);
                }
            }
        }

        return dropList;
    }
    
    //随机掉落
    private List<RateDropItem> RateDrop(int id)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        RateDrop rateDrop = sys.GetEntry<ResRateDropList>(id) as RateDrop;
        // Null when the id has no table entry; a judge at or above MUTEXE picks one item by
        // weight, anything else rolls each item on its own.
        if (rateDrop == null)
            return null;

        if (rateDrop.judge >= (int)JudgeType.MUTEXE)
            return MutexDrop(rateDrop.items);
        else
            return DoRateDrop(rateDrop.items);
    }

    private RateDropItem NewShowitem(int id, int num)
    {
        RateDropItem show_item = new RateDropItem();
        show_item.id = id;
        show_item.num = num;
        return show_item;
    }

    private RateDropItem NewGoldDropitem(RateDropItem item)
    {
        RateDropItem drop_item = new RateDropItem();
        drop_item.id = item.id;
        // Gold amounts from a table are varied through GoldFloat; the item passed in is left
        // unchanged.
        drop_item.num = GoldFloat(item.num);
        return drop_item;
    }
    
    //互斥掉落
    private List<RateDropItem> MutexDrop(List<RateDropItem> drops)
    {
        // Weights are summed so one roll selects a single item.
        int totalRate = 0;
        List<RateDropItem> dropList = new List<RateDropItem>();
        for (int i = 0; i < drops.Count; i++)
        {
            totalRate += drops[i].rate;
        }
        int ran = m_random.random(totalRate) + 1;

        for (int i = 0; i < drops.Count; i++)
        {
            int rate = 0;
            for (int j = 0; j <= i; j++)
            {
                rate += drops[j].rate;
            }
            // Selects the first item whose running weight total reaches ran. Example with weights
            // 30, 50 and 20: totals 30, 80, 100, so a ran of 45 selects the second item.
            if (ran <= rate)
            {
                RateDropItem temp_item = drops[i];
                if (temp_item.numFix > 0)
                {
                    // Like DoRateDrop, this adjusts a copy, so the shared table entry keeps its
                    // amount.
                    float fix = (m_random.random(2)*2-1) * 0.05f * temp_item.num;
                    // The factor (r*2-1) is -1 for r 0 and +1 for r 1, so num 200 becomes 190 or
                    // 210.
                    temp_item = NewShowitem(temp_item.id, temp_item.num + (int)fix);
                }

                if (temp_item.id == 100000) //gold
                {
                    dropList.Add(NewGoldDropitem(temp_item));
                }
                else
                {
                    List<RateDropItem> temp;
                    bool isRateDropItem=false;
                    // A non-gold id that is itself a rate-drop table id is replaced by that
                    // table's own roll, which can nest further; otherwise the item drops as is.
                    temp = CheckIsValueDropOrItem(temp_item.id,ref isRateDropItem);
                    if(isRateDropItem==false)
                        dropList.Add(temp_item);
                    else 
                    {
                        if(temp.Count>0)
                        {
                            for (int j = 0; j < temp.Count; j++)   dropList.Add(temp[j]);
                        }
                    }

                }
                // Returns after the first selected item, so at most one entry, or one nested roll,
                // comes out.
                return dropList;
            }
        }
        return dropList;
    }
    
    //逐个随机判定掉落
    private List<RateDropItem> DoRateDrop(List<RateDropItem> items)
    {
        double rate = 0;
        List<RateDropItem> dropList = new List<RateDropItem>();
        RateDropItem item = null;
        for (int i = 0; i < items.Count; i++)
        {
            item = items[i];
            // rate is read per mille: 250 becomes 0.25, and the item drops when its own roll is
            // below that, so every item is judged independently.
            double f_rate = item.rate / 1000.0;
            rate = m_random.random();
            if (f_rate > rate)
            {
                if (item.numFix > 0)
                {
                    // Same 5 percent up or down as MutexDrop; this roll also advances m_random.
                    float fix = (m_random.random(2) * 2 - 1) * 0.05f * item.num;
                    // The adjusted amount goes on a copy, so the table entry keeps its quantity.
                    item = NewShowitem(item.id, item.num + (int)fix);
                }

                if (item.id == 100000) //gold
                {
                    dropList.Add(NewGoldDropitem(item));
                }
                else
                {
                    List<RateDropItem> temp;
                    bool isRateDropItem = false;
                    temp = CheckIsValueDropOrItem(item.id, ref isRateDropItem);
                    if (isRateDropItem == false)
                        dropList.Add(item);
                    else
                    {
                        if (temp.Count > 0)
                        {
                            for (int j = 0; j < temp.Count; j++) dropList.Add(temp[j]);
                        }
                    }
                }
            }
        }

        return dropList;
    }

    private List<RateDropItem> CheckIsValueDropOrItem(int id, ref bool isRateDropItem)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
       
        // The flag tells callers whether the id named a nested table; when it did, the returned
        // list, even an empty one, replaces the item.
        RateDrop rateDrop = sys.GetEntry<ResRateDropList>(id) as RateDrop;
        if (rateDrop != null)
        {
            isRateDropItem = true;
            if (rateDrop.judge >= (int)JudgeType.MUTEXE)
                return MutexDrop(rateDrop.items);
            else
                return DoRateDrop(rateDrop.items);
        }
        isRateDropItem = false;
        return new List<RateDropItem>();
    }

    private int ShowGoldFloat(float gold)
    {
        // The factor lies between 0.95 and 1.05 from UnityEngine.Random and the result is rounded,
        // so 100 gives 95 to 105; m_random is not touched.
        int itemNum = Mathf.RoundToInt((1 + Random.Range(-1f, 1f) * 0.05f) * gold);
        return itemNum;
    }

    private int GoldFloat(int gold)
    {
        // A new EZRandom seeded 10, 10, 10 is built on every call instead of using m_random, so
        // gold variation does not shift table rolls.
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(10);
        seed.seed.Add(10);
        seed.seed.Add(10);
        EZRandom random = new EZRandom(seed);

        // With random() between 0 and 1 the factor spans 0.95 to 1.05, and the int cast truncates
        // the result.
        int gold_num = (int)((1 + ((random.random() * 2) - 1) * 0.05f) * gold);
        return gold_num;
    }
    
    //添加经验球（掉落物品）
    public void AddExpDropItem(Vector3 dropPos, int expNumber)
    {
        RateDropItem temp_item = NewShowitem(100040, expNumber);
        DropItem temp_dropItem = new DropItem(m_dropItemRoot, temp_item, dropPos, 0);
        // The experience object starts at step 3 with start time 0 and joins the update list only
        // after a 0.5 s timer; one without a GameObject is never added.
        temp_dropItem.m_step = 3;
        if (temp_dropItem.m_gb != null)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(()=>
            {
                DropItemsMgr.m_dropItemList.Add(temp_dropItem);
            }), 0.5f);
        }
    }
       
    //添加掉落物品
    public void AddDropItem(int id, int num, Vector3 pos, float start_tiem)
    {
        RateDropItem item = NewShowitem(id, num);
        AddDropItemObj(item, pos, start_tiem);
    }
    
    private void AddDropItemObj(RateDropItem item, Vector3 pos, float start_time)
    {
        DropItem dropItem = new DropItem(m_dropItemRoot, item, pos, start_time);
        // A DropItem whose GameObject could not be created is discarded here and never updated.
        if (dropItem.m_gb != null)
        {
            DropItemsMgr.m_dropItemList.Add(dropItem);
        }
    }

    //更新层级，每层级掉落物品，当拾取时，销毁
    void Update()
    {
        if (!main_switch)
            return;

        DropItem dropI = null;
        for (int i = 0; i < m_dropItemList.Count; i++)
        {
            dropI = m_dropItemList[i];
            // DropItem.Update returning true means the item is finished; pickup items also raise
            // the pickup popup event and play the pick sound.
            if (dropI.Update())
            {
                if (dropI.m_isItem)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, dropI, false);
                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_PickItem);
                }
                needRemoveKeyList.Add(dropI);
            }
        }

        // Finished items are destroyed through ResourceAdaptImp and removed by reference after the
        // scan.
        int max = needRemoveKeyList.Count;
        for (int i = 0; i < max; i++)
        {
            if (needRemoveKeyList[i].m_gb != null)
            {
                ResourceAdaptImp.Instance.Destroy(RessType.RT_MapElement, needRemoveKeyList[i].m_gb);
            }
            m_dropItemList.Remove(needRemoveKeyList[i]);
        }
            // Emptied every frame so each finished item is destroyed only once.
            needRemoveKeyList.Clear();
    }
    

    //价值掉落
    public void setValueDrop(List<CSItem> value_drop)
    {
        m_valueDropItems = value_drop;
    }

    //获取价值掉落
    public void InitValueDrop()
    {
        // Splitting uses m_customNum, m_advanceNum and m_bossNum, so computerMonsterNumOfCurMap
        // must already have run for this map; calling this twice without ClearValueDrop adds every
        // share twice.
        if (m_valueDropItems.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_valueDropItems.Count; i++)
        {
            HandleValueDrop(m_valueDropItems[i]);
        }
    }
    //清理价值掉落
    public void ClearValueDrop()
    {        
        // Resetting the death counters restarts value-drop payout from key 0 for every quality.
        m_deadCustomMonster = 0;
        m_deadAdvanceMonster = 0;
        m_deadBossMonster = 0;

        m_valueDropItems.Clear();

        m_customValueDropDic.Clear();
        m_advanceValueDropDic.Clear();
        m_bossValueDropDic.Clear();
    }
    //处理价值掉落
    private void HandleValueDrop(CSItem item)
    {
        // Common and advanced monsters take 1/16 and 5/16 of the item, rounded, and bosses get the
        // exact remainder rather than a nominal 10/16. Example with 100 units: 6, 31 and 63.
        int hasProcessItemNum = 0;

        //先处理非boss怪,非boss怪按客户端比例计算，剩余的都分给boss怪
        hasProcessItemNum += ProcessValueDrop(item, m_customValueDropDic, m_customNum, 0.0625f);
        hasProcessItemNum += ProcessValueDrop(item, m_advanceValueDropDic, m_advanceNum, 0.3125f);
        ProcessValueDrop(item, m_bossValueDropDic, m_bossNum, 0.625f, item.num - hasProcessItemNum);
    }

    //按比例把价值掉落随机分配到某品质的怪物上
    private int ProcessValueDrop(CSItem item, Dictionary<int, List<RateDropItem>> dic, int num, float ratio, int item_num = 0)
    {
        int totalNum = 0;
        int curNum = 0;
        int hasDropNum = 0;

        // item_num 0 means the ratio decides the total; a positive value is the exact total to
        // spread.
        if (item_num == 0)
        {
            totalNum = Mathf.RoundToInt(item.num * ratio);
        }
        else
        {
            totalNum = item_num;
        }

        for (int i = 0; i < num; i++)
        {
            // Every monster but the last adds a piece of totalNum / num, and the last adds the
            // remainder so the pieces add up to totalNum. The division is integer, so 31 over 2
            // monsters gives 15 and 16.
            if (i == num - 1)
            {
                curNum = totalNum - hasDropNum;
            }
            else
            {
                curNum = Mathf.RoundToInt(totalNum / num);
                if (item.id == 100000) //gold
                {
                    // Gold pieces vary by up to 5 percent, so the final remainder can come out
                    // zero or negative; such a piece is skipped by the check below.
                    curNum = ShowGoldFloat(curNum);
                }
            }

            if (curNum > 0)
            {
                hasDropNum += curNum;
                // Each piece goes to a random index from 0 to num - 1, since the int overload of
                // Random.Range excludes its maximum, so one monster can receive several pieces and
                // another none.
                int monsterIndex = Random.Range(0, num);
                if (dic.ContainsKey(monsterIndex))
                {
                    dic[monsterIndex].Add(NewShowitem(item.id, curNum));
                }
                else
                {
                    List<RateDropItem> list = new List<RateDropItem>();
                    list.Add(NewShowitem(item.id, curNum));
                    dic.Add(monsterIndex, list);
                }
            }
        }

        // Returns the planned total when there is at least one monster to place it on, and 0
        // otherwise, so HandleValueDrop does not subtract a share that was never placed.
        return num > 0 ? totalNum : 0;
    }
}
