/*
 * Keeps the client copy of one player's FuWen state: for each equipment slot, a map of holes
 * (m_holeMap), plus a bag dictionary keyed by CFuWenBagID with a parallel list that sets display
 * order, plus cached red-point flags. The server info reply rebuilds these containers. Add and
 * delete pushes and the equip, unequip, level-up and compose replies then patch them, and each
 * Send* method changes local state only inside its success callback. Scores and attributes come
 * from config rows read through ResourceSys and scaled by per-level factors, and suit bonuses are
 * counted separately for each slot. Auto-equip selection briefly adds the worn items to the bag
 * containers, picks one item per open hole, and then takes those temporary entries out again. Init
 * must run first, because it sets the static Instance and registers the event and network
 * handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using tortador;

/// <summary>
/// GameRoot creates this system, and Init stores it in the static Instance. Static helpers such as
/// AddItemToHoleMap reach this object through Instance, so they only work after Init has run.
/// </summary>
public class CFuWenSys : ISystem
{
    public const int FUWEN = WeaponBagItem.FUWEN;
    public const int FUWEN_DEBRIS = WeaponBagItem.FUWEN_DEBRIS;

    /// <summary>
    /// Gives the tab order of equipment slots. TurnEquipPosToFuWenMainWindowTabIndex returns the
    /// array index of a slot, so slot 9 maps to tab 0, slot 1 to tab 2 and slot 8 to tab 9. A slot
    /// that is not in the array maps to tab 0 as well.
    /// </summary>
    public static int[] POS_ARRAY = new int[] { 9, 10, 1, 2, 3, 4, 5, 6, 7, 8 };
    //切换过程中可能会用到的数据与后台数据不同，需要进行区分
    #region switch change parameter
    private Dictionary<EquipPos, Dictionary<int, CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CHoleData>>();
    /// <summary>
    /// Bag keys in display order. Each entry must also be a key of m_bagDataDic, because the sort
    /// comparers and ForeachFuWen dereference the data they look up for each key.
    /// </summary>
    private List<CFuWenBagID> m_fuWenBagIDSortList = new List<CFuWenBagID>();
    /// <summary>
    /// Bag stacks keyed by id plus caseID. CFuWenBagID compares by value, so a newly built key
    /// finds an existing entry. Material entries use caseID 0, and GetAutoEquipAllList briefly adds
    /// worn items here under a negative caseID.
    /// </summary>
    private Dictionary<CFuWenBagID, CBagData> m_bagDataDic = new Dictionary<CFuWenBagID, CBagData>();
    #endregion
    /// <summary>
    /// Init fills this with three groups of keys, 0–8, 10–18 and 20–28. GetColorByType returns the
    /// color for key 1 when asked for any other key.
    /// </summary>
    public Dictionary<int, Color> m_colorDic = new Dictionary<int, Color>();
    //不需要切换保存的数据
    #region normal parameter
    private int m_fuwenLimitLevel;
    private int _m_strength_quality = 0;
    private EquipPos _m_select_pos = EquipPos.None;
    /// <summary>
    /// A single list that CheckOpenHolesNum clears and refills on every call. Any caller holding
    /// the previous result sees it overwritten by the next call.
    /// </summary>
    private List<int> m_OpenHolesNumlist = new List<int>();
    /// <summary>
    /// Holds the pick from SelectMaxScoreList, mapping attribute type to bag key. It lives only
    /// inside GetAutoEquipAllList, which clears it through ResetAutoEquipPara before returning.
    /// </summary>
    private Dictionary<int, CFuWenBagID> m_selectDic = new Dictionary<int, CFuWenBagID>();
    /// <summary>
    /// Temporary keys for the items currently worn on the slot that GetAutoEquipAllList is working
    /// on. The same method subtracts them from the bag again and then clears this list.
    /// </summary>
    private List<CFuWenBagID> m_oldEquipedList = new List<CFuWenBagID>();
    /// <summary>
    /// When nonzero, GetSelfAllEquipPosTotalAttr adds the attributes of this buff row to the total.
    /// ResetData sets it back to 0.
    /// </summary>
    private int m_fuwenDragBuffID = 0;
    /// <summary>
    /// Dirty flag for the red point. Every server callback in this file sets it, and
    /// CheckRedPoint() clears it when it recomputes.
    /// </summary>
    private bool m_dataUpdate = true;
    /// <summary>
    /// Together with m_dataUpdate, decides whether CheckRedPoint() recomputes or returns its cached
    /// result.
    /// </summary>
    public bool m_levelUpdate = false;
    /// <summary>
    /// Slots that have been touched for the red point. CheckEquipedFuWenCanLevelByPos returns false
    /// for any slot listed here, and ResetData empties the list.
    /// </summary>
    private List<EquipPos> m_touchedPosList = new List<EquipPos>();
    /// <summary>
    /// The cached result that CheckRedPoint() returns while neither dirty flag is set.
    /// </summary>
    private bool m_isHasRedPoint = false;
    private CFuWenData _m_select_composeItem;
    /// <summary>
    /// Static, so it is shared by every instance. While it is true, CheckFragCompoundRedPoint
    /// reports no red point; ResetData sets it back to false.
    /// </summary>
    public static bool m_isClickCompound = false;
    #endregion
    //是否需要接收后台重新发来的数据刷新
    public bool DataUpdate { set { m_dataUpdate = value; } }
    /// <summary>
    /// Assigned in Init. AddItemToHoleMap calls Instance.GetHoleIndex even when it is given some
    /// other map, so it depends on this being set.
    /// </summary>
    public static CFuWenSys Instance = null;
    #region CFuWenBagID
    /// <summary>
    /// Key type for the bag dictionary. It overrides GetHashCode and Equals, so dictionary lookups,
    /// List.Contains and List.Remove match two keys by their id and caseID rather than by
    /// reference.
    /// </summary>
    public class CFuWenBagID
    {
        public int id;
        public int caseID;
        public CFuWenBagID(int _id, int _caseID = 0)
        {
            Init(_id, _caseID);
        }

        public CFuWenBagID()
        {

        }
        public void Init(int _id, int _caseID = 0)
        {
            id = _id;
            caseID = _caseID;
        }
        public override int GetHashCode()
        {
            // The hash is id * 1000 + caseID. For example, id 5 with caseID 3 gives 5003, and id 5
            // with caseID -2 (as auto-equip uses) gives 4998. Two different keys can share a hash,
            // such as id 5 with caseID 1000 and id 6 with caseID 0, which both give 6000. That
            // only puts them in the same bucket, because Equals still compares both fields.
            return id * 1000 + caseID;
        }

        /// <summary>
        /// Reads obj's fields directly. The object overload below checks for null and for the type
        /// before it calls this one.
        /// </summary>
        public bool Equals(CFuWenBagID obj)
        {
            if (obj.id == this.id && this.caseID == obj.caseID)
            {
                return true;
            }
            return false;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CFuWenBagID objAsPart = obj as CFuWenBagID;
            if (objAsPart == null)
            {
                return false;
            }
            return this.Equals(objAsPart);
        }
    }
    #endregion
    #region CFuWenBase && CFuWenData
    /// <summary>
    /// Config-driven data for one FuWen: up to three attribute rows, plus up to three suit rows
    /// when the first attribute row names a suit.
    /// </summary>
    public class CFuWenBase
    {
        public int m_ID;
        public int m_attrType;
        public int m_score;
        public int m_suitID;
        public int m_level;
        public int m_exp;
        public int m_caseID;
        /// <summary>
        /// The level-table row for m_level, looked up once in Init. Later writes to m_level do not
        /// refresh it.
        /// </summary>
        public zenrelin.ResFuWenLevel m_levelInfo = null;
        public List<zenrelin.ResFuWenShuXing> m_attList = new List<zenrelin.ResFuWenShuXing>();
        public List<zenrelin.ResFuWenTaoZhuang> m_taoZhuangAttrList = new List<zenrelin.ResFuWenTaoZhuang>();
        public int m_quality = 0;
        public CFuWenBase()
        {

        }
        public CFuWenBase(int id, int type, int level = 0, int exp = 0, int caseID = 0)
        {
            Init(id, type, level, exp, caseID);
        }
        /// <summary>
        /// Sets the instance fields, then loads the config rows. attrType is passed in separately,
        /// and CFuWenData passes the item row's set field for it.
        /// </summary>
        public void Init(int id, int type, int level = 0, int exp = 0, int caseID = 0)
        {
            m_ID = id;
            m_level = level;
            m_exp = exp;
            m_caseID = caseID;
            // The level table is keyed directly by the level number, so level 0 needs a row of its
            // own.
            m_levelInfo = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenLevelList>(level) as zenrelin.ResFuWenLevel;
            m_attrType = type;
            InitTabelData();
        }
        /// <summary>
        /// Reads the attribute rows keyed (m_ID, 1) to (m_ID, 3) and keeps only those that exist.
        /// The suit id and quality come from the first row kept. When the suit id is greater than
        /// 0, it reads the suit rows keyed (suitID, 1) to (suitID, 3). If no attribute row exists,
        /// m_suitID and m_quality keep whatever values they held before.
        /// </summary>
        public void InitTabelData()
        {
            for (int i = 1; i <= 3; i++)
            {
                zenrelin.ResFuWenShuXing item = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenShuXingList>(new zenrelin.FuWenShuXingID(m_ID, i)) as zenrelin.ResFuWenShuXing;
                if (item != null)
                {
                    m_attList.Add(item);
                }
            }
            if (m_attList.Count > 0)
            {
                m_suitID = m_attList[0].suitid;
                m_quality = m_attList[0].quality;
            }
            if (m_suitID > 0)
            {
                for (int i = 1; i <= 3; i++)
                {
                    zenrelin.ResFuWenTaoZhuang item = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenTaoZhuangList>(new zenrelin.FuWenTaoZhuangID(m_suitID, i)) as zenrelin.ResFuWenTaoZhuang;
                    if (item != null)
                    {
                        m_taoZhuangAttrList.Add(item);
                    }
                }
            }
        }
    }
    /// <summary>
    /// One item held by the player. m_itemInfo is its item-table row, and m_baseData is null for
    /// materials and for unknown ids. Throughout this file a null m_baseData is the test for
    /// "material fragment".
    /// </summary>
    public class CFuWenData
    {
        public CFuWenBase m_baseData;
        public EquipPos m_pos;
        /// <summary>
        /// Together with m_baseScore, caches the result of CalculateBaseScore. Only the Init
        /// methods and the default constructor reset the cache, so a later change of equipment or
        /// level is not reflected until the object is initialised again.
        /// </summary>
        private bool m_isComputeBaseScore;
        private int m_baseScore;
        public zenrelin.ResItem m_itemInfo;
        public CFuWenData(int id, int level = 0, int exp = 0, int caseID = 0, EquipPos pos = EquipPos.None)
        {
            Init(id, level, exp, caseID, pos);
        }
        public CFuWenData()
        {
            m_isComputeBaseScore = false;
        }
        public CFuWenData(CFuWenData data)
        {
            Init(data);
        }
        /// <summary>
        /// Copy initialiser. It builds a new pooled CFuWenBase from the source's id, level, exp and
        /// caseID, and uses the source item's set field as the attribute type. It expects
        /// data.m_baseData and data.m_itemInfo to be non-null.
        /// </summary>
        public void Init(CFuWenData data)
        {
            m_isComputeBaseScore = false;
            m_pos = data.m_pos;
            m_itemInfo = data.m_itemInfo;
            m_baseData = ObjectPool.PopObject<CFuWenBase>();
            m_baseData.Init(data.m_baseData.m_ID, data.m_itemInfo.set, data.m_baseData.m_level, data.m_baseData.m_exp, data.m_baseData.m_caseID);
        }
        /// <summary>
        /// Looks up the item row first. m_baseData stays null when that row is missing or its type
        /// is TYPE_MATERIAL, so materials carry only their item row.
        /// </summary>
        public void Init(int id, int level = 0, int exp = 0, int caseID = 0, EquipPos pos = EquipPos.None)
        {
            m_isComputeBaseScore = false;
            m_itemInfo = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(id) as zenrelin.ResItem;
            m_baseData = null;
            if (m_itemInfo != null && m_itemInfo.type != ((int)ITEM_TYPE.TYPE_MATERIAL))
            {
                m_baseData = ObjectPool.PopObject<CFuWenBase>();
                m_baseData.Init(id, m_itemInfo.set, level, exp, caseID);
            }
            m_pos = pos;
        }
        /// <summary>
        /// On the first call, scores the item against whatever equipment is currently worn at
        /// m_pos. Every later call returns that stored number.
        /// </summary>
        public int CalculateBaseScore()
        {
            if (!m_isComputeBaseScore)
            {
                m_isComputeBaseScore = true;
                EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)this.m_pos);
                m_baseScore = this.CalculateBaseScoreByPos(m_pos, equipData);
            }
            return m_baseScore;
        }
        public int CalculateBaseScoreOther(EquipData equipData)
        {
            return CalculateBaseScoreByPos(m_pos, equipData);
        }
        /// <summary>
        /// Adds up the score of each attribute row that is active at pos. Above level 0, each score
        /// is multiplied by that level row's score factor and truncated: a row score of 100 with
        /// factor 1.5 gives 150, and 99 with factor 1.25 gives 123. At level 0 the raw score is
        /// used without reading the level table.
        /// </summary>
        public int CalculateBaseScoreByPos(EquipPos pos, EquipData equipData)
        {
            int value = 0;
            if (m_baseData != null)
            {
                for (int i = 0; i < m_baseData.m_attList.Count; i++)
                {
                    zenrelin.ResFuWenShuXing item = m_baseData.m_attList[i];
                    if (CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue))
                    {
                        int holdScore = item.score;
                        if (m_baseData.m_level > 0)
                        {
                            zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(m_baseData.m_level);
                            // If the level row is missing, the row's unscaled score is used.
                            if (levelData != null)
                            {
                                holdScore = (int)(holdScore * levelData.score);
                            }
                        }
                        value += holdScore;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Uses the same activation test as CalculateBaseScoreByPos, but adds every stat through
        /// CopyBaseAttrFromResFuWenShuXing. That scales even level 0 by the level-0 row, so that
        /// row must exist.
        /// </summary>
        public AttrData CalculateBaseAttrByPos(EquipPos pos, EquipData equipData)
        {
            AttrData value = new AttrData();
            if (m_baseData != null)
            {
                for (int i = 0; i < m_baseData.m_attList.Count; i++)
                {
                    zenrelin.ResFuWenShuXing item = m_baseData.m_attList[i];
                    if (CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue))
                    {
                        CopyBaseAttrFromResFuWenShuXing(ref value, item, m_baseData.m_level);
                    }
                }
            }
            return value;
        }
    }
    /// <summary>
    /// One hole on one slot. m_holeIndex is the attribute type the hole accepts, m_data is null
    /// when the hole is empty, and m_open comes from comparing the account level with the open
    /// table.
    /// </summary>
    public class CHoleData
    {
        public CFuWenData m_data;
        public int m_holeIndex;
        public bool m_open;
        public int m_openLevel;
        public EquipPos m_pos;
        public CHoleData(int holeIndex, int id = 0, int level = 0, int exp = 0, int caseID = 0, EquipPos pos = EquipPos.None)
        {
            Init(holeIndex, id, level, exp, caseID, pos);
        }
        public CHoleData(int holeIndex, CFuWenData data, EquipPos pos = EquipPos.None)
        {
            Init(holeIndex, data, pos);
        }
        public CHoleData()
        {

        }
        /// <summary>
        /// Copies the source FuWen by id, level, exp and caseID into a new CFuWenData placed at
        /// pos. data.m_baseData must be non-null.
        /// </summary>
        public void Init(int holeIndex, CFuWenData data, EquipPos pos = EquipPos.None)
        {
            m_data = new CFuWenData(data.m_baseData.m_ID, data.m_baseData.m_level, data.m_baseData.m_exp, data.m_baseData.m_caseID, pos);
            m_open = CheckHoleOpenByPosAndIndex(pos, holeIndex);
            m_holeIndex = holeIndex;
            m_pos = pos;
            zenrelin.ResFuWenOpen levelData = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenOpenList>(new zenrelin.FuWenOpenID((int)pos, holeIndex)) as zenrelin.ResFuWenOpen;
            if (levelData != null)
            {
                m_openLevel = levelData.openlevel;
            }
        }
        /// <summary>
        /// An id of 0 leaves the hole empty. Both the open level and the open flag come from the
        /// open-table row keyed (pos, holeIndex).
        /// </summary>
        public void Init(int holeIndex, int id = 0, int level = 0, int exp = 0, int caseID = 0, EquipPos pos = EquipPos.None)
        {
            m_data = null;
            if (id != 0)
            {
                m_data = new CFuWenData(id, level, exp, caseID, pos);
            }
            zenrelin.ResFuWenOpen levelData = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenOpenList>(new zenrelin.FuWenOpenID((int)pos, holeIndex)) as zenrelin.ResFuWenOpen;
            if (levelData != null)
            {
                m_openLevel = levelData.openlevel;
            }
            m_open = CheckHoleOpenByPosAndIndex(pos, holeIndex);
            m_holeIndex = holeIndex;
            m_pos = pos;
        }
        /// <summary>
        /// Slot None, or a missing table row, counts as closed. Otherwise the hole is open when the
        /// account level is at least openlevel: with openlevel 30, level 29 is closed and level 30
        /// is open.
        /// </summary>
        public bool CheckHoleOpenByPosAndIndex(EquipPos pos, int HoleIndex)
        {
            if (pos == EquipPos.None)
            {
                return false;
            }
            zenrelin.ResFuWenOpen item = ResourceSys.Instance.GetEntry<zenrelin.ResFuWenOpenList>(new zenrelin.FuWenOpenID((int)pos, HoleIndex)) as zenrelin.ResFuWenOpen;
            if (item != null)
            {
                return CAccMgr.Instance.Level >= item.openlevel;
            }
            return false;
        }
        /// <summary>
        /// Called for every hole when the PlayerLevelUp event fires. Only m_open changes;
        /// m_openLevel keeps the value set by Init.
        /// </summary>
        public void UpdateOpenStatus()
        {
            m_open = CheckHoleOpenByPosAndIndex(m_pos, m_holeIndex);
        }
    }
    /// <summary>
    /// A bag stack. m_num is how many are held, and m_item is the same row as m_data.m_itemInfo.
    /// </summary>
    public class CBagData
    {
        public CFuWenData m_data;
        public int m_num;
        public zenrelin.ResItem m_item;
        public CBagData(int id, int num, int level = 0, int exp = 0, int caseID = 0)
        {
            Init(id, num, level, exp, caseID);
        }
        public CBagData(CFuWenData data, int num)
        {
            Init(data, num);
        }
        public CBagData()
        {

        }
        public void Init(int id, int num, int level = 0, int exp = 0, int caseID = 0)
        {
            m_data = ObjectPool.PopObject<CFuWenData>();
            m_data.Init(id, level, exp, caseID);
            m_num = num;
            m_item = m_data.m_itemInfo;
        }
        /// <summary>
        /// Copies id, level, exp and caseID into a new pooled CFuWenData. The slot is not carried
        /// over, so the copy scores under the bag activation rules.
        /// </summary>
        public void Init(CFuWenData data, int num)
        {
            m_data = ObjectPool.PopObject<CFuWenData>();
            m_data.Init(data.m_baseData.m_ID, data.m_baseData.m_level, data.m_baseData.m_exp, data.m_baseData.m_caseID);
            m_num = num;
            m_item = m_data.m_itemInfo;
        }
    }
    /// <summary>
    /// Pairs one equip request entry with the bag stack it came from. OnFuWenEquipUpCallBack uses
    /// m_bagData to fill the hole once the server accepts the request.
    /// </summary>
    public class CEquipData
    {
        public equipUpInfo m_equipInfo;
        public CBagData m_bagData;
        public CEquipData(equipUpInfo info, CBagData data)
        {
            Init(info, data);
        }
        public CEquipData()
        {

        }
        public void Init(equipUpInfo info, CBagData data)
        {
            m_equipInfo = info;
            m_bagData = data;
        }
    }
    #endregion
    /// <summary>
    /// Registers the handlers. A level-up refreshes the open flags of the holes, and a bag change
    /// re-syncs the material entries from the pack and then raises the bag refresh event.
    /// </summary>
    public override void Init()
    {
        CFuWenSys.Instance = GameRoot.GetGameSystem<CFuWenSys>();
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (id, p1, p2) =>
        {
            UpdateHoleMapByLevelUp();
        });
        EventSys.Instance.AddHander(EEventType.BagChange, (id, p1, p2) =>
        {
            GetFuWenFragmentFromBag();
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag);
        });
        RegisterNetPushDeal();
        m_fuwenLimitLevel = (int)ConstantsData.GetValue(330000);
        m_isControlUpdate = true;
        // Cleared first because Dictionary.Add throws on a duplicate key, so a second call to Init
        // would otherwise fail on the first Add.
        this.m_colorDic.Clear();
        m_colorDic.Add(0, new Color(1, 1, 1));

        // Each Color takes channel values from 0 to 1, so every component here is written as a
        // byte value divided by 255f.
        m_colorDic.Add(1, new Color(232 / 255f, 27 / 255f, 0));
        m_colorDic.Add(2, new Color(1, 102 / 255f, 3 / 255f));
        m_colorDic.Add(3, new Color(1, 170 / 255f, 3 / 255f));
        m_colorDic.Add(4, new Color(5 / 255f, 1, 42 / 255f));
        m_colorDic.Add(5, new Color(5 / 255f, 234 / 255f, 1));
        m_colorDic.Add(6, new Color(14 / 255f, 63 / 255f, 1));
        m_colorDic.Add(7, new Color(171 / 255f, 0, 235 / 255f));
        m_colorDic.Add(8, new Color(235 / 255f, 0, 145 / 255f));
        m_colorDic.Add(10, new Color(1, 1, 1));

        m_colorDic.Add(11, new Color(206 / 255f, 141 / 255f, 132 / 255f));
        m_colorDic.Add(12, new Color(1, 158 / 255f, 96 / 255f));
        m_colorDic.Add(13, new Color(1, 209 / 255f, 120 / 255f));
        m_colorDic.Add(14, new Color(189 / 255f, 1, 199 / 255f));
        m_colorDic.Add(15, new Color(119 / 255f, 180 / 255f, 186 / 255f));
        m_colorDic.Add(16, new Color(122 / 255f, 149 / 255f, 1));
        m_colorDic.Add(17, new Color(218 / 255f, 120 / 255f, 1));
        m_colorDic.Add(18, new Color(235 / 255f, 0, 145 / 255f));


        m_colorDic.Add(20, new Color(1, 1, 1));
        // In this group every entry from key 21 to key 27 also sets an alpha below 1. Keys 20 and
        // 28 use full alpha.
        m_colorDic.Add(21, new Color(232 / 255f, 73 / 255f, 73 / 255f, 60 / 255f));
        m_colorDic.Add(22, new Color(1, 102 / 255f, 3 / 255f, 115 / 255f));
        m_colorDic.Add(23, new Color(1, 170 / 255f, 3 / 255f, 177 / 255f));
        m_colorDic.Add(24, new Color(5 / 255f, 1, 42 / 255f, 83 / 255f));
        m_colorDic.Add(25, new Color(5 / 255f, 234 / 255f, 1, 69 / 255f));
        m_colorDic.Add(26, new Color(14 / 255f, 63 / 255f, 1, 39 / 255f));
        m_colorDic.Add(27, new Color(171 / 255f, 0, 235 / 255f, 113 / 255f));
        m_colorDic.Add(28, new Color(235 / 255f, 0, 145 / 255f, 1));

    }
    public override void Reset()
    {
        ResetData();
    }
    /// <summary>
    /// Keys that were never filled, such as 9, 19 or 29, return the color stored for key 1.
    /// </summary>
    public Color GetColorByType(int type)
    {
        if (m_colorDic.ContainsKey(type))
        {
            return m_colorDic[type];
        }

        return m_colorDic[1];
    }
    /// <summary>
    /// 获取要求的强化等级
    /// </summary>
    /// <returns></returns>
    public int GetFuWenLimitLevel()
    {
        return m_fuwenLimitLevel;
    }
    /// <summary>
    /// Rebuilds the map from every row of the open table, creating one empty hole per row. The
    /// row's sort field becomes the slot. Within a slot the keys are 1, 2, 3 in enumeration order,
    /// so a key matches a table index only if the rows come in that order. The method is static so
    /// that CheckDragBuffFxName can build a temporary map with it.
    /// </summary>
    public static void InitHoleMap(Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        holeMap.Clear();
        Dictionary<object, ProtoBuf.IExtensible>.ValueCollection fuWenOpenList = ResourceSys.Instance.GetTable<zenrelin.ResFuWenOpenList>().Values;
        foreach (ProtoBuf.IExtensible item in fuWenOpenList)
        {
            zenrelin.ResFuWenOpen data = item as zenrelin.ResFuWenOpen;
            //ID.state为attrType
            int attrType = data.ID.state;
            EquipPos pos = (EquipPos)data.ID.sort;
            CHoleData newHole = ObjectPool.PopObject<CHoleData>();
            // The attribute type is passed as the holeIndex argument, so it ends up in
            // CHoleData.m_holeIndex, and the open flag is taken from the current account level.
            newHole.Init(attrType, 0, 0, 0, 0, pos);
            if (!holeMap.ContainsKey(pos))
            {
                Dictionary<int, CHoleData> tmpMap = new Dictionary<int, CHoleData>();
                tmpMap.Add(1, newHole);
                holeMap.Add(pos, tmpMap);
            }
            else
            {
                // The next key is the current count plus one. A second row for the same slot
                // therefore gets key 2, a third row key 3, and so on.
                holeMap[pos].Add(holeMap[pos].Count + 1, newHole);
            }

        }
    }
    //找到地图中状态state对应的格子号
    private int GetHoleIndex(EquipPos pos, int state)
    {
        foreach (KeyValuePair<EquipPos, Dictionary<int, CHoleData>> posHoles in m_holeMap)
        {
            if (posHoles.Key == pos)
            {
                foreach (KeyValuePair<int, CHoleData> holeEntry in posHoles.Value)
                {
                    if (holeEntry.Value.m_holeIndex == state)
                    {
                        return holeEntry.Key;
                    }
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// Pushes the holes and the bag stacks and keys back to the pool, empties the containers and
    /// resets the flags. The color table, the limit level, m_selectDic and m_oldEquipedList are
    /// left as they are.
    /// </summary>
    private void ResetData()
    {
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                if (data != null)
                {
                    ObjectPool.PushObject(data);
                }
            }
        }
        m_holeMap.Clear();

        // The bag data is reached through the sort list, so a dictionary entry whose key is
        // missing from the list would not be pushed back here.
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID bagID = m_fuWenBagIDSortList[i];
            CBagData data = GetBagDataByID(bagID);
            if (data != null)
            {
                ObjectPool.PushObject(data);
            }
            ObjectPool.PushObject(m_fuWenBagIDSortList[i]);
        }
        m_bagDataDic.Clear();
        m_fuWenBagIDSortList.Clear();

        this.m_strength_quality = 0;
        this.m_select_pos = EquipPos.None;
        this.m_touchedPosList.Clear();
        m_isClickCompound = false;
        m_fuwenDragBuffID = 0;
        m_dataUpdate = true;
        m_levelUpdate = false;
        m_isHasRedPoint = false;
    }
    public int m_strength_quality
    {
        get
        {
            return _m_strength_quality;
        }
        set
        {
            this._m_strength_quality = value;
        }
    }
    public EquipPos m_select_pos
    {
        get
        {
            return _m_select_pos;
        }
        set
        {
            this._m_select_pos = value;
        }
    }
    /// <summary>
    /// A slot that is not in the map returns a new empty dictionary, so anything written into that
    /// result never reaches m_holeMap.
    /// </summary>
    public Dictionary<int, CHoleData> GetHoleDataByPos(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            return m_holeMap[pos];
        }
        return new Dictionary<int, CHoleData>();
    }
    /// <summary>
    /// index here is an attribute type, compared with m_holeIndex, not a dictionary key. The result
    /// is null when the slot is missing, when no hole has that type, or when the hole is empty.
    /// </summary>
    public CFuWenData GetHoleDataByPosAndIndex(EquipPos pos, int index)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == index)
                {
                    return m_holeMap[pos][holeEntry.Key].m_data;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the live map itself, not a copy, so a caller's changes alter this system's state.
    /// </summary>
    public Dictionary<EquipPos, Dictionary<int, CHoleData>> GetOwnHoleMap()
    {
        return this.m_holeMap;
    }
    //通过type查找包裹中符合该类型的所有物品列表
    public List<CBagData> GetBagDataListByType(int type)
    {
        RefreshAllBagListSortByDefalut();
        List<CBagData> value = new List<CBagData>();
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID bagID = m_fuWenBagIDSortList[i];
            CBagData data = GetBagDataByID(bagID);
            if (data != null)
            {
                if (type == 0)
                {
                    value.Add(data);
                }
                else if (data.m_data.m_baseData != null)
                {
                    if (data.m_data.m_baseData.m_attrType == type)
                    {
                        value.Add(data);
                    }
                }
                else if (data.m_data.m_itemInfo != null && data.m_data.m_itemInfo.set == type)
                {
                    value.Add(data);
                }
            }
        }
        return value;
    }

    /// <summary>
    /// Walks the list in its current order without sorting it again. Materials are skipped by
    /// CheckFuWenAvailable, and each looked-up stack is dereferenced, so every key in the list must
    /// have an entry in the dictionary.
    /// </summary>
    public void ForeachFuWen(Action<CBagData> action)
    {
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID bagID = m_fuWenBagIDSortList[i];
            CBagData data = GetBagDataByID(bagID);
            if (CFuWenSys.CheckFuWenAvailable(data.m_data))
            {
                action.Invoke(data);
            }
        }
    }
    /// <summary>
    /// Refreshes the open flag of every hole after a level-up. A hole that becomes open keeps its
    /// m_data, and so does one that closes.
    /// </summary>
    private void UpdateHoleMapByLevelUp()
    {
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            foreach (int holeIndex in m_holeMap[pos].Keys)
            {
                m_holeMap[pos][holeIndex].UpdateOpenStatus();
            }
        }
    }
    //检查装备是否符合达到条件
    public static bool CheckEquipConditionReach(EquipData equipData, int condition, int conditionValue)
    {
        bool getReach = false;
        switch ((BaseAttrCondtion)condition)
        {
            case BaseAttrCondtion.None:
                {
                    getReach = true;
                }
                break;
            case BaseAttrCondtion.EquipQuality:
                {
                    getReach = equipData.m_tableData.quality >= conditionValue;
                }
                break;
            case BaseAttrCondtion.EquipStar:
                {
                    getReach = equipData.m_tableData.star >= conditionValue;
                }
                break;
            case BaseAttrCondtion.EquipLevel:
                {
                    getReach = equipData.m_strengthLv >= conditionValue;
                }
                break;
        }
        return getReach;
    }
    /// <summary>
    /// In the bag, only rows with condition 0, meaning none, count as active. conditionValue is not
    /// read.
    /// </summary>
    public static bool CheckBaseAttrIsActivatedInBag(int condition, int conditionValue)
    {
        if (condition == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Falls back to the bag rule when there is no slot or no equipment data. A row that needs
    /// quality 4 is active on equipment of quality 5, but the same row is inactive for an item
    /// lying in the bag.
    /// </summary>
    public static bool CheckBaseAttrIsActivated(EquipPos pos, EquipData equipData, int condition, int conditionValue)
    {
        if (pos == EquipPos.None || equipData == null || equipData.m_tableData == null)
        {
            return CheckBaseAttrIsActivatedInBag(condition, conditionValue);
        }
        return CheckEquipConditionReach(equipData, condition, conditionValue);
    }
    /// <summary>
    /// Builds a fresh level-0 CFuWenData for ID and returns one flag per attribute row, in
    /// m_attList order, so flag i matches row i of any other CFuWenData with the same ID. ID must
    /// belong to a non-material item, because m_baseData is read without a check.
    /// </summary>
    public static List<bool> CheckBaseAttrActivatedList(EquipPos pos, int ID, EquipData equipData)
    {
        CFuWenData data = new CFuWenData(ID, 0, 0, 0, EquipPos.None);
        List<bool> boolList = new List<bool>();
        for (int i = 0; i < data.m_baseData.m_attList.Count; i++)
        {
            zenrelin.ResFuWenShuXing item = data.m_baseData.m_attList[i];
            boolList.Add(CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue));
        }
        return boolList;
    }
    /// <summary>
    /// Takes the Runeid list of the item's first suit row as the suit's members. For each member it
    /// finds the first open hole on the slot holding that id. If the queried ID is not among them,
    /// a fresh level-0 copy is appended, so the count includes the item being viewed. The result is
    /// sorted by attribute type, and it is empty when the item has no suit rows.
    /// </summary>
    public static List<CFuWenData> GetOwnedFuWenInSameSuitsByID(int ID, EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        List<CFuWenData> ownFuWenInSameSuitsList = new List<CFuWenData>();
        CFuWenData data = new CFuWenData(ID, 0, 0, 0, EquipPos.None);
        if (data.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            for (int i = 0; i < data.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; i++)
            {
                if (holeMap.ContainsKey(pos))
                {
                    foreach (CHoleData holeData in holeMap[pos].Values)
                    {
                        if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData.m_ID == data.m_baseData.m_taoZhuangAttrList[0].Runeid[i])
                        {
                            ownFuWenInSameSuitsList.Add(holeData.m_data);
                            break;
                        }
                    }
                }
            }
            bool getTarget = false;
            for (int i = 0; i < ownFuWenInSameSuitsList.Count; i++)
            {
                if (ownFuWenInSameSuitsList[i].m_baseData.m_ID == ID)
                {
                    getTarget = true;
                    break;
                }
            }
            if (!getTarget)
            {
                ownFuWenInSameSuitsList.Add(data);
            }
            //按属性类型大小排序，因为这样看着比较舒服
            ownFuWenInSameSuitsList.Sort(delegate (CFuWenData x, CFuWenData y)
            {
                return x.m_baseData.m_attrType - y.m_baseData.m_attrType;
            });
        }
        return ownFuWenInSameSuitsList;
    }
    /// <summary>
    /// Suit bonuses are added unscaled; no level factor applies to them.
    /// </summary>
    private static void CopyBaseAttrFromResFuWenTaoZhuang(ref AttrData baseAttr, zenrelin.ResFuWenTaoZhuang item)
    {
        baseAttr.m_maxHP += item.maxHP;
        baseAttr.m_attack += item.attack;
        baseAttr.m_defense += item.defense;
        baseAttr.m_magicDefense += item.magicDefense;
        baseAttr.m_hit += item.hit;
        baseAttr.m_dodge += item.dodge;
        baseAttr.m_crit += item.crit;
        baseAttr.m_score += item.score;
    }
    /// <summary>
    /// Each stat is multiplied by the matching factor of the level row and truncated separately, so
    /// attack 40 at factor 1.2 gives 48. The level row must exist, even for level 0.
    /// </summary>
    public static void CopyBaseAttrFromResFuWenShuXing(ref AttrData baseAttr, zenrelin.ResFuWenShuXing item, int level)
    {
        zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(level);
        baseAttr.m_maxHP += (int)(item.maxHP * levelData.maxHP);
        baseAttr.m_attack += (int)(item.attack * levelData.attack);
        baseAttr.m_defense += (int)(item.defense * levelData.defense);
        baseAttr.m_magicDefense += (int)(item.magicDefense * levelData.magicDefense);
        baseAttr.m_hit += (int)(item.hit * levelData.hit);
        baseAttr.m_dodge += (int)(item.dodge * levelData.dodge);
        baseAttr.m_crit += (int)(item.crit * levelData.crit);
        baseAttr.m_score += (int)(item.score * levelData.score);
    }
    /// <summary>
    /// Returns only the suit bonuses, while the base attributes of every open, filled hole are
    /// added into baseAttr through ref. The suit count is the number of open, filled holes per suit
    /// id. Every tier whose condition the count meets is added, so three members with tiers needing
    /// 2 and 3 earn both tiers, and two members earn only the first.
    /// </summary>
    public static AttrData GetTaoZhuangAttrByEquipPos(EquipPos pos, ref AttrData baseAttr, EquipData equipData, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        AttrData taoZhuangAttr = new AttrData();
        Dictionary<int, int> suitDic = new Dictionary<int, int>();
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    if (holeData.m_data.m_baseData.m_suitID > 0)
                    {
                        if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                        {
                            suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                        }
                        else
                        {
                            suitDic[holeData.m_data.m_baseData.m_suitID] += 1;
                        }
                    }
                    for (int i = 0; i < holeData.m_data.m_baseData.m_attList.Count; i++)
                    {
                        zenrelin.ResFuWenShuXing item = holeData.m_data.m_baseData.m_attList[i];
                        if (CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue))
                        {
                            CopyBaseAttrFromResFuWenShuXing(ref baseAttr, item, holeData.m_data.m_baseData.m_level);
                        }
                    }
                }
            }
        }
        foreach (int suitID in suitDic.Keys)
        {

            for (int i = 1; i <= 3; i++)
            {
                zenrelin.ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, i);
                if (item != null && suitDic[suitID] >= item.condition)
                {
                    CopyBaseAttrFromResFuWenTaoZhuang(ref taoZhuangAttr, item);
                }
            }
        }
        return taoZhuangAttr;
    }



    /// <summary>
    /// Groups the ids of open, filled suit holes by suit id. It returns the id list of the first
    /// suit, in dictionary enumeration order, that has at least three members, or null. The
    /// threshold is the fixed number 3, not a tier condition from the table.
    /// </summary>
    public List<int> GetTaoZhuangAttrByEquipPosLs(EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<int, List<int>> suitDic = new Dictionary<int, List<int>>();

        if (holeMap.ContainsKey(pos))
        {
            //单装备 套装属性    计算 
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null && holeData.m_data.m_baseData.m_suitID > 0)
                {
                    if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                    {
                        suitDic.Add(holeData.m_data.m_baseData.m_suitID, new List<int> { holeData.m_data.m_baseData.m_ID });
                    }
                    else
                    {
                        List<int> ls1 = suitDic[holeData.m_data.m_baseData.m_suitID];
                        ls1.Add(holeData.m_data.m_baseData.m_ID);
                        suitDic[holeData.m_data.m_baseData.m_suitID] = ls1;
                    }
                }

            }
        }


        foreach (KeyValuePair<int, List<int>> dic1 in suitDic)
        {
            if (dic1.Value.Count >= 3)
            {
                return dic1.Value;
            }
        }
        return null;
    }


    /// <summary>
    /// C# evaluates operands left to right, so the call runs and fills value through ref before
    /// value is read and added to the suit bonuses.
    /// </summary>
    public static AttrData GetTotalAttrByOneEquipPos(EquipPos pos, EquipData equipData, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        AttrData value = new AttrData();
        return GetTaoZhuangAttrByEquipPos(pos, ref value, equipData, holeMap) + value;
    }
    /// <summary>
    /// Only slots that have equipment with a table row contribute, and each of those adds its base
    /// and suit totals. When a buff id is set, that buff row's flat attributes are added once on
    /// top.
    /// </summary>
    public AttrData GetSelfAllEquipPosTotalAttr()
    {
        AttrData value = new AttrData();
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
            if (equipData != null && equipData.m_tableData != null)
            {
                value += GetTotalAttrByOneEquipPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos), m_holeMap);
            }

        }
        if (m_fuwenDragBuffID != 0)
        {
            zenrelin.ResFuWenNumBuff shuxing = GetResFuWenNumBuff(m_fuwenDragBuffID);
            if (shuxing != null)
            {
                AttrData temp = ResFuWenNumBufTransferAttrData(shuxing);
                value += temp;
            }
        }
        return value;
    }
    /// <summary>
    /// Gives each suit its satisfied tiers' scores divided by the member count, using integer
    /// division. If data is not already worn on the slot, it is counted as one more member, so the
    /// result estimates its share as if it were equipped. With 3 members and tiers scoring 90 and
    /// 150, the share is 30 + 50 = 80.
    /// </summary>
    public Dictionary<int, int> GetTaoZhuangAverageScoreByEquipPos(EquipPos pos, CFuWenData data, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<int, int> score_dic = new Dictionary<int, int>();
        Dictionary<int, int> suitDic = new Dictionary<int, int>();
        bool isIDFind = false;
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    if (holeData.m_data.m_baseData.m_suitID > 0)
                    {
                        if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                        {
                            suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                        }
                        else
                        {
                            suitDic[holeData.m_data.m_baseData.m_suitID] += 1;
                        }
                        // The match is by id only, so a worn copy with another caseID also counts
                        // as the item itself.
                        if (holeData.m_data.m_baseData.m_ID == data.m_baseData.m_ID)
                        {
                            isIDFind = true;
                        }
                    }
                }
            }
        }
        if (!isIDFind)
        {
            // An item without a suit adds key 0 here. Key 0 only contributes if the suit table has
            // rows for suit 0.
            if (!suitDic.ContainsKey(data.m_baseData.m_suitID))
            {
                suitDic.Add(data.m_baseData.m_suitID, 1);
            }
            else
            {
                suitDic[data.m_baseData.m_suitID] += 1;
            }
        }
        foreach (int suitID in suitDic.Keys)
        {
            for (int i = 1; i <= 3; i++)
            {
                zenrelin.ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, i);
                if (item != null && suitDic[suitID] >= item.condition)
                {
                    if (!score_dic.ContainsKey(suitID))
                    {
                        score_dic.Add(suitID, item.score / suitDic[suitID]);
                    }
                    else
                    {
                        score_dic[suitID] += item.score / suitDic[suitID];
                    }
                }
            }
        }
        return score_dic;
    }
    /// <summary>
    /// Returns the base score against the equipment currently on pos, plus this item's suit share
    /// when pos is a real slot. For slot None, only the base score counts, and that uses the bag
    /// activation rule.
    /// </summary>
    public int GetFuWenTotalScore(EquipPos pos, CFuWenData data, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        int score = data.CalculateBaseScoreByPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos));
        int suitID = data.m_baseData.m_suitID;
        if (pos != EquipPos.None)
        {
            Dictionary<int, int> score_dic = GetTaoZhuangAverageScoreByEquipPos(pos, data, holeMap);
            if (score_dic.ContainsKey(suitID))
            {
                return score + score_dic[suitID];
            }
            return score;
        }
        return score;
    }
    /// <summary>
    /// Goes through slots 1 to 10 and sums the base score and suit score of each, using the map
    /// held by Instance.
    /// </summary>
    public int GetTotalScore()
    {
        int totalscore = 0;
        for (int i = 1; i <= 10; i++)
        {
            EquipPos pos = (EquipPos)i;
            AttrData singelpostotal = new AttrData();
            EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
            AttrData singelpostaozhuang = GetTaoZhuangAttrByEquipPos(pos, ref singelpostotal, equipData, Instance.GetOwnHoleMap());
            totalscore += (singelpostotal.m_score + singelpostaozhuang.m_score);
        }
        return totalscore;
    }
    /// <summary>
    /// Both sorts look up each key's stack inside the comparer, so keys without data would reach
    /// the comparer as null.
    /// </summary>
    public void RefreshAllBagListSortByDefalut()
    {
        m_fuWenBagIDSortList.Sort(delegate (CFuWenBagID x, CFuWenBagID y)
        {
            return BagSortFunc_Defalut(GetBagDataByID(x), GetBagDataByID(y));
        });
    }
    public void RefreshAllBagListSortByBaseScore()
    {
        m_fuWenBagIDSortList.Sort(delegate (CFuWenBagID x, CFuWenBagID y)
        {
            return BagSortFunc_Score(GetBagDataByID(x), GetBagDataByID(y));
        });
    }
    public List<CFuWenBagID> GetBagIDSortList()
    {
        return this.m_fuWenBagIDSortList;
    }
    /// <summary>
    /// Indexes m_bagDataDic directly, so a key that is in the list but not in the dictionary throws
    /// here. Materials are left out because their m_baseData is null.
    /// </summary>
    public List<CFuWenBagID> GetSplitBagList(int type)
    {
        List<CFuWenBagID> splitList = new List<CFuWenBagID>();
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID item = m_fuWenBagIDSortList[i];
            if (m_bagDataDic[item].m_data.m_baseData != null && m_bagDataDic[item].m_data.m_baseData.m_attrType == type)
            {
                splitList.Add(item);
            }
        }
        return splitList;
    }
    /// <summary>
    /// Puts FuWens before materials. Materials with an item row come first, then higher quality,
    /// then higher id. FuWens are ordered by higher quality, then level, then exp, then id, so two
    /// FuWens of equal quality at levels 3 and 5 put level 5 first. When both materials lack an
    /// item row, the comparer returns -1.
    /// </summary>
    private int BagSortFunc_Defalut(CBagData x, CBagData y)
    {
        if (x.m_data.m_baseData == null && y.m_data.m_baseData != null)
        {
            return 1;
        }
        else if (x.m_data.m_baseData != null && y.m_data.m_baseData == null)
        {
            return -1;
        }
        else if (x.m_data.m_baseData == null && y.m_data.m_baseData == null)
        {
            if (x.m_data.m_itemInfo == null && y.m_data.m_itemInfo != null)
            {
                return 1;
            }
            else if (x.m_data.m_itemInfo != null && y.m_data.m_itemInfo == null)
            {
                return -1;
            }
            else if (x.m_data.m_itemInfo == null && y.m_data.m_itemInfo == null)
            {
                return -1;
            }
            else
            {
                if (x.m_data.m_itemInfo.quality < y.m_data.m_itemInfo.quality)
                {
                    return 1;
                }
                else if (x.m_data.m_itemInfo.quality > y.m_data.m_itemInfo.quality)
                {
                    return -1;
                }
                else
                {
                    // Sorts higher ids first. With x = 1001 and y = 1002 the result is 1, so y is
                    // placed before x.
                    return -x.m_data.m_itemInfo.ID + y.m_data.m_itemInfo.ID;
                }
            }
        }
        else
        {
            if (x.m_data.m_itemInfo.quality < y.m_data.m_itemInfo.quality)
            {
                return 1;
            }
            else if (x.m_data.m_itemInfo.quality > y.m_data.m_itemInfo.quality)
            {
                return -1;
            }
            else
            {
                if (x.m_data.m_baseData.m_level < y.m_data.m_baseData.m_level)
                {
                    return 1;
                }
                else if (x.m_data.m_baseData.m_level > y.m_data.m_baseData.m_level)
                {
                    return -1;
                }
                else
                {
                    if (x.m_data.m_baseData.m_exp < y.m_data.m_baseData.m_exp)
                    {
                        return 1;
                    }
                    else if (x.m_data.m_baseData.m_exp > y.m_data.m_baseData.m_exp)
                    {
                        return -1;
                    }
                    else
                    {
                        return -x.m_data.m_baseData.m_ID + y.m_data.m_baseData.m_ID;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Null stacks sort first. Otherwise a higher base score comes first, and ties go to the lower
    /// item id. Materials score 0, and scores come from the CalculateBaseScore cache.
    /// </summary>
    private int BagSortFunc_Score(CBagData x, CBagData y)
    {
        if (x == null && y != null)
        {
            return -1;
        }
        else if (x != null && y == null)
        {
            return 1;
        }
        else if (x == null && y == null)
        {
            return -1;
        }
        else
        {
            int xScore = 0;
            int yScore = 0;
            if (x.m_data.m_baseData != null)
            {
                xScore = x.m_data.CalculateBaseScore();
            }
            if (y.m_data.m_baseData != null)
            {
                yScore = y.m_data.CalculateBaseScore();
            }
            if (xScore < yScore)
            {
                return 1;
            }
            else if (xScore > yScore)
            {
                return -1;
            }
            else
            {
                return x.m_data.m_itemInfo.ID - y.m_data.m_itemInfo.ID;
            }
        }
    }
    public CBagData GetBagDataByID(CFuWenBagID id)
    {
        if (m_bagDataDic.ContainsKey(id))
        {
            return m_bagDataDic[id];
        }
        return null;
    }
    /// <summary>
    /// Returns the stack only when its item is not a material. m_item is read without a null check.
    /// </summary>
    public CBagData GetBagDataByIDAndNoFragment(CFuWenBagID id)
    {
        if (m_bagDataDic.ContainsKey(id) && m_bagDataDic[id].m_item.type != ((int)ITEM_TYPE.TYPE_MATERIAL))
        {
            return m_bagDataDic[id];
        }
        return null;
    }
    #region 升级系统 铭文计算相关
    /// <summary>
    /// A level-0 item with no exp gives only its table exp, or 0 when isContainSelf is false.
    /// Otherwise the level rows for levels 0 to level-1 are summed and multiplied by costc and by
    /// constant 50020's value, and the current exp is multiplied by that constant. With rows of 100
    /// and 200, costc 1, constant 0.5, exp 50 and table exp 30, the result is 150 + 25 + 30 = 205.
    /// </summary>
    public static int CalcExpProvide(CFuWenData mat, bool isContainSelf = true)
    {
        if (mat.m_baseData.m_level <= 0 && mat.m_baseData.m_exp == 0)
        {
            if (isContainSelf)
            {
                return mat.m_itemInfo.exp;
            }
            else
            {
                return 0;
            }
        }
        int incExp = 0;
        for (int i = 0; i < mat.m_baseData.m_level; i++)
        {
            zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(i);
            if (levelData != null)
            {
                incExp += levelData.exp;
            }
        }
        int totalValue = (int)(incExp * mat.m_itemInfo.costc * ConstantsData.GetValue(50020)) + (int)(mat.m_baseData.m_exp * ConstantsData.GetValue(50020));
        if (isContainSelf)
        {
            totalValue += mat.m_itemInfo.exp;
        }
        return totalValue;
    }
    /// <summary>
    /// Null data or an item without a row returns false, and any exp of 0 or less returns true.
    /// Otherwise exp first fills the current level, then pays for whole levels until it runs out or
    /// the table ends. Adding 200 at level 2 with 40 of 100 held: 60 fills level 2, row 3 costs 120
    /// and leaves 20, and row 4 costs 150, ending at level 4. The result is whether row 4's level
    /// requirement is at or below the account level.
    /// </summary>
    public static bool CanAddExp(CFuWenData ed, int exp)
    {
        if (ed == null || ed.m_itemInfo == null)
        {
            return false;
        }
        if (exp <= 0)
        {
            return true;
        }
        int level = ed.m_baseData.m_level;
        zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(level);
        if (levelData == null) return false;
        float maxExp = levelData.exp * ed.m_itemInfo.costc;
        int needExp = (int)maxExp - ed.m_baseData.m_exp;
        exp -= needExp;
        while (exp > 0)
        {
            levelData = GetResFuBenLevel(level + 1);
            if (levelData == null)
            {
                break;
            }
            maxExp = levelData.exp * ed.m_itemInfo.costc;
            exp -= (int)maxExp;
            level++;
        }
        levelData = GetResFuBenLevel(level);
        if (levelData == null) return false;
        return (levelData.level <= CAccMgr.Instance.Level);
    }
    public static bool CheckTypeIsUpgradeMaterial(ITEM_TYPE type)
    {
        if (type == ITEM_TYPE.TYPE_FuWenStrongMaterial)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns false when there is no next level row or it needs a higher account level. Otherwise
    /// it totals the exp from upgrade materials in the pack and from bag FuWens whose item quality
    /// is below 3, and remembers the smallest single source value. It returns true when current exp
    /// plus everything available reaches the current level's cap and that smallest source is no
    /// more than the exp still allowed.
    /// </summary>
    public bool CheckCanUpgradeLevelUp(CFuWenData ed)
    {
        zenrelin.ResFuWenLevel nextLeveldata = GetResFuBenLevel(ed.m_baseData.m_level + 1);
        if (nextLeveldata == null)
        {
            return false;
        }
        if (nextLeveldata.level > CAccMgr.Instance.Level)
        {
            return false;
        }
        int minExp = int.MaxValue;
        int all = 0;
        Dictionary<int, int> expMap = new Dictionary<int, int>();
        for (int i = 0; i < PackSys.CreateInstance().m_packItemKeyList.Count; i++)
        {
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(PackSys.CreateInstance().m_packItemKeyList[i]);
            if (item != null)
            {
                zenrelin.ResItem table = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(item.id) as zenrelin.ResItem;
                if (table != null)
                {
                    if (CheckTypeIsUpgradeMaterial((ITEM_TYPE)table.type))
                    {
                        // Adds attr[0] once for each unit held, so 5 units with attr[0] 20 add
                        // 100.
                        for (int j = 0; j < item.num; j++)
                        {
                            all += table.attr[0];//传入的值应是属性值
                        }
                        if (expMap.ContainsKey(table.attr[0]))
                        {
                            expMap[table.attr[0]] += item.num;
                        }
                        else
                        {
                            expMap.Add(table.attr[0], item.num);
                        }
                    }
                }
            }
        }
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CBagData data = GetBagDataByID(m_fuWenBagIDSortList[i]);
            if (data != null && data.m_data != null && data.m_data.m_baseData != null && data.m_data.m_itemInfo != null)
            {
                if (data.m_data.m_itemInfo.quality < 3)
                {
                    // Each bag FuWen counts once, at its full value including its own table exp,
                    // even when its stack holds several copies.
                    int expPro = CalcExpProvide(data.m_data, true);
                    all += expPro;
                    if (expMap.ContainsKey(expPro))
                    {
                        expMap[expPro] += 1;
                    }
                    else
                    {
                        expMap.Add(expPro, 1);
                    }
                }
            }
        }
        if (expMap.Count > 0)
        {
            // The sources are sorted ascending by exp value, so keyList[0].Key is the smallest.
            // With no source at all, minExp stays int.MaxValue and the final test fails whenever
            // needExp is below it.
            List<KeyValuePair<int, int>> keyList = new List<KeyValuePair<int, int>>(expMap);
            keyList.Sort(delegate (KeyValuePair<int, int> kv1, KeyValuePair<int, int> kv2)
            {
                return (kv1.Key - kv2.Key);
            });
            expMap.Clear();
            for (int i = 0; i < keyList.Count; i++)
            {
                expMap.Add(keyList[i].Key, keyList[i].Value);
            }
            minExp = keyList[0].Key;
        }
        zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(ed.m_baseData.m_level);
        float maxExp = levelData.exp * ed.m_itemInfo.costc;
        // needExp starts with what the current level still needs. The loop then adds the cost of
        // every following level whose requirement the account level meets, stopping at the first
        // one it does not meet or at the end of the table.
        float needExp = maxExp - ed.m_baseData.m_exp;
        int level = ed.m_baseData.m_level;
        levelData = GetResFuBenLevel(++level);
        float nextLevelExp = levelData.exp * ed.m_itemInfo.costc;
        while (levelData != null && levelData.level <= CAccMgr.Instance.Level)
        {
            needExp += levelData.exp * ed.m_itemInfo.costc;
            levelData = GetResFuBenLevel(++level);
        }
        if (ed.m_baseData.m_exp + all >= maxExp && minExp <= needExp)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 自动装备

    //给定位置的开孔数
    private List<int> CheckOpenHolesNum(EquipPos pos)
    {
        m_OpenHolesNumlist.Clear();
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                if (data.m_open)
                {
                    m_OpenHolesNumlist.Add(data.m_holeIndex);
                }
            }
        }

        return m_OpenHolesNumlist;
    }
    public int GetOpenHoleNumByPos(EquipPos pos)
    {
        int openNum = 0;
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData item in m_holeMap[pos].Values)
            {
                if (item.m_open)
                {
                    openNum += 1;
                }
            }
        }
        return openNum;
    }
    /// <summary>
    /// Counts holes that are both open and filled. A filled hole that is closed is not counted.
    /// </summary>
    public int GetEquipedHoleNumByPos(EquipPos pos)
    {
        int openNum = 0;
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData item in m_holeMap[pos].Values)
            {
                if (item.m_open && item.m_data != null)
                {
                    openNum += 1;
                }
            }
        }
        return openNum;
    }
    /// <summary>
    /// Finds the hole by attribute type and reports whether it is open and empty. It returns false
    /// when the slot or the type is missing.
    /// </summary>
    public bool CheckHoleOpenAndNotEquipByPosAndType(EquipPos pos, int type)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == type)
                {
                    return m_holeMap[pos][holeEntry.Key].m_open && m_holeMap[pos][holeEntry.Key].m_data == null;
                }
            }
        }
        return false;
    }
    public bool CheckHoleOpenByPosAndType(EquipPos pos, int type)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == type)
                {
                    return m_holeMap[pos][holeEntry.Key].m_open;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns false without equipment or when no open hole takes the item's type, and true when
    /// that hole is empty. Otherwise it runs the auto-equip selection. If this exact id and caseID
    /// is picked, the answer is true unless the hole already holds the same id at the same level.
    /// If it is not picked, the item's total score must be strictly above that of the worn FuWen.
    /// </summary>
    public bool CheckIsBetter(EquipPos pos, CFuWenData fuwenData)
    {
        EquipData data = EquipSys.Instance.GetEquipedEquip((int)pos);
        if (data == null || data.m_tableData == null)
        {
            return false;
        }
        if (fuwenData.m_baseData == null || !CheckHoleOpenByPosAndType(pos, fuwenData.m_baseData.m_attrType))
        {
            return false;
        }
        if (CheckHoleOpenAndNotEquipByPosAndType(pos, fuwenData.m_baseData.m_attrType))
        {
            return true;
        }
        if (m_holeMap.ContainsKey(pos))
        {
            List<CEquipData> equipData = GetAutoEquipAllList(pos);
            for (int i = 0; i < equipData.Count; i++)
            {
                CEquipData item = equipData[i];
                if (item.m_bagData.m_data.m_baseData.m_ID == fuwenData.m_baseData.m_ID && item.m_bagData.m_data.m_baseData.m_caseID == fuwenData.m_baseData.m_caseID)
                {
                    int type = item.m_bagData.m_data.m_baseData.m_attrType;
                    foreach (KeyValuePair<int, CHoleData> holeEntry in GetHoleDataByPos(pos))
                    {
                        if (holeEntry.Value.m_holeIndex == type && holeEntry.Value.m_data.m_baseData.m_ID == fuwenData.m_baseData.m_ID && holeEntry.Value.m_data.m_baseData.m_level == fuwenData.m_baseData.m_level)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            //ad18-10-25 for can wear score is better
            int itemHoldScore = GetFuWenTotalScore(pos, fuwenData, m_holeMap);
            int tableHoldScore = 0;
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == fuwenData.m_baseData.m_attrType)
                {
                    tableHoldScore = GetFuWenTotalScore(pos, holeEntry.Value.m_data, m_holeMap);
                    break;
                }
            }
            if (itemHoldScore > tableHoldScore)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Sorts the shared list by id descending, then caseID ascending, which replaces the score
    /// order set just before. It then takes the first bag FuWen for each open type and sums their
    /// base scores at this slot. The result maps attribute type to key, and the sum is returned
    /// through baseMaxScore.
    /// </summary>
    private Dictionary<int, CFuWenBagID> SelectMaxBaseScoreList(EquipPos pos, ref int baseMaxScore, List<int> openHoleList)
    {
        Dictionary<int, CFuWenBagID> checkMaxList = new Dictionary<int, CFuWenBagID>();
        int checkMaxScore = 0;
        m_fuWenBagIDSortList.Sort(delegate (CFuWenBagID id1, CFuWenBagID id2)
        {
            if (id1.id != id2.id)//ad 18-10-21 for 装备选铭文 按铭文等级排序
            {
                // Higher id first: ids 3002 and 3001 put 3002 ahead.
                return (id2.id - id1.id);
            }
            else
            {
                return id1.caseID - id2.caseID;
            }
        });
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID item = m_fuWenBagIDSortList[i];
            if (checkMaxList.Count > openHoleList.Count)
            {
                break;
            }
            CBagData data = GetBagDataByID(item);
            if (data != null && data.m_data != null && data.m_data.m_baseData != null)
            {
                int attrType = data.m_data.m_baseData.m_attrType;
                if (openHoleList.Contains(attrType))
                {
                    if (!checkMaxList.ContainsKey(attrType))
                    {
                        checkMaxList.Add(attrType, item);
                        EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
                        checkMaxScore += data.m_data.CalculateBaseScoreByPos(pos, equipData);
                    }
                }
            }
        }
        baseMaxScore = checkMaxScore;
        return checkMaxList;
    }
    //ad18-10-28 for 添加修正的重复代码，统一取所有铭文的套装种类的铭文字典
    //Dictionary<id,Dictionary<attrType,aid>>
    private Dictionary<int, Dictionary<int, CFuWenBagID>> GetAllSuitDicFromSortList(List<CFuWenBagID> sortList)
    {
        Dictionary<int, Dictionary<int, CFuWenBagID>> checkTotalList = new Dictionary<int, Dictionary<int, CFuWenBagID>>();
        for (int i = 0; i < sortList.Count; i++)
        {
            //取2.初筛
            CBagData curBagData = GetBagDataByID(sortList[i]);
            if (curBagData != null && curBagData.m_data.m_baseData != null && curBagData.m_data.m_baseData.m_suitID > 0)
            {
                int suitID = curBagData.m_data.m_baseData.m_suitID;
                int attrType = curBagData.m_data.m_baseData.m_attrType;
                if (!checkTotalList.ContainsKey(suitID))
                {
                    Dictionary<int, CFuWenBagID> checkTotalLittleList = new Dictionary<int, CFuWenBagID>();
                    checkTotalLittleList.Add(attrType, sortList[i]);
                    checkTotalList.Add(suitID, checkTotalLittleList);
                }
                else
                {
                    if (!checkTotalList[suitID].ContainsKey(attrType))
                    {
                        checkTotalList[suitID].Add(attrType, sortList[i]);
                    }
                }
            }
        }
        return checkTotalList;
    }
    /// <summary>
    /// Works in three stages. First, one item per open type gives a baseline score. Next, each suit
    /// is scored from its reachable tiers plus the base scores of its members on open types, and a
    /// suit that scores strictly higher replaces the pick with its members only. Last, open types
    /// still empty are filled from the score-sorted list. With types 1–4 open, a suit holding types
    /// 1–3 at 50 each with tier scores 40 and 60 totals 250; if that beats the baseline, type 4 is
    /// filled in the last stage.
    /// </summary>
    private Dictionary<int, CFuWenBagID> SelectMaxScoreList(EquipPos pos, List<int> openHoleList)
    {
        int openHoleNum = openHoleList.Count;
        int checkMaxScore = 0;//一直保持最大得分
        int checkBaseMaxScore = 0;
        Dictionary<int, CFuWenBagID> checkMaxList = new Dictionary<int, CFuWenBagID>();
        Dictionary<int, CFuWenBagID> checkLittleLittleList = new Dictionary<int, CFuWenBagID>();

        //1.技能基本数量达成数
        RefreshAllBagListSortByBaseScore();
        // The copy is taken before SelectMaxBaseScoreList sorts again, so basePreSortList keeps
        // the base-score order while the shared list ends up ordered by id.
        List<CFuWenBagID> basePreSortList = ObjectTool.EasyCopyList(m_fuWenBagIDSortList);
        Dictionary<int, CFuWenBagID> preChooseList = SelectMaxBaseScoreList(pos, ref checkBaseMaxScore, openHoleList);

        checkMaxScore = checkBaseMaxScore;
        checkMaxList = ObjectTool.EasyCopyDic(preChooseList);

        //2.初筛 //ad18-10-29 修改，下一步只允许单一的套装组件获得------------(比如12防御+12生命+12魔法)
        Dictionary<int, Dictionary<int, CFuWenBagID>> checkTotalList = GetAllSuitDicFromSortList(basePreSortList);

        foreach (int suitID in checkTotalList.Keys)
        {
            // Reused as the running total for the suit being examined.
            checkBaseMaxScore = 0;
            // The tier count uses the number of suit members, capped at the number of open holes,
            // even if some of those members' types have no open hole.
            int suitNum = checkTotalList[suitID].Count > openHoleNum ? openHoleNum : checkTotalList[suitID].Count;
            Dictionary<int, CFuWenBagID> suitDict = checkTotalList[suitID];

            //ad18-10-23 套装得分
            //注意点关掉从0开始计算的值
            for (int j = 1; j <= 3; j++)
            {
                zenrelin.ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, j);
                if (item != null && suitNum >= item.condition)
                {
                    checkBaseMaxScore += item.score;
                }
            }

            // Emptied for each suit, which is why a winning suit's picks are copied into
            // checkMaxList rather than kept by reference.
            checkLittleLittleList.Clear();
            foreach (int attrType in suitDict.Keys)
            {
                CBagData curBagData = GetBagDataByID(suitDict[attrType]);
                if (curBagData != null && curBagData.m_data.m_baseData != null && openHoleList.Contains(curBagData.m_data.m_baseData.m_attrType))
                {
                    EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
                    checkBaseMaxScore += curBagData.m_data.CalculateBaseScoreByPos(pos, equipData);
                    checkLittleLittleList.Add(attrType, suitDict[attrType]);
                }
            }

            if (checkBaseMaxScore > checkMaxScore)
            {
                checkMaxScore = checkBaseMaxScore;
                checkMaxList.Clear();
                //改成复制数据   //ad18-10-22 for 点自动装备时不刷新
                checkMaxList = ObjectTool.EasyCopyDic(checkLittleLittleList);
            }
        }
        #region ad18-10-25 for 填补不完整的穿戴铭文,取小值
        // Only runs when fewer types were picked than there are open holes, which happens when the
        // winning suit does not cover every open type.
        if (checkMaxList.Count < openHoleNum)
        {
            List<int> lastNeedHole = new List<int>();

            //获取所有坑位剩余坑的信息
            for (int i = 0; i < openHoleNum; i++)
            {
                lastNeedHole.Add(openHoleList[i]);
            }

            //删除对应脸和坑
            foreach (int holeKey in checkMaxList.Keys)
            {
                // Remove matches keys by value through CFuWenBagID.Equals, so the keys already
                // picked drop out of the candidates.
                basePreSortList.Remove(checkMaxList[holeKey]);
                lastNeedHole.Remove(holeKey);
            }

            // For each open type still empty, takes the first candidate of that type in base-score
            // order.
            for (int i = 0; i < lastNeedHole.Count; i++)
            {
                for (int j = 0; j < basePreSortList.Count; j++)
                {
                    CBagData curBagDataJ = GetBagDataByID(basePreSortList[j]);
                    if (curBagDataJ != null && curBagDataJ.m_data.m_baseData != null)
                    {

                        //获取第一个相同孔洞的铭文
                        if (lastNeedHole[i] == curBagDataJ.m_data.m_baseData.m_attrType)
                        {
                            if (checkMaxList.ContainsKey(lastNeedHole[i]))
                            {
                                checkMaxList[lastNeedHole[i]] = basePreSortList[j];
                            }
                            else
                            {
                                checkMaxList.Add(lastNeedHole[i], basePreSortList[j]);
                            }
                            basePreSortList.RemoveAt(j);
                            j--;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        return checkMaxList;
    }
    private void ResetAutoEquipPara()
    {
        m_selectDic.Clear();
        m_oldEquipedList.Clear();
    }
    /// <summary>
    /// The selection only sees bag entries, so each open, filled hole is first added to the bag.
    /// Its key uses the negated attribute type as caseID, so type 2 gives -2. After the selection,
    /// only picks that are not one of these worn keys become request entries. Each worn key is then
    /// reduced by one and removed at zero, and the shared selection state is cleared.
    /// </summary>
    private List<CEquipData> GetAutoEquipAllList(EquipPos pos)
    {
        //保存4个属性铭文，并添加到背包保存数据
        List<int> openNumList = CheckOpenHolesNum(pos);
        if (m_holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeDataDic = m_holeMap[pos];
            foreach (int holeIndex in holeDataDic.Keys)
            {
                CHoleData holeData = holeDataDic[holeIndex];
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    CFuWenBagID oldEquipedID = ObjectPool.PopObject<CFuWenBagID>();
                    oldEquipedID.Init(holeData.m_data.m_baseData.m_ID, -holeData.m_data.m_baseData.m_attrType);
                    m_oldEquipedList.Add(oldEquipedID);
                    if (m_bagDataDic.ContainsKey(oldEquipedID))
                    {
                        // A second worn copy with the same id and type only raises the count. The
                        // subtraction loop below lowers it once for each list entry.
                        m_bagDataDic[oldEquipedID].m_num += 1;
                    }
                    else
                    {
                        CBagData addBagData = ObjectPool.PopObject<CBagData>();
                        addBagData.Init(holeDataDic[holeIndex].m_data, 1);
                        m_bagDataDic.Add(oldEquipedID, addBagData);
                        m_fuWenBagIDSortList.Add(oldEquipedID);
                    }
                }
            }
            m_selectDic = SelectMaxScoreList(pos, openNumList);
        }
        List<CEquipData> equipData = new List<CEquipData>();
        foreach (int attrType in m_selectDic.Keys)
        {
            // Contains matches by value, so a pick equal to a worn item's key produces no request
            // for that hole.
            if (!m_oldEquipedList.Contains(m_selectDic[attrType]))
            {
                equipUpInfo info = new equipUpInfo();
                info.pos = (int)pos;
                info.index = attrType;
                info.fuwen_id = m_selectDic[attrType].id;
                info.case_id = m_selectDic[attrType].caseID;
                CEquipData newQuip = ObjectPool.PopObject<CEquipData>();
                newQuip.Init(info, GetBagDataByID(m_selectDic[attrType]));
                equipData.Add(newQuip);
            }
        }
        //扣除之前的数据
        for (int i = 0; i < m_oldEquipedList.Count; i++)
        {
            CFuWenBagID bagID = m_oldEquipedList[i];
            if (m_bagDataDic.ContainsKey(bagID))
            {
                m_bagDataDic[bagID].m_num -= 1;
                if (m_bagDataDic[bagID].m_num <= 0)
                {
                    ObjectPool.PushObject(bagID);
                    m_fuWenBagIDSortList.Remove(bagID);

                    ObjectPool.PushObject(m_bagDataDic[bagID]);
                    m_bagDataDic.Remove(bagID);
                }
            }
        }
        ResetAutoEquipPara();
        return equipData;
    }
    /// <summary>
    /// Builds one request entry for a single hole from pooled objects, carrying the bag item's id
    /// and caseID.
    /// </summary>
    private List<CEquipData> GetEquipOneList(EquipPos pos, int attrType, CBagData data)
    {
        List<CEquipData> equipData = new List<CEquipData>();
        equipUpInfo info = ObjectPool.PopObject<equipUpInfo>();
        info.pos = (int)pos;
        info.index = attrType;
        info.fuwen_id = data.m_data.m_baseData.m_ID;
        info.case_id = data.m_data.m_baseData.m_caseID;
        CEquipData newQuip = ObjectPool.PopObject<CEquipData>();
        newQuip.Init(info, data);
        equipData.Add(newQuip);
        return equipData;
    }
    /// <summary>
    /// Empties every hole on the slot, open or closed. The removed data is not pushed back to the
    /// pool.
    /// </summary>
    private void HandleUnEquipAll(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeDataDic = m_holeMap[pos];
            foreach (int holeIdx in holeDataDic.Keys)
            {
                holeDataDic[holeIdx].m_data = null;
            }
        }
    }
    /// <summary>
    /// Finds the hole that takes the bag item's type and pushes its old data to the pool. It then
    /// stores a new pooled CFuWenData with the item's id, level and exp, caseID 0 and this slot. It
    /// returns that data, or null when no hole matches, and bag counts are not changed here.
    /// </summary>
    public CFuWenData Equip(EquipPos pos, CBagData bagData)
    {
        int attrType = bagData.m_data.m_baseData.m_attrType;
        CFuWenData ed = bagData.m_data;
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == attrType)
                {
                    ObjectPool.PushObject(m_holeMap[pos][holeEntry.Key].m_data);

                    CFuWenData data = ObjectPool.PopObject<CFuWenData>();
                    data.Init(ed.m_baseData.m_ID, ed.m_baseData.m_level, ed.m_baseData.m_exp, 0, pos);
                    m_holeMap[pos][holeEntry.Key].m_data = data;
                    return m_holeMap[pos][holeEntry.Key].m_data;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Only drops the hole's data reference. Bag counts are not changed here.
    /// </summary>
    public void UnEquip(EquipPos pos, int attrType)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
            {
                if (holeEntry.Value.m_holeIndex == attrType)
                {
                    m_holeMap[pos][holeEntry.Key].m_data = null;
                    return;
                }
            }
        }
    }
    #endregion
    #region 铭文拖动技能
    private void CheckFuWenDragBuffChange()
    {
    }
    #endregion
    #region 网络消息处理
    private void RegisterNetPushDeal()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_FUWEN_ADD, OnFuWenBagAddPushCallBack);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_FUWEN_DEL, OnFuWenBagDelPushCallBack);
    }
    /// <summary>
    /// The reply rebuilds all state through OnFuWenInfoReqCallBack. The failure callback does
    /// nothing.
    /// </summary>
    public void SendFuWenInfoReq()
    {
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_DATA, null, delegate (tortador.SCPackage msg)
        {
            OnFuWenInfoReqCallBack(msg);
        }, delegate ()
        {

        }, true, false, true);
    }
    /// <summary>
    /// The sound flag is set when any entry carries a nonzero id. listBak holds new equipUpInfo and
    /// CBagData copies that share each entry's CFuWenData. The reply handler works on these copies,
    /// not on the pooled CEquipData objects passed in.
    /// </summary>
    private void SendFuWenEquipBaseReq(List<CEquipData> equipList, Action cb = null)
    {
        bool needSound = false;
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        msg.fuwenEquipUpReq = new tortador.CSfuwenEquipUpReq();
        for (int i = 0; i < equipList.Count; i++)
        {
            msg.fuwenEquipUpReq.equipUp.Add(equipList[i].m_equipInfo);
            if (equipList[i].m_equipInfo.fuwen_id != 0)
            {
                needSound = true;
            }
        }
        List<CEquipData> listBak = new List<CEquipData>();
        for (int i = 0; i < equipList.Count; i++)
        {
            equipUpInfo equipUpInfo = new equipUpInfo();
            equipUpInfo.case_id = equipList[i].m_equipInfo.case_id;
            equipUpInfo.pos = equipList[i].m_equipInfo.pos;
            equipUpInfo.index = equipList[i].m_equipInfo.index;
            equipUpInfo.fuwen_id = equipList[i].m_equipInfo.fuwen_id;
            CBagData bagData = new CFuWenSys.CBagData();
            bagData.m_data = equipList[i].m_bagData.m_data;
            bagData.m_item = equipList[i].m_bagData.m_item;
            bagData.m_num = equipList[i].m_bagData.m_num;
            CEquipData equipData = new CEquipData(equipUpInfo, bagData);
            listBak.Add(equipData);
        }
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_UP, msg, delegate (tortador.SCPackage msgInfo)
        {
            OnFuWenEquipUpCallBack(msgInfo, listBak);
            if (needSound == true)
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Equip_Gem, null);
            }
            if (cb != null)
            {
                cb();
            }
        }, delegate ()
        {

        }, true, false, true);
    }
    /// <summary>
    /// Looks up the bag stack by the item's id and caseID. One tip text is shown when the item is
    /// not in the bag, and another when the hole for attrType is closed; otherwise a single equip
    /// request is sent.
    /// </summary>
    public void SendFuWenEquipOneReq(EquipPos pos, int attrType, CFuWenData data, Action cb = null)
    {
        CFuWenBagID bagID = ObjectPool.PopObject<CFuWenBagID>();
        bagID.Init(data.m_baseData.m_ID, data.m_baseData.m_caseID);
        CBagData bagData = GetBagDataByID(bagID);
        if (bagData != null && bagData.m_data != null && bagData.m_data.m_baseData != null)
        {
            List<CEquipData> equipData = GetEquipOneList(pos, attrType, bagData);
            if (CheckHoleOpenByPosAndType(pos, attrType))
            {
                SendFuWenEquipBaseReq(equipData, cb);
            }
            else
            {
                this.ShowWindowTips(TextData.GetText(185047));
            }
        }
        else
        {
            this.ShowWindowTips(TextData.GetText(185048));
        }
    }
    /// <summary>
    /// Runs the auto-equip selection for the slot and sends every resulting entry as one request.
    /// The list may be empty when every pick is already worn.
    /// </summary>
    public void SendFuWenAutoAllEquipReq(EquipPos pos, Action cb = null)
    {
        //保存4个属性铭文，并添加到背包保存数据
        List<CEquipData> equipData = GetAutoEquipAllList(pos);

        SendFuWenEquipBaseReq(equipData, cb);
    }
    /// <summary>
    /// is_all is 1 to empty the whole slot and 0 for a single type. OnFuWenEquipDownCallBack
    /// receives the same values to update the local holes.
    /// </summary>
    private void SendFuWenUnEquipBaseReq(EquipPos pos, int attrType, int isAll = 0, Action cb = null)
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        msg.fuwenEquipDownReq = new tortador.CSfuwenEquipDownReq();
        msg.fuwenEquipDownReq.pos = (int)pos;
        msg.fuwenEquipDownReq.index = attrType;
        msg.fuwenEquipDownReq.is_all = isAll;

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_DOWN, msg, delegate (tortador.SCPackage msgInfo)
        {
            OnFuWenEquipDownCallBack(msgInfo, pos, attrType, isAll);
            if (cb != null)
            {
                cb();
            }
        }, delegate ()
        {

        }, true, false, true);
    }
    public void SendFuWenAutoUnEquipAll(EquipPos pos, Action cb = null)
    {
        SendFuWenUnEquipBaseReq(pos, 0, 1, cb);
    }
    public void SendFuWenUnEquipOne(EquipPos pos, int attrType, Action cb = null)
    {
        SendFuWenUnEquipBaseReq(pos, attrType, 0, cb);
    }
    /// <summary>
    /// Sends the target FuWen together with the pack items and FuWens to be consumed. On success,
    /// cb receives the updated data, or null when the reply could not be applied.
    /// </summary>
    public void SendFuWenLevelUpReq(EquipPos pos, int index, CFuWenData data, List<tortador.BagItem> bagList, List<tortador.FuwenItem> fuwenList, Action<CFuWenData> cb)
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        msg.fuwenStrengthReq = new tortador.CSfuwenStrengthReq();
        msg.fuwenStrengthReq.pos = (int)pos;
        msg.fuwenStrengthReq.index = index;
        msg.fuwenStrengthReq.fuwen_id = data.m_baseData.m_ID;
        msg.fuwenStrengthReq.case_id = data.m_baseData.m_caseID;
        for (int i = 0; i < bagList.Count; i++)
        {
            msg.fuwenStrengthReq.items.Add(bagList[i]);
        }
        for (int i = 0; i < fuwenList.Count; i++)
        {
            msg.fuwenStrengthReq.fuwens.Add(fuwenList[i]);
        }
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_STRENGTH, msg, delegate (tortador.SCPackage msgInfo)
        {
            CFuWenData newData = OnFuWenLevelUpCallBack(msgInfo, pos, index, data);
            if (cb != null)
            {
                cb(newData);
            }
        }, delegate ()
        {

        }, true, false, true);
    }
    /// <summary>
    /// The compose field is sent as the item id plus 10. On success only the top red-point event is
    /// raised and cb runs, and failCB runs from the request's failure callback.
    /// </summary>
    public void SendUnEquipFuWenComposeReq(CFuWenData data, bool useDiamond, bool composeAll, Action cb = null, Action failCB = null)
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        msg.fuwenComposeUnequip = new tortador.CSFuwenComposeUnequipReq();
        msg.fuwenComposeUnequip.compose = data.m_itemInfo.ID + 10;
        msg.fuwenComposeUnequip.use_diamond = useDiamond;
        msg.fuwenComposeUnequip.all = composeAll;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_UNEQUIP, msg, delegate (tortador.SCPackage msgInfo)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
            if (cb != null)
            {
                cb();
            }
        }, delegate ()
        {
            if (failCB != null)
            {
                failCB();
            }
        }, true, false, true);
    }
    /// <summary>
    /// The slot and attribute type come from the worn data. On success, newFuWen is equipped into
    /// that slot locally through OnFuWenEquipComposeCallBack.
    /// </summary>
    public void SendEquipFuWenComposeReq(CFuWenData data, CBagData newFuWen, bool useDiamond, bool composeAll, Action cb = null, Action failCB = null)
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        msg.fuwenComposeEquip = new tortador.CSFuwenComposeEquipReq();
        msg.fuwenComposeEquip.compose = data.m_itemInfo.ID + 10;
        msg.fuwenComposeEquip.pos = (int)data.m_pos;
        msg.fuwenComposeEquip.index = data.m_baseData.m_attrType;
        msg.fuwenComposeEquip.use_diamond = useDiamond;
        msg.fuwenComposeEquip.all = composeAll;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_EQUIP, msg, delegate (tortador.SCPackage msgInfo)
        {
            OnFuWenEquipComposeCallBack(data.m_pos, newFuWen);
            if (cb != null)
            {
                cb();
            }
        }, delegate ()
        {
            if (failCB != null)
            {
                failCB();
            }
        }, true, false, true);
    }
    #endregion
    #region 网络包处理回调
    /// <summary>
    /// Rebuilds the holes from the table even when the body is missing, then places the worn items.
    /// After that it replaces the bag: FuWens one per entry, so repeated keys build up counts, then
    /// pack items, then a re-sync of materials from the pack.
    /// </summary>
    public void OnFuWenInfoReqCallBack(tortador.SCPackage msg)
    {
        m_dataUpdate = true;
        InitHoleMap(m_holeMap);
        tortador.SCfuwenInfoRsp body = msg.body.fuwenInfoRsp;
        if (body != null)
        {
            //加载佩戴铭文信息
            for (int i = 0; i < body.equipInfo.Count; i++)
            {
                tortador.fuwenPosInfo item = body.equipInfo[i];
                AddItemToHoleMap(m_holeMap, item.pos, item.index, item.fuwen_id, item.level, item.exp, item.case_id);
            }
            //加载背包铭文信息
            m_bagDataDic.Clear();
            m_fuWenBagIDSortList.Clear();
            for (int i = 0; i < body.unequipInfo.Count; i++)
            {
                tortador.fuwenPosInfo item = body.unequipInfo[i];
                AddItemToBagDic(item.fuwen_id, item.level, item.exp, item.case_id);
            }
            //添加道具合成碎片信息
            for (int i = 0; i < body.items.Count; i++)
            {
                AddItemToBagDic(body.items[i]);
            }
            GetFuWenFragmentFromBag();
            CheckFuWenDragBuffChange();
        }
    }
    /// <summary>
    /// Pack items are added by their counts, while FuWens are added one per entry under their own
    /// id and caseID.
    /// </summary>
    private void OnFuWenBagAddPushCallBack(tortador.SCPackage msg)
    {
        m_dataUpdate = true;
        tortador.SCfuwenAddPush body = msg.body.fuwenAddPush;
        if (body != null)
        {
            for (int i = 0; i < body.items.Count; i++)
            {
                AddItemToBagDic(body.items[i]);
            }
            for (int i = 0; i < body.fuwens.Count; i++)
            {
                tortador.FuwenItem fuwenItem = body.fuwens[i];
                AddItemToBagDic(fuwenItem.fuwen_id, fuwenItem.level, fuwenItem.exp, fuwenItem.case_id);
            }

            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag);
        }
    }
    /// <summary>
    /// Items are removed by their counts under caseID 0, and FuWens one at a time by id and caseID.
    /// </summary>
    private void OnFuWenBagDelPushCallBack(tortador.SCPackage msg)
    {
        m_dataUpdate = true;
        tortador.SCfuwenDelPush body = msg.body.fuwenDelPush;
        if (body != null)
        {
            for (int i = 0; i < body.items.Count; i++)
            {
                RemoveItemFromBagDic(body.items[i]);
            }
            for (int i = 0; i < body.fuwens.Count; i++)
            {
                RemoveItemFromBagDic(body.fuwens[i]);
            }

            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag);
        }
    }
    /// <summary>
    /// Equips each confirmed entry locally, pushes the entry object back to the pool, and finally
    /// empties the list it was given.
    /// </summary>
    private void OnFuWenEquipUpCallBack(tortador.SCPackage msg, List<CEquipData> equipList)
    {
        m_dataUpdate = true;
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_EquipFuWen);
        for (int i = 0; i < equipList.Count; i++)
        {
            Equip((EquipPos)equipList[i].m_equipInfo.pos, equipList[i].m_bagData);
            ObjectPool.PushObject(equipList[i]);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.GemSys);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
        CheckFuWenDragBuffChange();
        equipList.Clear();
    }
    /// <summary>
    /// Applies the unequip locally, for the whole slot or for one type, and raises the combat-value
    /// and red-point events.
    /// </summary>
    private void OnFuWenEquipDownCallBack(tortador.SCPackage msg, EquipPos pos, int attrType, int isAll = 0)
    {
        m_dataUpdate = true;
        if (isAll == 1)
        {
            HandleUnEquipAll(pos);
        }
        else
        {
            UnEquip(pos, attrType);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.GemSys);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
        CheckFuWenDragBuffChange();
    }
    /// <summary>
    /// For a bag item, the reply may carry a new case_id. In that case the old key loses one copy
    /// and a stack is added with the new level and exp; for example, id 2001 moves from caseID 4 to
    /// caseID 7. When the key is unchanged, the stack is updated in place. For a worn item, the
    /// hole whose type equals index is updated. Writes made in place refresh neither m_levelInfo
    /// nor the score cache.
    /// </summary>
    private CFuWenData OnFuWenLevelUpCallBack(tortador.SCPackage msg, EquipPos pos, int index, CFuWenData data)
    {
        m_dataUpdate = true;
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_UpFuWen);
        tortador.SCfuwenStrengthRsp body = msg.body.fuwenStrengthRsp;
        if (body != null)
        {
            if (pos == EquipPos.None)
            {
                CFuWenBagID oldID = new CFuWenBagID(data.m_baseData.m_ID, data.m_baseData.m_caseID);
                CFuWenBagID newID = new CFuWenBagID(data.m_baseData.m_ID, body.case_id);
                if (!oldID.Equals(newID))
                {
                    if (m_bagDataDic.ContainsKey(oldID))
                    {
                        RemoveFromBagDic(oldID);
                    }
                    CBagData addBagData = AddItemToBagDic(data.m_baseData.m_ID, body.level, body.exp, body.case_id);
                    RefreshAllBagListSortByDefalut();
                    return addBagData.m_data;
                }
                else if (m_bagDataDic.ContainsKey(newID))
                {
                    m_bagDataDic[newID].m_data.m_baseData.m_level = body.level;
                    m_bagDataDic[newID].m_data.m_baseData.m_exp = body.exp;
                    return m_bagDataDic[newID].m_data;
                }
                else
                {
                    CBagData addBagData = AddItemToBagDic(data.m_baseData.m_ID, body.level, body.exp, body.case_id);
                    RefreshAllBagListSortByDefalut();
                    return addBagData.m_data;
                }
            }
            else
            {
                if (m_holeMap.ContainsKey(pos))
                {
                    foreach (KeyValuePair<int, CHoleData> holeEntry in m_holeMap[pos])
                    {
                        if (holeEntry.Value.m_holeIndex == index)
                        {
                            m_holeMap[pos][holeEntry.Key].m_data.m_baseData.m_level = body.level;
                            m_holeMap[pos][holeEntry.Key].m_data.m_baseData.m_exp = body.exp;
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.GemSys);
                            return m_holeMap[pos][holeEntry.Key].m_data;
                        }
                    }
                }
            }

        }
        return null;
    }
    /// <summary>
    /// Equips the composed FuWen into the slot and keeps the new hole data in m_select_composeItem.
    /// </summary>
    private void OnFuWenEquipComposeCallBack(EquipPos pos, CBagData data)
    {
        m_dataUpdate = true;
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_ComposeFuWen);
        m_select_composeItem = Equip(pos, data);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.GemSys);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
    }
    #endregion
    #region 从背包数据按类型存入对应的数据容器中
    /// <summary>
    /// First drops every material entry from both containers, then re-adds the pack's material
    /// items that have a positive count, under key (id, 0). Because the removal comes first, the
    /// branch for an existing key only runs when the pack list holds the same id twice.
    /// </summary>
    public void GetFuWenFragmentFromBag()
    {
        List<CFuWenBagID> removeList = new List<CFuWenBagID>();
        foreach (CFuWenBagID item in m_bagDataDic.Keys)
        {
            if (m_bagDataDic[item].m_data.m_itemInfo != null && m_bagDataDic[item].m_data.m_itemInfo.type == ((int)ITEM_TYPE.TYPE_MATERIAL))
            {
                removeList.Add(item);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            CFuWenBagID bagID = removeList[i];
            m_fuWenBagIDSortList.Remove(bagID);
            m_bagDataDic.Remove(bagID);
        }

        TortaDorList<zenrelin.ResItem> itemInfoList = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            //只有物品类型是铭文材料时才保存
            if (itemInfoList[i].type == (int)ITEM_TYPE.TYPE_MATERIAL)
            {
                // Assumes GetItemByID returns an item for every id listed in the pack.
                int itemNum = PackSys.CreateInstance().GetItemByID(itemInfoList[i].ID).num;
                CBagData bagData = new CBagData(itemInfoList[i].ID, itemNum);
                CFuWenBagID bagID = new CFuWenBagID(itemInfoList[i].ID, 0);
                if (!m_bagDataDic.ContainsKey(bagID))
                {
                    if (itemNum > 0)
                    {
                        m_fuWenBagIDSortList.Add(bagID);
                        m_bagDataDic.Add(bagID, bagData);
                    }
                }
                else
                {
                    if (itemNum > 0)
                    {
                        m_bagDataDic[bagID].m_num = itemNum;
                    }
                    else
                    {
                        m_fuWenBagIDSortList.Remove(bagID);
                        m_bagDataDic.Remove(bagID);
                    }
                }
            }
        }
    }
    #endregion
    #region 增加或者删除铭文  从背包
    /// <summary>
    /// Creates a pooled hole for the slot and type and forces it open whatever the level is. A slot
    /// missing from the map is created with the attribute type as its key. Otherwise the key comes
    /// from Instance.GetHoleIndex, which searches Instance's own map rather than holeMap, and -1
    /// drops the item. The keys agree when both maps were built by InitHoleMap from the same table.
    /// </summary>
    public static void AddItemToHoleMap(Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap, int iPos, int attrType, int id, int level = 0, int exp = 0, int caseID = 0)
    {
        EquipPos pos = (EquipPos)iPos;
        CHoleData addHoleData = ObjectPool.PopObject<CHoleData>();
        addHoleData.Init(attrType, id, level, exp, caseID, pos);
        addHoleData.m_open = true;
        if (!holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> tmpHole = new Dictionary<int, CHoleData>();
            tmpHole.Add(attrType, addHoleData);
            holeMap.Add(pos, tmpHole);
        }
        else
        {
            int index = Instance.GetHoleIndex(pos, attrType);
            if (index == -1)
            {
                return;
            }
            if (!holeMap[pos].ContainsKey(index))
            {
                holeMap[pos].Add(index, addHoleData);
            }
            else
            {
                holeMap[pos][index] = addHoleData;
            }

        }
    }
    /// <summary>
    /// Takes a new stack and key from the pool each time. If the key already exists, the stored
    /// stack's count goes up by one. The returned CBagData is then the new one, which is not stored
    /// in the dictionary.
    /// </summary>
    private CBagData AddItemToBagDic(int id, int level = 0, int exp = 0, int caseID = 0)
    {
        CBagData addBagData = ObjectPool.PopObject<CBagData>();
        addBagData.Init(id, 1, level, exp, caseID);
        CFuWenBagID bagID = ObjectPool.PopObject<CFuWenBagID>();
        bagID.Init(id, caseID);
        if (!m_bagDataDic.ContainsKey(bagID))
        {
            m_fuWenBagIDSortList.Add(bagID);
            m_bagDataDic.Add(bagID, addBagData);
        }
        else
        {
            m_bagDataDic[bagID].m_num += 1;
        }
        return addBagData;
    }
    /// <summary>
    /// Material items use caseID 0, and an existing stack's count grows by the item's num.
    /// </summary>
    private void AddItemToBagDic(tortador.BagItem bagItem)
    {
        CBagData addBagData = ObjectPool.PopObject<CBagData>();
        addBagData.Init(bagItem.id, bagItem.num);
        CFuWenBagID bagID = ObjectPool.PopObject<CFuWenBagID>();
        bagID.Init(bagItem.id, 0);
        if (!m_bagDataDic.ContainsKey(bagID))
        {
            m_fuWenBagIDSortList.Add(bagID);
            m_bagDataDic.Add(bagID, addBagData);
        }
        else
        {
            m_bagDataDic[bagID].m_num += bagItem.num;
        }
    }
    private void RemoveItemFromBagDic(tortador.BagItem bagItem)
    {
        CFuWenBagID bagID = ObjectPool.PopObject<CFuWenBagID>();
        bagID.Init(bagItem.id, 0);
        RemoveFromBagDic(bagID, bagItem.num);
    }
    private void RemoveItemFromBagDic(tortador.FuwenItem item)
    {
        CFuWenBagID bagID = ObjectPool.PopObject<CFuWenBagID>();
        bagID.Init(item.fuwen_id, item.case_id);
        RemoveFromBagDic(bagID);
    }
    /// <summary>
    /// This subtracts removeNum, by default one. At zero or below, the key and data go back to the pool
    /// and leave both the dictionary and the sort list. A missing key does nothing.
    /// </summary>
    private void RemoveFromBagDic(CFuWenBagID bagID, int removeNum = 1)
    {
        if (m_bagDataDic.ContainsKey(bagID))
        {
            m_bagDataDic[bagID].m_num -= removeNum;
            if (m_bagDataDic[bagID].m_num <= 0)
            {
                ObjectPool.PushObject(bagID);
                m_fuWenBagIDSortList.Remove(bagID);
                ObjectPool.PushObject(m_bagDataDic[bagID]);
                m_bagDataDic.Remove(bagID);
            }
        }
    }
    #endregion
    #region 铭文操作
    /// <summary>
    /// 检测铭文碎片是否可以合成铭文
    /// </summary>
    /// <returns></returns>
    public bool CheckFragCompoundRedPoint()
    {
        if (m_isClickCompound)
        {
            return false;
        }
        foreach (CBagData bagData in m_bagDataDic.Values)
        {
            if (CheckFragCanCompound(bagData.m_data, bagData.m_num))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Only material fragments qualify. A recipe matches when one of its costs is this fragment and
    /// that cost's num is at most the count held; every other cost must then be covered by the
    /// pack. With costs of 10 fragments and 500 of another item, holding 12 fragments and 400 of it
    /// fails, while 600 passes.
    /// </summary>
    public static bool CheckFragCanCompound(CFuWenData wbi, int num)
    {
        if (wbi == null)
        {
            return false;
        }
        if (wbi.m_baseData != null || wbi.m_itemInfo == null)
        {
            return false;
        }
        else
        {
            if (wbi.m_itemInfo.type != ((int)ITEM_TYPE.TYPE_MATERIAL))
            {
                return false;
            }
        }
        Dictionary<object, ProtoBuf.IExtensible> composeList = ResourceSys.Instance.GetTable<zenrelin.ResComposeList>();
        foreach (ProtoBuf.IExtensible item in composeList.Values)
        {
            zenrelin.Compose compose = item as zenrelin.Compose;
            if (compose != null)
            {
                bool satisfyDebrisCostNum = false;
                for (int i = 0; i < compose.cost.Count; i++)
                {
                    if (compose.cost[i].id == wbi.m_itemInfo.ID && compose.cost[i].num <= num)
                    {
                        satisfyDebrisCostNum = true;
                    }
                }
                if (satisfyDebrisCostNum)
                {
                    bool canCompose = true;
                    for (int i = 0; i < compose.cost.Count; i++)
                    {
                        if (compose.cost[i].id != wbi.m_itemInfo.ID)
                        {
                            if (PackSys.CreateInstance().GetItemByID(compose.cost[i].id).num < compose.cost[i].num)
                            {
                                canCompose = false;
                                break;
                            }
                        }
                    }
                    if (canCompose)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public CFuWenData m_select_composeItem
    {
        get
        {
            return _m_select_composeItem;
        }
        set
        {
            this._m_select_composeItem = value;
        }
    }
    /// <summary>
    /// Adds each stack of this id once for every copy held, across all caseIDs. Stacks (id, 0)
    /// holding 2 and (id, 5) holding 1 give three entries, which are the same stack objects
    /// repeated.
    /// </summary>
    public List<CBagData> GetSameIDListFromBag(int id)
    {
        List<CBagData> list = new List<CBagData>();
        foreach (CFuWenBagID item in m_bagDataDic.Keys)
        {
            if (item.id == id)
            {
                for (int i = 0; i < m_bagDataDic[item].m_num; i++)
                {
                    list.Add(m_bagDataDic[item]);
                }
            }
        }
        return list;
    }
    public bool CheckBagFuWenCanCompose()
    {
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CFuWenBagID bagID = m_fuWenBagIDSortList[i];
            CBagData data = GetBagDataByID(bagID);
            if (CheckFuWenCanCompose(data))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Needs at least 3 copies in the stack and a gemlevel different from the limit level.
    /// </summary>
    public bool CheckFuWenCanCompose(CBagData bagItem)
    {
        if (bagItem != null && (bagItem.m_item.gemlevel != m_fuwenLimitLevel && bagItem.m_num >= 3))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Needs a composable FuWen, and enough of the recipe's last cost in the pack when the recipe
    /// has more than one cost. It also needs copies of the same id: 3 in the bag, or 2 when the
    /// item itself is worn.
    /// </summary>
    public bool CheckFuWenCanCompose(CFuWenData item)
    {
        if (CheckFuWenComposeAvailable(item))
        {
            zenrelin.Compose compose = CombainWindow.GetComposeFuWenByDebrisID(item.m_itemInfo.ID);
            int costCount = compose.cost.Count;
            if ((costCount > 1) && (PackSys.CreateInstance().GetItemByID(compose.cost[costCount - 1].id).num >= compose.cost[costCount - 1].num))//ad18-11-19 for 放置钱钱不够的情况下被误判
            {
                List<CBagData> list = GetSameIDListFromBag(item.m_baseData.m_ID);
                if (list.Count >= 3 || (item.m_pos != EquipPos.None && list.Count >= 2))//装备上的是3<=背包的2
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// True only when the item has a row and its gemlevel is below the limit level.
    /// </summary>
    public bool CheckFuWenCanComposeAvailable(WeaponBagItem bagItem)
    {
        if ((bagItem).m_item != null)
        {
            if ((bagItem).m_item.gemlevel >= m_fuwenLimitLevel)
            {
                return false;
            }
            else
            { return true; }
        }
        return false;
    }
    /// <summary>
    /// Needs a FuWen of quality at least 20 that has a compose recipe for its item id.
    /// </summary>
    public static bool CheckFuWenComposeAvailable(CFuWenData item)
    {
        if (CheckFuWenAvailable(item))
        {
            if (item.m_baseData.m_quality >= 20 && CombainWindow.GetComposeFuWenByDebrisID(item.m_itemInfo.ID) != null)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Sums the exp each stack would give without its own table exp, so a fresh level-0 item
    /// contributes 0.
    /// </summary>
    public static int CalExpProvide(List<CBagData> list)
    {
        int totalExp = 0;
        for (int i = 0; i < list.Count; i++)
        {
            totalExp += CalcExpProvide(list[i].m_data, false);
        }
        return totalExp;
    }
    /// <summary>
    /// Returns the exp left after applying the listed stacks to item. It returns 0 for a missing
    /// item, and also when the total is 0 or less.
    /// </summary>
    public static int CheckFuWenComposeExpOverFlowNum(CFuWenData item, List<CBagData> list)
    {
        if (item == null || item.m_itemInfo == null)
        {
            return 0;
        }
        int totalexp = CalExpProvide(list);
        int remainExp = 0;
        GetFuWenLevelByAddExp(item, totalexp, ref remainExp);
        return remainExp;
    }

    /// <summary>
    /// Returns the ID field of the level row reached after adding exp, and puts the leftover in
    /// remainExp. Level 1 needing 100 with 30 held plus 150: 70 fills level 1 and leaves 80. Row 2
    /// costs 100 and leaves -20, so the level steps back to 2 and remainExp is -20. A negative
    /// remainder is the exp still missing for the next level. Inputs of 0 or less return 0 without
    /// setting remainExp.
    /// </summary>
    public static int GetFuWenLevelByAddExp(CFuWenData ed, int exp, ref int remainExp)
    {
        if (ed == null || ed.m_itemInfo == null)
        {
            return 0;
        }
        if (exp <= 0)
        {
            return 0;
        }
        int level = ed.m_baseData.m_level;
        zenrelin.ResFuWenLevel levelData = GetResFuBenLevel(level);
        if (levelData == null) return 0;
        float maxExp = levelData.exp * ed.m_itemInfo.costc;
        int needExp = 0;
        needExp = (int)maxExp - ed.m_baseData.m_exp;
        exp -= needExp;
        level++;
        while (exp > 0)
        {
            levelData = GetResFuBenLevel(level);
            // The end of the table or a level above the player's level stops the climb. One step is
            // undone and its cost is added back to exp, so remainExp holds the exp that exceeds
            // what the table and the player's level allow.
            if (levelData == null || levelData.level > CAccMgr.Instance.Level)
            {
                level--;
                levelData = GetResFuBenLevel(level);
                maxExp = levelData.exp * ed.m_itemInfo.costc;
                exp += (int)maxExp;
                break;
            }
            maxExp = levelData.exp * ed.m_itemInfo.costc;
            exp -= (int)maxExp;
            level++;
        }
        if (exp < 0)
        {
            level--;
        }
        levelData = GetResFuBenLevel(level);
        remainExp = exp;
        return levelData.ID;
    }
    #endregion
    #region new HeroHold RedPoint
    /// <summary>
    /// Returns the cached flag while neither dirty flag is set. A level change alone keeps an
    /// existing red point and only clears its flag. Otherwise the check is redone over slots 1 to
    /// 10, by hole state or by compose of worn items, and then over compose in the bag.
    /// </summary>
    public bool CheckRedPoint()
    {
        if (!m_dataUpdate && !m_levelUpdate)
        {
            return m_isHasRedPoint;
        }
        if (m_levelUpdate && !m_dataUpdate && m_isHasRedPoint)
        {
            m_levelUpdate = false;
            return m_isHasRedPoint;
        }
        m_dataUpdate = false;
        m_levelUpdate = false;
        m_isHasRedPoint = false;
        for (int i = 1; i < 11; i++)//等级不同的时候，需要计算全部的
        {
            if (CheckRedPoint((EquipPos)i) || CheckFuWenCanCompose((EquipPos)i))
            {
                m_isHasRedPoint = true;
                break;
            }
        }
        if (!m_isHasRedPoint)
        {
            if (CheckBagFuWenCanCompose())
            {
                m_isHasRedPoint = true;
            }
        }
        return m_isHasRedPoint;
    }
    /// <summary>
    /// hole is a dictionary key, and m_holeMap[pos] is indexed without a check, so the slot must be
    /// in the map. An open, empty hole is marked when the bag holds a FuWen of its type. A filled
    /// hole is marked when a better item exists, or when its exact key has 2 or more copies in the
    /// bag below the limit level.
    /// </summary>
    public bool CheckRedPoint(EquipPos pos, int hole)
    {
        if (!EquipSys.Instance.CheckHasEquipInPos(pos))
        {
            return false;
        }
        if (m_holeMap[pos].ContainsKey(hole))
        {
            CHoleData data = m_holeMap[pos][hole];
            if (data.m_open)
            {
                if (data.m_data == null)
                {
                    //开启并无装备时
                    //检测背包中是否有可装备铭文
                    foreach (KeyValuePair<CFuWenBagID, CBagData> kv in m_bagDataDic)
                    {
                        if (kv.Value.m_data.m_baseData != null && kv.Value.m_data.m_baseData.m_attrType == data.m_holeIndex)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //开启并有装备时
                    //检测是否有属性更好的铭文
                    if (CheckBetterFuWenCanEquipByPosAndHole(pos, hole))
                    {
                        return true;
                    }
                    //检测同种铭文数量是否超过1，是则可合成
                    CBagData bagData = GetBagDataByID(new CFuWenBagID(data.m_data.m_baseData.m_ID, data.m_data.m_baseData.m_caseID));
                    if (bagData != null)
                    {
                        if (bagData.m_item.gemlevel < m_fuwenLimitLevel && bagData.m_num >= 2)
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                return false;//不开启就不用判断
            }
        }
        return false;
    }
    /// <summary>
    /// An open, empty hole is marked when the bag holds a FuWen of its type. For every open hole,
    /// CheckBetterFuWenCanEquipByPos is also called, and it reruns the auto-equip selection for the
    /// whole slot each time.
    /// </summary>
    public bool CheckRedPoint(EquipPos pos)
    {
        if (!EquipSys.Instance.CheckHasEquipInPos(pos) || !m_holeMap.ContainsKey(pos))
        {
            return false;
        }
        foreach (KeyValuePair<int, CHoleData> hole in m_holeMap[pos])
        {
            if (!hole.Value.m_open) continue;
            CHoleData data = hole.Value;
            if (data.m_data == null)
            {
                //开启并无装备时
                //检测背包中是否有可装备铭文
                foreach (KeyValuePair<CFuWenBagID, CBagData> kv in m_bagDataDic)
                {
                    if (kv.Value.m_data.m_baseData != null && data.m_holeIndex == kv.Value.m_data.m_baseData.m_attrType)
                    {
                        return true;
                    }
                }
            }
            if (CheckBetterFuWenCanEquipByPos(pos))
            {
                return true;
            }
        }
        return false;
    }
    //相同铭文的红点判定
    public bool CheckFuWenCanCompose(EquipPos pos)
    {
        if (!EquipSys.Instance.CheckHasEquipInPos(pos) || this.m_holeMap == null || !this.m_holeMap.ContainsKey(pos))
        {
            return false;
        }
        //遍历某个装备上的铭文
        //ad18-11-9 for fix------当hero切换时holeMap字段已经搞错
        foreach (KeyValuePair<int, CHoleData> hole in this.m_holeMap[pos])
        {
            if (hole.Value == null || !hole.Value.m_open || hole.Value.m_data == null || hole.Value.m_data.m_baseData == null) continue;
            CHoleData data = hole.Value;
            //检测同种铭文数量是否超过1，是则可合成
            CBagData bagData = GetBagDataByID(new CFuWenBagID(data.m_data.m_baseData.m_ID, data.m_data.m_baseData.m_caseID));
            if (bagData != null)
            {
                if (bagData.m_item.gemlevel < m_fuwenLimitLevel && bagData.m_num >= 2)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Adds each slot only once. ResetData empties the list.
    /// </summary>
    public void AddTouchedPosForRedPoint(EquipPos pos)
    {
        if (!m_touchedPosList.Contains(pos))
        {
            m_touchedPosList.Add(pos);
        }
    }
    public bool CheckRedPointTotal()
    {
        return CheckRedPoint();
    }
    public bool CheckRedPointForPos(EquipPos pos)
    {
        return CheckRedPoint(pos);
    }
    /// <summary>
    /// Stops at the first slot where a better pick exists.
    /// </summary>
    public bool CheckBetterFuWenCanEquipForAll()
    {
        bool isCan = false;
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            isCan |= CheckBetterFuWenCanEquipByPos(pos);
            if (isCan) break;
        }
        return isCan;
    }
    public bool CheckEquipedFuWenCanLevelForAll()
    {
        bool isCan = false;
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            isCan |= CheckEquipedFuWenCanLevelByPos(pos);
            if (isCan) break;
        }
        return isCan;
    }
    //检测某个装备上的铭文是否可升级
    private bool CheckEquipedFuWenCanLevelByPos(EquipPos pos)
    {
        if (m_touchedPosList.Contains(pos))
        {
            return false;
        }
        if (m_holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeDataDic = m_holeMap[pos];
            foreach (int holeIdx in holeDataDic.Keys)
            {
                CHoleData data = holeDataDic[holeIdx];
                if (data.m_open && data.m_data != null && data.m_data.m_baseData != null)
                {
                    return CheckCanUpgradeLevelUp(data.m_data);
                }
            }
        }
        return false;
    }
    //检测某个装备上的某个孔洞的铭文是否有个更好的铭文
    public bool CheckBetterFuWenCanEquipByPosAndHole(EquipPos pos, int hole)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            if (m_holeMap[pos].ContainsKey(hole))
            {
                CHoleData data = m_holeMap[pos][hole];
                if (data.m_open && data.m_data != null && data.m_data.m_baseData != null)
                {
                    List<CEquipData> equipData = GetAutoEquipAllList(pos);
                    for (int i = 0; i < equipData.Count; i++)
                    {
                        CEquipData item = equipData[i];
                        if (item.m_bagData != null && item.m_bagData.m_data != null && item.m_bagData.m_data.m_baseData != null)
                        {
                            if (item.m_bagData.m_data.m_baseData.m_attrType == data.m_holeIndex && item.m_bagData.m_item.gemlevel > data.m_data.m_itemInfo.gemlevel)
                            {
                                return true;
                            }
                        }

                    }
                }
            }
        }
        return false;
    }
    //检测某个装备上的铭文是否有个更好的铭文
    public bool CheckBetterFuWenCanEquipByPos(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            List<CEquipData> equipData = GetAutoEquipAllList(pos);
            Dictionary<int, CHoleData> holeDataDic = m_holeMap[pos];
            foreach (int holeIdx in holeDataDic.Keys)
            {
                if (holeDataDic[holeIdx].m_open)
                    if (equipData.Count > 0)
                    {
                        return true;
                    }
            }
        }
        return false;
    }
    #endregion
    public int GetSelfFuWenDragBuffID()
    {
        return CheckDragBuffID(m_holeMap);
    }
    /// <summary>
    /// Counts worn FuWens in open holes on all slots whose quality is at or above the argument.
    /// With 3 FuWens of quality 20 and 2 of quality 30, asking for 25 gives 2.
    /// </summary>
    public int GetSelfSameQualityFuWenNum(int quality)
    {
        int result = 0;
        Dictionary<int, int> qualityDic = GetSameQualityFuWenDic(m_holeMap);
        foreach (int tmpQuality in qualityDic.Keys)
        {
            if (tmpQuality >= quality)
            {
                result += qualityDic[tmpQuality];
            }
        }
        return result;
    }
    #region 同质铭文拖拽技能
    /// <summary>
    /// When no buff row is found, an empty effect name is passed, which still hides the effect
    /// children already under the root.
    /// </summary>
    public void CheckAndAddSelfFuWenDragBuffFx(Transform trans, float scale = 1.0f)
    {
        if (trans != null)
        {
            zenrelin.ResFuWenNumBuff numBuff = GetResFuWenNumBuff(CheckDragBuffID(m_holeMap));
            if (numBuff != null)
            {
                AddFuWenDragFX(trans, numBuff.fxName, scale);
            }
            else
            {
                AddFuWenDragFX(trans, "", scale);
            }

        }
    }

    #region mine
    /// <summary>
    /// Maps each quality to the number of open, filled holes on every slot whose FuWen has that
    /// quality.
    /// </summary>
    private static Dictionary<int, int> GetSameQualityFuWenDic(Dictionary<EquipPos, Dictionary<int, CHoleData>> hosMap)
    {
        Dictionary<int, int> qualityDic = new Dictionary<int, int>();
        foreach (Dictionary<int, CHoleData> siDic in hosMap.Values)
        {
            foreach (CHoleData data in siDic.Values)
            {
                if (data.m_open && data.m_data != null && data.m_data.m_baseData != null)
                {
                    if (!qualityDic.ContainsKey(data.m_data.m_baseData.m_quality))
                    {
                        qualityDic.Add(data.m_data.m_baseData.m_quality, 1);
                    }
                    else
                    {
                        qualityDic[data.m_data.m_baseData.m_quality] += 1;
                    }
                }
            }
        }
        return qualityDic;
    }

    public static int CheckDragBuffID(Dictionary<EquipPos, Dictionary<int, CHoleData>> hosMap)
    {
        return 0;
    }
    public static zenrelin.ResFuWenNumBuff GetResFuWenNumBuff(int id)
    {
        return null;
    }
    /// <summary>
    /// Under the child Root_node, reuses or creates FuWen_Root at the origin with unit scale and
    /// the target's layer, and hides all of its children. It then shows the child named FxName,
    /// instantiating it on first use. Particle size, speed and gravity are scaled only at that
    /// instantiation, so a later call with another scale reuses the first scaling.
    /// </summary>
    public static void AddFuWenDragFX(Transform trans, string FxName, float scale = 1.0f)
    {
        Transform root_node = TortaDorUITools.GetTrans(trans, "Root_node");
        if (root_node != null)
        {
            Transform fuwenRoot = TortaDorUITools.GetTrans(root_node, "FuWen_Root");
            if (fuwenRoot != null)
            {
                for (int i = 0; i < fuwenRoot.childCount; i++)
                {
                    TortaDorUITools.SetActive(fuwenRoot.GetChild(i), false);
                }
            }
            else
            {
                GameObject goRoot = new GameObject();
                goRoot.name = "FuWen_Root";
                fuwenRoot = goRoot.transform;
                fuwenRoot.parent = root_node;
                fuwenRoot.localPosition = Vector3.zero;
                fuwenRoot.localScale = Vector3.one;
                //ad18-7-9 UI 格式
                NGUITools.SetLayer(goRoot, trans.gameObject.layer);
            }
            Transform fxRoot = TortaDorUITools.GetTrans(fuwenRoot, FxName);
            if (fxRoot == null)
            {
                GameObject fxObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, FxName, RessStorgeType.RST_Never, false);
                if (fxObj != null)
                {
                    fxRoot = fxObj.transform;
                    fxRoot.name = FxName;
                    fxRoot.parent = fuwenRoot;
                    //ad18-7-9 UI 格式
                    NGUITools.SetLayer(fxRoot.gameObject, trans.gameObject.layer);
                    fxRoot.localScale = Vector3.one;
                    fxRoot.localPosition = Vector3.zero;
                    ParticleSystem[] pss = fxRoot.GetComponentsInChildren<ParticleSystem>();
                    for (int i = 0; i < pss.Length; i++)
                    {
                        pss[i].startSize *= scale;
                        pss[i].startSpeed *= scale;
                        pss[i].gravityModifier *= scale;
                    }
                    TortaDorUITools.SetActive(fxRoot, true);
                }
            }
            else
            {
                TortaDorUITools.SetActive(fxRoot, true);
            }
        }
    }
    /// <summary>
    /// Builds a temporary hole map from another player's detail info and returns the effect name of
    /// the resulting buff row, or an empty string when there is none.
    /// </summary>
    public static string CheckDragBuffFxName(tortador.DetailInfo detailInfo)
    {
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap = new Dictionary<EquipPos, Dictionary<int, CHoleData>>();
        InitHoleMap(holeMap);
        if (detailInfo != null)
        {
            for (int i = 0; i < detailInfo.fuwenInfo.Count; i++)
            {
                tortador.fuwenPosInfo posInfo = detailInfo.fuwenInfo[i];
                AddItemToHoleMap(holeMap, posInfo.pos, posInfo.index, posInfo.fuwen_id, posInfo.level, posInfo.exp, posInfo.case_id);
            }
        }
        zenrelin.ResFuWenNumBuff shuxing = GetResFuWenNumBuff(CheckDragBuffID(holeMap));
        if (shuxing != null)
        {
            return shuxing.fxName;
        }
        return "";
    }
    public static void CheckAndAddFuWenDragFx(Transform trans, tortador.DetailInfo detailInfo, float scale = 1.0f)
    {
        string fxName = CheckDragBuffFxName(detailInfo);
        AddFuWenDragFX(trans, fxName, scale);
    }

    #endregion
    #endregion
    #region 资源表数据查找转换
    /// <summary>
    /// These lookups return null when the config row is missing, and callers check for that before
    /// using the result.
    /// </summary>
    public static zenrelin.ResFuWenShuXing GetResFuWenShuXing(int id, int state = 1)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResFuWenShuXingList>(new zenrelin.FuWenShuXingID(id, state)) as zenrelin.ResFuWenShuXing;
    }
    public static zenrelin.ResFuWenTaoZhuang GetResFuBenTaoZhuang(int suitID, int sort)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResFuWenTaoZhuangList>(new zenrelin.FuWenTaoZhuangID(suitID, sort)) as zenrelin.ResFuWenTaoZhuang;
    }
    public static zenrelin.ResFuWenLevel GetResFuBenLevel(int level)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResFuWenLevelList>(level) as zenrelin.ResFuWenLevel;
    }
    #endregion
    #region 类型转换相关功能函数
    /// <summary>
    /// False for null data, for materials (whose m_baseData is null) and for id 0.
    /// </summary>
    public static bool CheckFuWenAvailable(CFuWenData ed)
    {
        return (ed != null && ed.m_baseData != null && ed.m_baseData.m_ID != 0);
    }
    /// <summary>
    /// Compares id, caseID and level. Exp and slot are ignored, and both arguments must carry
    /// m_baseData.
    /// </summary>
    public static bool CheckFuWenEqual(CFuWenData ed1, CFuWenData ed2)
    {
        return (ed1.m_baseData.m_ID == ed2.m_baseData.m_ID && ed1.m_baseData.m_caseID == ed2.m_baseData.m_caseID && ed1.m_baseData.m_level == ed2.m_baseData.m_level);
    }
    /// <summary>
    /// These converters copy the stats unscaled. GetAttrNameBase applies the level factors later.
    /// </summary>
    public static AttrData ResFuWenNumBufTransferAttrData(zenrelin.ResFuWenNumBuff shuxing)
    {
        AttrData value = new AttrData();
        value.m_maxHP = shuxing.maxHP;
        value.m_attack = shuxing.attack;
        value.m_defense = shuxing.defense;
        value.m_magicDefense = shuxing.magicDefense;
        value.m_hit = shuxing.hit;
        value.m_dodge = shuxing.dodge;
        value.m_crit = shuxing.crit;
        value.m_score = shuxing.score;
        return value;
    }
    public static AttrData ResFuWenShuXingTransferAttrData(zenrelin.ResFuWenShuXing shuxing)
    {
        AttrData value = new AttrData();
        value.m_maxHP = shuxing.maxHP;
        value.m_attack = shuxing.attack;
        value.m_defense = shuxing.defense;
        value.m_magicDefense = shuxing.magicDefense;
        value.m_hit = shuxing.hit;
        value.m_dodge = shuxing.dodge;
        value.m_crit = shuxing.crit;
        value.m_score = shuxing.score;
        return value;
    }
    public static AttrData ResFuWenTaoZhuangTransferAttrData(zenrelin.ResFuWenTaoZhuang shuxing)
    {
        AttrData value = new AttrData();
        value.m_maxHP = shuxing.maxHP;
        value.m_attack = shuxing.attack;
        value.m_defense = shuxing.defense;
        value.m_magicDefense = shuxing.magicDefense;
        value.m_hit = shuxing.hit;
        value.m_dodge = shuxing.dodge;
        value.m_crit = shuxing.crit;
        value.m_score = shuxing.score;
        return value;
    }
    #endregion
    #region 文本描述转换
    /// <summary>
    /// Returns an empty string for condition None and for unknown conditions, so unconditional rows
    /// get no extra text.
    /// </summary>
    public static string GetCondtionNotReachText(int condition, int value)
    {
        string str = "";
        switch ((BaseAttrCondtion)condition)
        {
            case BaseAttrCondtion.EquipQuality:
                {
                    str = TextData.GetText(185029, CFuWenSys.GetQualityColorName(value));
                }
                break;
            case BaseAttrCondtion.EquipStar:
                {
                    str = TextData.GetText(185030, value.ToString());
                }
                break;
            case BaseAttrCondtion.EquipLevel:
                {
                    str = TextData.GetText(185031, value.ToString());
                }
                break;
        }
        return str;
    }
    /// <summary>
    /// Types 1 to 4 each map to their own text entry, and any other type gives an empty string.
    /// </summary>
    public static string GetFuWenTypeText(int typeIndex)
    {
        string fuWenTypeText = "";
        switch (typeIndex)
        {
            case 1:
                {
                    fuWenTypeText = TextData.GetText(185015);
                }
                break;
            case 2:
                {
                    fuWenTypeText = TextData.GetText(185016);
                }
                break;
            case 3:
                {
                    fuWenTypeText = TextData.GetText(185017);
                }
                break;
            case 4:
                {
                    fuWenTypeText = TextData.GetText(185018);
                }
                break;
        }
        return fuWenTypeText;
    }
    /// <summary>
    /// Writes one line per attribute row, with an NGUI color tag chosen by whether the row is
    /// active at pos. Unconditional rows get a six-space separator and conditional rows a single
    /// space. The flags come from a fresh level-0 copy of the same ID, so flag i lines up with
    /// m_attList[i].
    /// </summary>
    public static string GetBaseAttrText(CFuWenData ed, EquipPos pos, EquipData equipData, int nextLevel, bool isNeedShowAdd = false)
    {
        string baseAttr = "";
        if (ed == null)
        {
            return baseAttr;
        }
        List<bool> boolList = CheckBaseAttrActivatedList(pos, ed.m_baseData.m_ID, equipData);
        for (int i = 0; i < boolList.Count; i++)
        {
            zenrelin.ResFuWenShuXing item = ed.m_baseData.m_attList[i];
            AttrData temp = ResFuWenShuXingTransferAttrData(item);
            string changeFlag = " ";
            if (item.conditiontype == ((int)BaseAttrCondtion.None))
            {
                changeFlag = "      ";
            }
            string attrString = GetAttrNameBase(temp, ed.m_baseData.m_level, nextLevel, isNeedShowAdd, changeFlag, false, "+")
            + GetCondtionNotReachText(item.conditiontype, item.conditionvalue);
            if (boolList[i])
            {
                //enable
                baseAttr += "[0eadef]" + attrString;
            }
            else
            {
                //disable
                baseAttr += "[a1a1a1]" + attrString;
            }
            baseAttr += "\n";
        }
        return baseAttr;
    }

    //获取铭文属性---服务器元素配置
    public static string GetTaoZhuangAttrText(CFuWenData ed, EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap, int nextLevel, bool isNeedShowAdd = false, bool isBagShow = false)
    {
        string taoZhuangAttrText = "";
        if (ed == null)
        {
            return taoZhuangAttrText;
        }
        if (ed.m_baseData != null)
        {
            if (ed.m_baseData.m_taoZhuangAttrList.Count > 0)
            {
                List<CFuWenData> taoZhuangAttrForShow = new List<CFuWenData>();
                if (isBagShow)
                {
                    taoZhuangAttrForShow.Add(ed);
                }
                else
                {
                    taoZhuangAttrForShow = CFuWenSys.GetOwnedFuWenInSameSuitsByID(ed.m_baseData.m_ID, pos, holeMap);
                }
                int count = taoZhuangAttrForShow.Count;
                for (int i = 0; i < 3; i++)
                {
                    zenrelin.ResFuWenTaoZhuang item = ed.m_baseData.m_taoZhuangAttrList[i];
                    AttrData temp = ResFuWenTaoZhuangTransferAttrData(item);
                    string attrTextItem = TextData.GetText(185035, new string[] { item.condition.ToString() }) + GetAttrNameBase(temp, 0, 0, isNeedShowAdd, " ", false);
                    if (item.condition <= count)
                    {
                        taoZhuangAttrText += "[05d300]" + attrTextItem;
                    }
                    else
                    {
                        taoZhuangAttrText += "[a1a1a1]" + attrTextItem;
                    }
                    taoZhuangAttrText += "\n";
                }
            }
        }
        // TrimEnd with an empty array trims white space, which removes the final newline.
        return taoZhuangAttrText.TrimEnd(new char[] { });
    }
    //动态参数是因为原数据有变化的情况放在其中
    public static string GetAttrNameBase(AttrData attr, int curLevel, int nextLevel, bool isNeedShowAdd = false, string changeFlagStr = " ", bool isNeedMaoHao = true, string addStr = "+")
    {
        zenrelin.ResFuWenLevel data = GetResFuBenLevel(curLevel);
        zenrelin.ResFuWenLevel nextData = GetResFuBenLevel(nextLevel);
        string attribute = "";
        int attrAdd = 0;
        int curValue = 0;
        string maohao = isNeedMaoHao ? ":" : "";
        if (attr.m_maxHP > 0)
        {
            curValue = (int)(attr.m_maxHP * data.maxHP);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_maxHP * (nextData.maxHP - data.maxHP));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185039, new string[] { maohao + addStr, curValue + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185039, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_attack > 0)
        {
            curValue = (int)(attr.m_attack * data.attack);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_attack * (nextData.attack - data.attack));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185040, new string[] { maohao + addStr, curValue.ToString() + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185040, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_defense > 0)
        {
            curValue = (int)(attr.m_defense * data.defense);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_defense * (nextData.defense - data.defense));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185041, new string[] { maohao + addStr, curValue.ToString() + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185041, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_magicDefense > 0)
        {
            curValue = (int)(attr.m_magicDefense * data.magicDefense);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_magicDefense * (nextData.magicDefense - data.magicDefense));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185042, new string[] { maohao + addStr, curValue.ToString() + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185042, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_crit > 0)
        {
            curValue = (int)(attr.m_crit * data.crit);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_crit * (nextData.crit - data.crit));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185043, new string[] { maohao + addStr, curValue.ToString() + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185043, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_hit > 0)
        {
            curValue = (int)(attr.m_hit * data.hit);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_hit * (nextData.hit - data.hit));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185044, new string[] { maohao + addStr, curValue + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185044, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        if (attr.m_dodge > 0)
        {
            curValue = (int)(attr.m_dodge * data.dodge);
            if (nextData != null && isNeedShowAdd)
            {
                attrAdd = (int)(attr.m_dodge * (nextData.dodge - data.dodge));
            }
            else
            {
                attrAdd = 0;
            }
            if (attrAdd > 0)
            {
                attribute += TextData.GetText(185045, new string[] { maohao + addStr, curValue.ToString() + "(+" + attrAdd + ")" });
            }
            else
            {
                attribute += TextData.GetText(185045, new string[] { maohao + addStr, curValue.ToString() });
            }
            attribute += changeFlagStr;
        }
        return attribute;
    }
    /// <summary>
    /// 客户端属性计算铭文属性DIC
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="holeMap"></param>
    /// <returns></returns>
    private static Dictionary<string, AttrData> GetTaoZhuangAttrDic(EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<string, AttrData> attrDic = new Dictionary<string, AttrData>();
        Dictionary<int, int> suitDic = new Dictionary<int, int>();
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    if (holeData.m_data.m_baseData.m_suitID > 0)
                    {
                        if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                        {
                            suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                        }
                        else
                        {
                            suitDic[holeData.m_data.m_baseData.m_suitID] += 1;
                        }
                    }
                }
            }
        }
        foreach (int suitID in suitDic.Keys)
        {
            for (int i = 1; i <= 3; i++)
            {
                zenrelin.ResFuWenTaoZhuang taoZhuangData = CFuWenSys.GetResFuBenTaoZhuang(suitID, i);
                if (taoZhuangData != null && suitDic[suitID] >= taoZhuangData.condition)
                {
                    AttrData temp = new AttrData();
                    CopyBaseAttrFromResFuWenTaoZhuang(ref temp, taoZhuangData);
                    string title = TextData.GetText(185026, new string[] { taoZhuangData.condition.ToString(), taoZhuangData.name });
                    if (!attrDic.ContainsKey(title))
                    {
                        attrDic.Add(title, temp);
                    }
                }
            }
        }
        return attrDic;
    }

    //点击装备的时候------装备位置（pos）----tooltips显示的是装备的铭文总共加了多少属性 
    public static CFuWenInfoItem GetToolTipsFuWenItem(EquipPos pos, EquipData equipData, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        //单装备除去铭文套装之外的属性
        AttrData totleValue = new AttrData();
        int taoZhuangTotleScore = 0;
        Dictionary<string, AttrData> taoZhuangDic = GetTaoZhuangAttrDic(pos, holeMap);

        GetTaoZhuangAttrByEquipPos(pos, ref totleValue, equipData, holeMap);

        string attrAll = "[f6b202]" + GetAttrNameBase(totleValue, 0, 0, false, "\n", true, " ");
        if (taoZhuangDic.Count > 0)
        {
            attrAll = attrAll + "[ffe1ad]" + "[" + TextData.GetText(185052) + "]" + "\n";
            foreach (string taoZhuangTitle in taoZhuangDic.Keys)
            {
                attrAll = attrAll + "[05d300]"+taoZhuangTitle + "\n";
                attrAll = attrAll + "[05d300]" + GetAttrNameBase(taoZhuangDic[taoZhuangTitle], 0, 0, false, " ", true, " ");
                attrAll += "\n";
                taoZhuangTotleScore += taoZhuangDic[taoZhuangTitle].m_score;
            }
        }
        List<CFuWenData> m_fuWenInfoList = new List<CFuWenData>();//被装备的铭文
        foreach (CHoleData data in holeMap[pos].Values)
        {
            if (data.m_open && data.m_data != null)
            {
                m_fuWenInfoList.Add(data.m_data);
            }
        }
        return new CFuWenInfoItem(m_fuWenInfoList, attrAll.TrimEnd(new char[] { }), totleValue.m_score + taoZhuangTotleScore);
    }

    /// <summary>
    /// Qualities are grouped into shared names, such as 1 and 2 or 7 to 9. Any value outside 0 to
    /// 10 gives an empty string.
    /// </summary>
    public static string GetQualityColorName(int quality)
    {
        string qualityColorStr = "";
        switch (quality)
        {
            case 0:
                qualityColorStr = TextData.GetText(1161);
                break;
            case 1:
            case 2:
                qualityColorStr = TextData.GetText(1162);
                break;
            case 3:
            case 4:
                qualityColorStr = TextData.GetText(1164);
                break;
            case 5:
            case 6:
                qualityColorStr = TextData.GetText(1166);
                break;
            case 7:
            case 8:
            case 9:
                qualityColorStr = TextData.GetText(1168);
                break;
            case 10:
                qualityColorStr = TextData.GetText(1171);
                break;
            default:
                break;
        }
        return qualityColorStr;
    }
    #endregion
    /// <summary>
    /// Sets the tip text on the error-tip window and then shows that window.
    /// </summary>
    private void ShowWindowTips(string tips)
    {
        HandleErrTipsWindow.m_contentStr = tips;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
    }
    /// <summary>
    /// Collects the filled holes under keys 1 to 4 on each slot from Hat up to value 10, so every
    /// such slot must have those keys. They are sorted by level ascending, with ties broken by base
    /// score descending, and the first is returned, or null when none are filled.
    /// </summary>
    public CHoleData GetLowStrongLvFuWen()
    {
        List<CHoleData> fuwenDataList = new List<CHoleData>();
        for (EquipPos pos = EquipPos.Hat; (int)pos < 11; pos++)
        {
            Dictionary<int, CHoleData> holeDataDic = GetHoleDataByPos(pos);
            for (int type = 1; type <= 4; type++)
            {
                if (holeDataDic[type].m_data != null)
                {
                    fuwenDataList.Add(holeDataDic[type]);
                }
            }
        }
        fuwenDataList.Sort(delegate (CHoleData data_1, CHoleData data_2)
        {
            if (data_1.m_data.m_baseData.m_level == data_2.m_data.m_baseData.m_level)
            {
                return data_2.m_data.CalculateBaseScore().CompareTo(data_1.m_data.CalculateBaseScore());
            }
            return data_1.m_data.m_baseData.m_level.CompareTo(data_2.m_data.m_baseData.m_level);
        });
        if (fuwenDataList.Count == 0)
        {
            return null;
        }
        return fuwenDataList[0];
    }
    /// <summary>
    /// Counts open and filled holes under keys 1 to 4 on each slot from Hat up to 10. Hat seeds the
    /// running choice, and a later slot with more open than filled holes can replace it through the
    /// comparisons below, with the slot's total score breaking exact ties. Note that maxEquipedNum
    /// stores the chosen slot's open count and maxOpenNum its filled count.
    /// </summary>
    public EquipPos GetTabReachThisCondition()
    {
        int maxOpenNum = -1;
        int maxEquipedNum = -1;
        EquipPos targetPos = EquipPos.None;
        for (EquipPos pos = EquipPos.Hat; (int)pos < 11; pos++)
        {
            int openNum = 0;
            int equipedNum = 0;
            Dictionary<int, CHoleData> holeDataDic = GetHoleDataByPos(pos);
            for (int type = 1; type <= 4; type++)
            {
                if (holeDataDic[type].m_data != null)
                {
                    equipedNum += 1;
                }
                if (holeDataDic[type].m_open)
                {
                    openNum += 1;
                }
            }
            if (pos == EquipPos.Hat)
            {
                maxEquipedNum = openNum;
                maxOpenNum = equipedNum;
                targetPos = pos;
            }
            if (openNum > equipedNum)
            {
                if (openNum > maxEquipedNum)
                {
                    if (openNum - equipedNum <= maxEquipedNum - maxOpenNum || maxEquipedNum == 1)
                    {
                        maxEquipedNum = openNum;
                        maxOpenNum = equipedNum;
                        targetPos = pos;
                    }
                }
                if (openNum == maxEquipedNum)
                {
                    if (maxOpenNum < equipedNum)
                    {
                        maxEquipedNum = openNum;
                        maxOpenNum = equipedNum;
                        targetPos = pos;
                    }
                    else if (maxOpenNum == equipedNum)
                    {
                        int tmpScore=GetTotalAttrByOneEquipPos(targetPos, EquipSys.Instance.GetEquipedEquip((int)targetPos), m_holeMap).m_score;
                        //ad18-10-28 for fix--bug--32big 铭文可以合成时也可以判断需不需要红点，
                        if (GetTotalAttrByOneEquipPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos), m_holeMap).m_score > tmpScore)
                        {
                            maxEquipedNum = openNum;
                            maxOpenNum = equipedNum;
                            targetPos = pos;
                        }
                    }
                }
                if (openNum < maxEquipedNum)
                {
                    if (openNum != 1 && openNum - equipedNum < maxEquipedNum - maxOpenNum)
                    {
                        maxEquipedNum = openNum;
                        maxOpenNum = equipedNum;
                        targetPos = pos;
                    }
                }
            }
        }
        return targetPos;
    }
    /// <summary>
    /// Returns the index of pos in POS_ARRAY, or 0 when pos is not listed, so slot 3 gives tab 4.
    /// </summary>
    public int TurnEquipPosToFuWenMainWindowTabIndex(EquipPos pos)
    {
        int value = 0;
        for (int i = 0; i < POS_ARRAY.Length; i++)
        {
            if (POS_ARRAY[i] == (int)pos)
            {
                value = i;
                break;
            }
        }
        return value;
    }
}
