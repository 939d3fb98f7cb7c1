/*
 * Tracks the player's titles. It loads every title row from a resource table into a per-ID map,
 * groups a filtered subset of IDs by mode for the title page, and merges server state (earned,
 * equipped, hidden, timed out) from network replies. Unearned titles are checked against other
 * game systems to decide whether they can be claimed, and that result drives both the red-dot
 * checks and the sort order. A once-per-second update expires timed titles and recomputes the
 * attribute total. Static helpers draw a title onto a UI transform and format attribute text; Init
 * must run before Instance is read, and callbacks only update IDs the table already loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
public class CPlayerTitleSys : ISystem
{
	public enum TitleType
	{
		None = 0,
		ObtainItem = 1,						//获得n个item1
		FullStarEquip = 2,					//强化某装备满星
		CheckStill = 3,						//连续签到n天
		UnlockWeaponTypeNum = 4,			//解锁n种武器
		LevelWeaponSkillTypeNum = 5,		//将n种武器的武器技能强化满
		ObtainStarCardNum = 6,				//收集n张n星卡牌
		ObtainQualityCardNum = 7,			//收集n张n色质或以上的卡牌
		PlayerLevel = 8,					//等级达到n级
		ShenShouUnLock = 9,					//成功解锁n号圣兽
		SignInTotalNum = 10,				//总共签到达到n天
		CountryJob = 11,					//国家领取n职位
		Peerage = 12,						//成为周几王
		SpecialStarNumAllEquipAchieveNum = 13,	//n个n星级装备强化满
	}
	
	public enum ModeType
	{
		None	= 0,
		Rank        = 1,
		RoadPoint   = 2,
		GrowTree    = 3,
		Peerage		= 4,
	}
	
	/// <summary>
	/// Assigned in Init from GameRoot; instance methods such as ShowOrHideChengHaoTitle read state
	/// through it rather than through this.
	/// </summary>
	public static CPlayerTitleSys Instance;
	
	/// <summary>
	/// Zero means nothing equipped, so GetCurEquipTitle returns null unless the table has a row
	/// with ID 0.
	/// </summary>
	private int m_curEquipedID = 0;
	/// <summary>
	/// Mirrors the server's hide flag (hide == 1); when true, ShowOrHideChengHaoTitle hides the
	/// local title.
	/// </summary>
	public  bool m_hideShowTitle = false;
	private bool _m_isOutTime = false;
	/// <summary>
	/// Set true when the server reports timeout == 1 or when the equipped title expires in
	/// CheckTitleEffectTime; cleared by a successful equip.
	/// </summary>
	public  bool m_isOutTime
	{
		get{ return _m_isOutTime; }
		set{ _m_isOutTime = value; }
	}
	public int CurEquipID
	{
		get
		{
			return m_curEquipedID;
		}
	}
	
	/// <summary>
	/// Mode keys as ints, added once per mode in the order first met while reading the table;
	/// SortTitleMap puts them in ascending order.
	/// </summary>
	private List<int> m_titleMapKeyList = new List<int>();
	/// <summary>
	/// One entry per table row keyed by title ID; the single place where earned, equipped and
	/// get-time state lives.
	/// </summary>
	private Dictionary<int, CTitleData> m_titleMemoryMap = new Dictionary<int, CTitleData>();
	/// <summary>
	/// Per-mode ID lists holding only the IDs that pass the range filter in ReadStaticData; lists
	/// are re-sorted by SortFunc on demand.
	/// </summary>
	private Dictionary<ModeType, List<int>> m_sortedTitleMap = new Dictionary<ModeType, List<int>>();
	// Dictionary, server type , value
	private Dictionary<int, int> m_conditionDataDic = new Dictionary<int, int>();
	
	/// <summary>
	/// Multiplies the table's time field so it can be compared with curTime - m_getTime, treating
	/// the field as a count of days.
	/// </summary>
	private int m_SecondPerDay = 86400;
	
	/// <summary>
	/// Pairs a static table row with client-side state; m_attr is computed once from the row at
	/// construction and reused by GetAllTitleAttr.
	/// </summary>
	public class CTitleData
	{
		public TitleType      m_type;
		public ResChengHao    m_resData;
		public bool           m_isGet;
		public bool           m_isEquip;
		public AttrData       m_attr = new AttrData();
		public int            m_getTime = 0;

		/// <summary>
		/// With a null row, m_type stays None and m_attr stays the empty default, so activation
		/// checks return false and progress returns 0.
		/// </summary>
		public CTitleData(ResChengHao item ,bool isGet = false ,bool isEquip = false, int time = 0)
		{
			m_resData = item;
			m_isGet = isGet;
			m_isEquip = isEquip;
			
			if(m_resData != null)
			{
				// The table's typeId is cast without validation; values with no matching case fall
				// through the switches to false or 0.
				m_type = (TitleType)m_resData.typeId;
				
				m_attr = ResChengHaoTransferAttrData(m_resData);
			}
			m_getTime = time;
		}
	}

    /// <summary>
    /// Order matters: Instance is set before the tables are read so later calls through Instance
    /// see the loaded maps.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CPlayerTitleSys>();
        ReadStaticData();
        m_isControlUpdate = true;
    }

    /// <summary>
    /// Drops all server-side state and rebuilds the maps from the table, as after a fresh Init.
    /// </summary>
    public override void Reset()
    {
        ResetData();
    }

    /// <summary>
    /// Clears all three structures first so repeated calls rebuild rather than append; the
    /// ContainsKey and Contains checks also drop duplicate rows.
    /// </summary>
    private void ReadStaticData()
    {
        m_titleMemoryMap.Clear();
        m_titleMapKeyList.Clear();
        m_sortedTitleMap.Clear();
        Dictionary<object, ProtoBuf.IExtensible> tmpMap = ResourceSys.Instance.GetTable<ResChengHaoList>();
        foreach (object key in tmpMap.Keys)
        {
            ResChengHao tmpInfo = (ResChengHao)tmpMap[key];
            ModeType modeType = (ModeType)tmpInfo.modeId;
            if(!m_titleMemoryMap.ContainsKey(tmpInfo.ID))
            {
            	m_titleMemoryMap.Add(tmpInfo.ID,new CTitleData(tmpInfo,false));
            }
            // Only IDs above 8 that are not 91 to 93 enter the per-mode lists: ID 8 and 92 are
            // skipped, 9 and 94 are kept. IDs 1 to 8 are the ones RefreshCountryTitle drives.
            if(tmpInfo.ID > 8 && (tmpInfo.ID <= 90 || tmpInfo.ID >= 94) )
            {
            	if(m_sortedTitleMap.ContainsKey(modeType))
            	{
            		if(!(m_sortedTitleMap[modeType].Contains(tmpInfo.ID)))
            			m_sortedTitleMap[modeType].Add(tmpInfo.ID);
            	}
            	else
            	{
            		List<int> idList = new List<int>();
            		idList.Add(tmpInfo.ID);
            		m_sortedTitleMap.Add(modeType, idList);
            		// The mode key is recorded only when its list is first created, so each mode
            		// appears once in m_titleMapKeyList.
            		m_titleMapKeyList.Add((int)modeType);
            	}
            }
        }
    }
    
    public void RefreshCountryTitle()
    {
    	// Without a country system the job is 0; the table lookup for it decides whether any title
    	// ID follows.
    	int currentJob = null != CCountrySys.Instance ? CCountrySys.Instance.GetCurrentJob() : 0;
    	ResCountryJob res = (ResCountryJob)ResourceSys.Instance.GetEntry<ResCountryJobList>(currentJob);
    	int titleID = null == res ? 0 : res.title;
		if (null != m_titleMemoryMap)
		{
			// Exactly the ID equal to the job's title becomes earned and the rest of 1 to 8 are
			// cleared; a titleID of 0 clears all eight.
			for (int i = 1; i <= 8; i++)
			{
				if (m_titleMemoryMap.ContainsKey(i))
				{
					m_titleMemoryMap[i].m_isGet	= titleID == i;
    			}
    		}
    	}
    	
    	// Fired even when nothing changed, so listeners recompute the combat value after every
    	// refresh.
    	EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.TitleSys);
    }

    /// <summary>
    /// Leaves m_isOutTime as it was; only the maps, hide flag and equipped ID are reset before the
    /// table is reloaded.
    /// </summary>
    private void ResetData()
    {
        m_conditionDataDic.Clear();
        m_sortedTitleMap.Clear();
        m_titleMapKeyList.Clear();
        m_titleMemoryMap.Clear();
        m_hideShowTitle     = false;
        m_curEquipedID      = 0;
        ReadStaticData();
    }

    /// <summary>
    /// Sorts every mode list with SortFunc and the mode keys ascending; each comparison may query
    /// other systems via CheckTitleDataCanActivate.
    /// </summary>
    public void SortTitleMap()
    {
    	foreach(List<int> idList in m_sortedTitleMap.Values)
    	{
    		idList.Sort((int x, int y) =>
			{
				return SortFunc(GetTitleDataByID(x), GetTitleDataByID(y));
			});
    	}
    	
    	m_titleMapKeyList.Sort((int x, int y) =>
		{
			// Plain subtraction is safe here because mode values are small enum values.
			return x - y;
		});
    }

    /// <summary>
    /// Rows without table data sort first. Otherwise claimable unearned titles come first, then
    /// earned titles, then the rest, each group by ID. Example: earned 20 against claimable 15
    /// returns 1, so 15 leads; earned 20 against unclaimable 15 returns -1, so 20 leads.
    /// </summary>
    private int SortFunc(CTitleData x, CTitleData y)
    {
    	if(x.m_resData != null && y.m_resData == null)
    		return 1;
    	if(x.m_resData == null && y.m_resData != null)
    		return -1;
    		
    	if(x.m_isGet && !y.m_isGet)
    	{
    		if(CheckTitleDataCanActivate(y))
    			return 1;
    		return -1;
    	}
    	
    	if(!x.m_isGet && y.m_isGet)
    	{
    		if(CheckTitleDataCanActivate(x))
    			return -1;
    		return 1;
    	}

    	// Reached only when both titles share the same earned state, because the mixed cases
    	// returned above.
    	if(!x.m_isGet && !x.m_isGet)
    	{
    		bool isCanActiveX = CheckTitleDataCanActivate(x);
    		bool isCanActiveY = CheckTitleDataCanActivate(y);
			if(isCanActiveX && isCanActiveY)
	    		return x.m_resData.ID - y.m_resData.ID;
	    	if(isCanActiveX && !isCanActiveY)
	    		return -1;
	    	if(!isCanActiveX && isCanActiveY)
	    		return 1;
    	}
    	
		// Both earned, or both unearned with neither claimable: ascending ID.
		return x.m_resData.ID - y.m_resData.ID;
    }

    /// <summary>
    /// Returns null for any ID not loaded from the table, including 0.
    /// </summary>
    public CTitleData GetTitleDataByID(int id)
    {
    	if(m_titleMemoryMap.ContainsKey(id))
    	{
    		return m_titleMemoryMap[id];
    	}
    	
    	return null;
    }

    public CTitleData GetCurEquipTitle()
    {
    	return GetTitleDataByID(m_curEquipedID);
    }

    /// <summary>
    /// Sorts the stored list in place and returns that same list, so the caller's reference is
    /// live; an unknown mode gets a fresh empty list.
    /// </summary>
    public List<int> GetSortedTitleIDList(ModeType type)
    {
    	if(m_sortedTitleMap.ContainsKey(type))
    	{
    		m_sortedTitleMap[type].Sort((int x, int y) =>
			{
				return SortFunc(GetTitleDataByID(x), GetTitleDataByID(y));
			});
    		return m_sortedTitleMap[type];
    	}
    	
    	return new List<int>();
    }
    
    public CTitleData GetTitleByTypeAndIndex(ModeType type, int index)
    {
    	// Only the upper bound is checked; index must be non-negative.
    	if(m_sortedTitleMap.ContainsKey(type) && m_sortedTitleMap[type].Count > index)
    	{
    		return GetTitleDataByID(m_sortedTitleMap[type][index]);
    	}
    	
    	return null;
    }
    
    /// <summary>
    /// Returns the live dictionary, so callers see and can change the internal lists.
    /// </summary>
    public Dictionary<ModeType, List<int>> GetSortedTitleMap()
    {
    	return m_sortedTitleMap;
    }
    
    /// <summary>
    /// Empty list when nothing is equipped, because GetTitleBufList tolerates null.
    /// </summary>
    public List<int> GetCurEquipTitleBufList()
    {
    	return GetTitleBufList(GetTitleDataByID(m_curEquipedID));
    }
    
    // for title page
    public int GetTitleIndexFromSortMap(int id)
    {
    	SortTitleMap();
    	foreach(List<int> value in m_sortedTitleMap.Values)
    	{
    		for(int i = 0; i < value.Count; i ++)
    		{
    			if(value[i] == id)
    				return i;
    		}
    	}
    	
    	return 0;
    }
    
    /// <summary>
    /// Always returns a new list, empty when the title or its row is null.
    /// </summary>
    public static List<int> GetTitleBufList(CTitleData title)
    {
    	List<int> bufIDList = new List<int>();
    	if(title != null && title.m_resData != null)
    	{
    		bufIDList.AddRange(title.m_resData.buff);
    	}
    	
    	return bufIDList;
    }
    
	/// <summary>
	/// titleData must not be null; the CTitleData constructor checks this before calling.
	/// </summary>
	public static AttrData ResChengHaoTransferAttrData(zenrelin.ResChengHao titleData)
	{
		AttrData attrData = new AttrData()
		{
			m_maxHP 		= titleData.maxHP,
			m_attack        = titleData.attack,
			m_defense       = titleData.defense,
			m_magicDefense  = titleData.magicDefense,
			m_hit           = titleData.hit,
			m_dodge         = titleData.dodge,
			m_crit          = titleData.crit,
			m_score         = titleData.score
		};
		
		return attrData;
	}
	
	/// <summary>
	/// Walks the whole map, not the sorted lists, so earned country titles 1 to 8 are included in
	/// the total.
	/// </summary>
	public AttrData GetAllTitleAttr()
	{
		AttrData totalAttr = new AttrData();
		foreach(int curId in m_titleMemoryMap.Keys)
		{
			CTitleData title = m_titleMemoryMap [curId];			
			if(title.m_isGet)
			{
				totalAttr += title.m_attr;
			}
		}
		return totalAttr;
	}

    /// <summary>
    /// Returns true only for an unearned title whose condition is currently met; this drives the
    /// red dot. param_1 and param_2 mean different things per type:
    /// the count-based types use &gt;=.
    /// Peerage never activates from the client.
    /// </summary>
    public bool CheckTitleDataCanActivate(CTitleData data)
    {
    	if(data.m_isGet)
    		return false;
    	
    	if(data.m_resData == null)
    		return false;
    		
    	bool result = false;
    	switch(data.m_type)
    	{
    		// Compares the longest sign-in streak read from the Lua checkin data, as a double,
    		// with param_1.
    		case TitleType.CheckStill:
    			result = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignMaxSeries") >= data.m_resData.param_1;
    			break;
    		case TitleType.ObtainItem:
    			// param_1 is the item ID and param_2 the required count.
    			result = PackSys.CreateInstance().GetItemByID(data.m_resData.param_1).num >= data.m_resData.param_2;
    			break;
    		case TitleType.UnlockWeaponTypeNum:
    			result = EquipSys.Instance.CheckActivedWeaponNum() >= data.m_resData.param_1;
    			break;
    		case TitleType.FullStarEquip:
    			result = EquipSys.Instance.CheckEquipExist(data.m_resData.param_1);
    			break;
    		case TitleType.LevelWeaponSkillTypeNum:
    			// Both params are handed to PSkillSys, which decides the condition.
    			result = PSkillSys.Instance.CheckWeaponAdvCondition(data.m_resData.param_1, data.m_resData.param_2);
    			break;
    		case TitleType.ObtainStarCardNum:
    			// param_2 selects the star level and param_1 is the count needed; the quality case
    			// below uses the same layout.
    			result = CCardSys.Instance.GetEnableCardNumByStar(data.m_resData.param_2) >= data.m_resData.param_1;
    			break;
    		case TitleType.ObtainQualityCardNum:
    			result = CCardSys.Instance.GetEnableCardNumByQuality(data.m_resData.param_2) >= data.m_resData.param_1;
    			break;
    		case TitleType.PlayerLevel:
    			result = CAccMgr.Instance.Level >= data.m_resData.param_1;
    			break;
    		case TitleType.ShenShouUnLock:
    			result = ConstellationSys.Instance.CheckHasConstellation(data.m_resData.param_1);
    			break;
    		case TitleType.SignInTotalNum:
    			result = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignTotalCount") >= data.m_resData.param_1;
    			break;
    		// None and CountryJob have no case and also stay false; country titles change only
    		// through RefreshCountryTitle.
    		case TitleType.Peerage:
    			result = false;
    			break;
    		case TitleType.SpecialStarNumAllEquipAchieveNum:
    			result = EquipSys.Instance.GetReachSpecialStarNumEquipNum(data.m_resData.param_2) >= data.m_resData.param_1;
    			break;
    	}
    	
    	return result;
    }
    
    /// <summary>
    /// Progress value for display; titles whose degree is not positive always report 0.
    /// </summary>
    public int GetFinishNum(CTitleData data)
    {
    	int result = 0;
    	if(data != null && data.m_resData != null && data.m_resData.degree > 0)
    	{
    		switch(data.m_type)
    		{
    			case TitleType.CheckStill:
    				// Shows the longest streak once it meets the target, otherwise the current
    				// streak: with param_1 7, max 5 and current 3 the result is 3; with max 9 it
    				// is 9.
    				result = (int)WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignMaxSeries");
    				if(result < data.m_resData.param_1)
    					result = (int)WindowBaseLua.GetValueFrom<double>("checkinData", "GetCurSignSeries");
    				break;
    			case TitleType.ObtainItem:
    				result = PackSys.CreateInstance().GetItemByID(data.m_resData.param_1).num;
    				break;
    			case TitleType.UnlockWeaponTypeNum:
    				result = EquipSys.Instance.CheckActivedWeaponNum();
    				break;
    			case TitleType.FullStarEquip:
    				result = EquipSys.Instance.CheckEquipExist(data.m_resData.param_1) ? 1 : 0;
    				break;
    			case TitleType.LevelWeaponSkillTypeNum:
    				// Unlike the activation check, only param_2 is passed here.
    				result = PSkillSys.Instance.CheckWeaponAdvCount(data.m_resData.param_2);
    				break;
    			case TitleType.ObtainStarCardNum:
    				result = CCardSys.Instance.GetEnableCardNumByStar(data.m_resData.param_2);
    				break;
    			case TitleType.ObtainQualityCardNum:
    				result = CCardSys.Instance.GetEnableCardNumByQuality(data.m_resData.param_2);
    				break;
    			case TitleType.PlayerLevel:
    				result = CAccMgr.Instance.Level;
    				break;
    			case TitleType.SignInTotalNum:
    				result = (int)WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignTotalCount");
    				break;
    			case TitleType.SpecialStarNumAllEquipAchieveNum:
    				result = EquipSys.Instance.GetReachSpecialStarNumEquipNum(data.m_resData.param_2);
    				break;
    			// Peerage, ShenShouUnLock, CountryJob and None report no progress.
    			default:
    				result = 0;
    				break;
    		}
    	}
    	
    	return result;
    }

    /// <summary>
    /// Stops at the first mode with a claimable title; IDs outside the sorted lists never raise the
    /// red dot.
    /// </summary>
    public bool CheckAllTitleRedPoint()
    {
    	foreach(ModeType type in m_sortedTitleMap.Keys)
    	{
    		if(CheckTitleRedPointByType(type))
    			return true;
    	}
    	
    	return false;
    }

    public bool CheckTitleRedPointByType(ModeType type)
    {
    	if(m_sortedTitleMap.ContainsKey(type))
    	{
    		List<int> idList = m_sortedTitleMap[type];
    		for(int i = 0; i < idList.Count; i ++)
    		{
    			if(CheckTitleDataCanActivate(GetTitleDataByID(idList[i])))
    				return true;
    		}
    	}
    	
    	return false;
    }
    
    #region netmsg
    public void SendTitleInfoNetReq()
	{
		// The reply goes to OnTitleInfoNetCallBack; the failure callback does nothing.
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TITLE_DATA, null, msg => {OnTitleInfoNetCallBack(msg);}, () => {}, true, false, true);
	}
	
	public void SendActiveTitleNetReq(int id, Action<int> cb)
	{
		CSPackageBody body = new CSPackageBody ();
		body.titleActiveReq = new CSTitleActiveReq ();
		body.titleActiveReq.id = id;
		
		// A reply without titleActiveRsp leaves state unchanged and skips the events and cb.
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_TITLE_ACTIVE, body, (SCPackage msg) => {
			if(msg!=null && msg.body!=null && msg.body.titleActiveRsp!=null)
			{
				// State is updated before the events fire so listeners read the new earned flag
				// and time.
				OnActiveTitleNetCallBack(id, msg.body.titleActiveRsp.gettime);
				
				EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleActive, null);
				EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.TitleSys);
				
				if(cb != null)
				{
					cb(id);
				}
			}
		}, () => {}, true, false, true);
	}
	
	public void SendEquipTitleNetReq(int id, Action<int> cb)
	{
		CSPackageBody body = new CSPackageBody ();
		body.titleSetReq = new CSTitleSetReq ();
		body.titleSetReq.id = id;
		// The reply content is not inspected; any success callback updates local state, raises the
		// events, then calls cb.
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_TITLE_SET, body, (SCPackage msg) => {
			OnEquipTitleNetCallBack(id);
      EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet, null);
      EventSys.Instance.AddEvent(EEventType.Title_Change, null);
			if(cb != null)
			{
				cb(id);
			}
		}, () => {}, true, false, true);
	}
	
	/// <summary>
	/// Merges server state: listed titles become earned, but titles missing from the list are not
	/// cleared, and the lists are re-sorted at the end.
	/// </summary>
	public void OnTitleInfoNetCallBack(SCPackage msg)
	{
		SCTitleInfoRsp titleInfoRsp = msg.body.titleInfoRsp;
		if(titleInfoRsp != null)
		{
			for(int i = 0; i < titleInfoRsp.actived.Count; i ++)
			{
				activeTitle curTitle = titleInfoRsp.actived[i];
				if(m_titleMemoryMap.ContainsKey(curTitle.id))
				{
					m_titleMemoryMap[curTitle.id].m_isGet = true;
					m_titleMemoryMap[curTitle.id].m_getTime = curTitle.gettime;
				}
			}
			
			for(int i = 0; i < titleInfoRsp.values.Count; i ++)
			{
				condValue condValue = titleInfoRsp.values[i];
				// First value wins; a repeated type in this or a later reply is ignored.
				if(!m_conditionDataDic.ContainsKey(condValue.type))
				{
					m_conditionDataDic[condValue.type] = condValue.value;
				}
			}
			
			if(m_titleMemoryMap.ContainsKey(titleInfoRsp.current))
			{
				m_titleMemoryMap[titleInfoRsp.current].m_isEquip = true;
			}
			// Stored even when the ID is not in the map, for example 0 for no title.
			m_curEquipedID = titleInfoRsp.current;
			
			m_hideShowTitle = titleInfoRsp.hide == 1;
			// The timeout flag comes from the server here; local expiry sets it in
			// CheckTitleEffectTime.
			m_isOutTime = titleInfoRsp.timeout == 1;
			
			SortTitleMap();
		}
	}
	
	/// <summary>
	/// Unknown IDs are ignored.
	/// </summary>
	public void OnActiveTitleNetCallBack(int activeID, int getTime)
	{
		if(m_titleMemoryMap.ContainsKey(activeID))
		{
			m_titleMemoryMap[activeID].m_isGet = true;
			m_titleMemoryMap[activeID].m_getTime = getTime;
		}
	}
	
	/// <summary>
	/// equipID must exist in the map or the indexer throws KeyNotFoundException; the previous
	/// title's flag is cleared first so only one row is marked as equipped here.
	/// </summary>
	public void OnEquipTitleNetCallBack(int equipID)
	{
		if(m_titleMemoryMap.ContainsKey(m_curEquipedID))
		{
			m_titleMemoryMap[m_curEquipedID].m_isEquip = false;
		}
		
		m_curEquipedID = equipID;
		m_titleMemoryMap[equipID].m_isEquip = true;
		
		m_isOutTime = false;
	}

	/// <summary>
	/// activeID must exist in the map; the title reverts to unearned and the combat value listeners
	/// are told.
	/// </summary>
	public void OnDisableLimitTimeTitle(int activeID)
	{
		m_titleMemoryMap[activeID].m_isGet = false;
		m_titleMemoryMap[activeID].m_getTime = 0;

		EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.TitleSys);
	}
    #endregion
    
    private float m_updateInter = 0;
    public override void SysUpdate()
    {
    	base.SysUpdate();
    	
    	// update inter
    	m_updateInter += Time.deltaTime;
    	if(m_updateInter < 1.0f)
    	{
    		return;
    	}
    	m_updateInter = 0;
    	int curTime = TimerSys.Instance.GetCurrentDateTime();
    	
    	// Expiry changes fields on the stored objects, not the dictionary itself, so enumerating
    	// Keys here stays valid.
    	foreach(int id in m_titleMemoryMap.Keys)
    	{
    		CTitleData data = m_titleMemoryMap[id];
    		CheckTitleEffectTime(data, curTime);
    	}
    }
    
    /// <summary>
    /// Skips unearned titles and those with a non-positive time. Expiry happens when time * 86400 -
    /// (curTime - getTime) drops to 0 or below: time 3, getTime 1000 and curTime 260200 give 259200
    /// - 259200 = 0, so it expires.
    /// </summary>
    private void CheckTitleEffectTime(CTitleData title, int curTime)
    {
    	if(title == null || !title.m_isGet || title.m_resData == null || title.m_resData.time <= 0)
    		return;
    	
    	int tmpTitleID = title.m_resData.ID;
    	if((title.m_resData.time * m_SecondPerDay - (curTime - title.m_getTime)) <= 0)
    	{
    		// The attribute total is pushed after OnDisableLimitTimeTitle clears m_isGet, so the
    		// sum passed here no longer includes the expiring title.
    		OnDisableLimitTimeTitle(tmpTitleID);
    		CAttributeDataMgr.AddTitleAddAttr(CPlayer.GetSelf(), GetAllTitleAttr());
    		
    		// An expired equipped title is unequipped locally and flagged as out of time, which
    		// SetTitle's isOutTime parameter can show.
    		if(tmpTitleID == m_curEquipedID)
    		{
    			m_curEquipedID = 0;
                m_isOutTime = true;
                EventSys.Instance.AddEvent(EEventType.Title_Change, null);
    		}
    	}
    }
    
	/// for info title
	public static List<int> GetTitleBufListOther(DetailInfo info)
	{
		List<int> bufIDList = new List<int>();
		if(info!=null && info.titleInfo!=null)
		{
			ResChengHao curTitle = GetResChengHaoByID(info.titleInfo.current);
			if(curTitle!=null)
			{
				bufIDList.AddRange(curTitle.buff);
			}
		}
		
		return bufIDList;
	}

    #region static

    /// <summary>
    /// Needs children named "sprite" and "label" and returns untouched if either is missing. The
    /// label shows only for a non-empty name and the sprite only for a non-empty background.
    /// Effects are scaled by sprite height over defalutSize: height 76.5 with 153 gives 0.5.
    /// </summary>
    public static void SetTitle(Transform trans, ResChengHao res, float defalutSize = 153f, bool isOutTime = false, bool useFX = true)
    {
        Transform spriteTrans = TortaDorUITools.GetTrans(trans, "sprite");
        Transform labelTrans = TortaDorUITools.GetTrans(trans, "label");

        if (spriteTrans == null || labelTrans == null)
            return;
        if (res != null)
        {
            if (res.name.Length > 0)
            {
                TortaDorUITools.SetActive(labelTrans, true);
                TortaDorUITools.SetLabel(labelTrans, res.name);
                if (!string.IsNullOrEmpty(res.namecolor1))
                {
                    SetTitleColor(labelTrans, res.namecolor1);
                }
                else
                {
                    // The color is always reassigned, so a reused widget does not keep the
                    // previous title's color.
                    SetTitleColor(labelTrans, "");
                }
            }
            else
            {
                TortaDorUITools.SetActive(labelTrans, false);
            }
            if (res.color.Length > 0)
            {
                SetTitleColor(spriteTrans, res.color);
            }
            else
            {
                SetTitleColor(spriteTrans, "");
            }
            if (res.background.Length > 0)
            {
                TortaDorUITools.SetActive(spriteTrans, true);
                TortaDorUITools.SetSprite(spriteTrans, res.background);
            }
            else
            {
                TortaDorUITools.SetActive(spriteTrans, false);
            }
            if (res.effects.Length > 0 && useFX)
            {
                float height = spriteTrans.GetComponent<UISprite>().localSize.y;
                AddFx(trans, res.effects, height / defalutSize);
            }
            else
            {
                // Passing an empty name still runs AddFx, which turns off any effect left from an
                // earlier title.
                AddFx(trans, "", 1.0f);
            }
        }
        else
        {
            // default title
            TortaDorUITools.SetActive(labelTrans, true);
            TortaDorUITools.SetActive(spriteTrans, false);
            

            // With no row, isOutTime picks between two text table entries for the fallback label.
            if (isOutTime)
            {
                TortaDorUITools.SetLabel(labelTrans, TextData.GetText(188052));
            }
            else
            {
                TortaDorUITools.SetLabel(labelTrans, TextData.GetText(188029));
            }

            AddFx(trans, "", 1.0f);
        }
    }

    /// <summary>
    /// Same flow as SetTitle, but the name goes to a TextMesh child "labelTextMesh", whose color is
    /// set on the mesh directly.
    /// </summary>
    public static void SetTitleMeshText(Transform trans, ResChengHao res, float defalutSize = 153f, bool isOutTime = false, bool useFX = true, bool isSelf = false)
    {
        Transform spriteTrans = TortaDorUITools.GetTrans(trans, "sprite");
        Transform labelTrans  = TortaDorUITools.GetTrans(trans, "labelTextMesh");
       
        if (spriteTrans == null || labelTrans == null)
        	return;
        	        
        if (res != null)
        {
            if (res.name.Length > 0)
            {
                TortaDorUITools.SetActive(labelTrans, true);
                TortaDorUITools.SetTextMesh(labelTrans, res.name, true, true, isSelf);

                TextMesh mesh = labelTrans.GetComponent<TextMesh>();
                if ( mesh != null)
                {
                    // The render queue is changed only outside the world boss scene, or when no
                    // scene manager exists.
                    if (null == SceneManager.Instance || SceneType.WorldBoss != SceneManager.Instance.m_curSceneType)
                    {
                        mesh.renderer.material.renderQueue = 4001;
                    }
                }

                if (!string.IsNullOrEmpty(res.namecolor1))
                {
                    if (mesh != null)
                    {
                        mesh.color = TortaDorUITools.GetColorByStr(res.namecolor1);
                    }
                }
                else
                {
                    // With no name color the mesh is reset to white, so a reused mesh does not
                    // keep an earlier color.
                    if(mesh != null)
                        mesh.color = new Color(1.0f, 1.0f, 1.0f);
                }

            }
            else
            {
                TortaDorUITools.SetActive(labelTrans, false);
            }

            if (res.color.Length > 0)
            {
                SetTitleColor(spriteTrans, res.color);
            }
            else
            {
                SetTitleColor(spriteTrans, "");
            }
            if (res.background.Length > 0)
            {
                TortaDorUITools.SetActive(spriteTrans, true);
                TortaDorUITools.SetSprite(spriteTrans, res.background);
            }
            else
            {
                TortaDorUITools.SetActive(spriteTrans, false);
            }
            if (res.effects.Length > 0 && useFX)
            {
                float height = spriteTrans.GetComponent<UISprite>().localSize.y;
               
                AddFx(trans, res.effects, height / defalutSize);
            }
            else
            {
                AddFx(trans, "", 1.0f);
            }
        }
        else
        {
            // default title
            TortaDorUITools.SetActive(labelTrans, true);
            TortaDorUITools.SetActive(spriteTrans, false);
            
            
            if (isOutTime)
            {
                TortaDorUITools.SetLabel(labelTrans, TextData.GetText(188052));
            }
            else
            {
                TortaDorUITools.SetLabel(labelTrans, TextData.GetText(188029));
            }
            
            AddFx(trans, "", 1.0f);
        }
    }
    
    /// <summary>
    /// Does nothing when the transform has no UIWidget.
    /// </summary>
    private static void SetTitleColor(Transform trans, string colorString)
    {
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = TortaDorUITools.GetColorByStr(colorString);
        }
    }

    /// <summary>
    /// Keeps effects as named children under "fx_root", turns them all off, then turns on or
    /// creates the requested one; an empty name only clears. Scale is applied only when an effect
    /// is first created, so a cached instance keeps its first scale.
    /// </summary>
    private static void AddFx(Transform trans, string fxName, float scale = 1.0f)
    {
        if (trans == null )
        {
            return;
        }

        Transform fxRoot = TortaDorUITools.GetTrans(trans, "fx_root");

        // disactive all fx
        if (fxRoot != null)
        {
            for (int i = 0, childCount = fxRoot.childCount; i < childCount; i++)
            {
                Transform fxTrans = fxRoot.GetChild(i);

                if (fxTrans.gameObject.activeSelf)

                TortaDorUITools.SetActive(fxTrans, false);
            }
        }
        else
        {
            // create fx root
            GameObject fxRootObj = new GameObject();
            fxRootObj.name = "fx_root";
            fxRoot = fxRootObj.transform;
            fxRoot.parent = trans;
            fxRoot.localPosition = Vector3.zero;
            fxRoot.localScale = Vector3.one;
            // The new root takes the parent's layer so it is drawn by the same camera.
            NGUITools.SetLayer(fxRootObj, trans.gameObject.layer);
            
            TortaDorUITools.SetActive(fxRoot, true);
        }

        // add target fx
        if (fxName.Length > 0)
        {
            // Effects are looked up by name, which is why each new instance is renamed to fxName
            // below.
            Transform fxTrans = TortaDorUITools.GetTrans(fxRoot, fxName);
            if (fxTrans == null)
            {
                GameObject goTmp = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, fxName, RessStorgeType.RST_Never);
                if (goTmp != null)
                {
                    fxTrans = goTmp.transform;
                    fxTrans.parent = fxRoot;
                    fxTrans.localPosition = Vector3.zero;
                    fxTrans.name = fxName;

                    NGUITools.SetLayer(goTmp, trans.gameObject.layer);

                    fxTrans.localScale = Vector3.one * scale;

                    // modify scale
                    ParticleSystem[] pss = fxTrans.GetComponentsInChildren<ParticleSystem>();
                    for (int i = 0; i < pss.Length; i++)
                    {
                        // Particle size, speed, gravity and lifetime are multiplied by the same
                        // factor so the effect shrinks or grows as a whole.
                        pss[i].startSize *= scale;
                        pss[i].startSpeed *= scale;
                        pss[i].gravityModifier *= scale;
                        pss[i].startLifetime *= scale;
                    }
                    // deactive and reactive to start
                    TortaDorUITools.SetActive(fxTrans, false);
                    TortaDorUITools.SetActive(fxTrans, true);
                }
            }
            else
            {
                TortaDorUITools.SetActive(fxTrans, true);
            }
        }
    }

    /// <summary>
    /// Appends each positive attribute in a fixed order: HP, attack, defense, magic defense, crit,
    /// hit, dodge; m_score is never shown. With a non-empty secFlagStr, entries at even positions
    /// are followed by secFlagStr and odd ones by changeFlagStr. Three entries give entry, sec,
    /// entry, change, entry, sec. A separator always trails the last entry.
    /// </summary>
    public static string GetAttrNameBase(AttrData attr, string changeFlagStr = " ", bool isNeedMaoHao = true, string addStr = "+"
        , string secFlagStr = "")
    {
        string addN = "";
        int v = 0;
        string maoHaoStr = isNeedMaoHao ? ":" : "";

        bool isChangeSec = false;
        if (secFlagStr.Length > 0)
            isChangeSec = true;
        int count = 0;

        if (attr.m_maxHP > 0)
        {
            v = attr.m_maxHP;
            addN += TextData.GetText(185039, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_attack > 0)
        {
            v = attr.m_attack;
            addN += TextData.GetText(185040, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_defense > 0)
        {
            v = attr.m_defense;
            addN += TextData.GetText(185041, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_magicDefense > 0)
        {
            v = attr.m_magicDefense;
            addN += TextData.GetText(185042, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_crit > 0)
        {
            v = attr.m_crit;
            addN += TextData.GetText(185043, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_hit > 0)
        {
            v = attr.m_hit;
            addN += TextData.GetText(185044, new string[] { maoHaoStr + addStr, v.ToString() });
            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        if (attr.m_dodge > 0)
        {
            v = attr.m_dodge;
            addN += TextData.GetText(185045, new string[] { maoHaoStr + addStr, v.ToString() });

            if (isChangeSec && count % 2 == 0)
            {
                addN += secFlagStr;
            }
            else
            {
                addN += changeFlagStr;
            }
            count++;
        }
        return addN;
    }

    /// <summary>
    /// Reads the table directly, bypassing the client-side map and its state.
    /// </summary>
    public static ResChengHao GetResChengHaoByID(int id)
    {
        ResChengHao res = (ResChengHao)ResourceSys.Instance.GetEntry<ResChengHaoList>(id);
        return res;
    }
    #endregion
    
	#region window_show_num
	/// <summary>
	/// IDs not in the map are not counted.
	/// </summary>
	public int GetActiveNum(List<int> list)
	{
		int activeCount = 0;
		for(int i = 0; i < list.Count; i ++)
		{
			CTitleData data = GetTitleDataByID(list[i]);
			if(data != null && data.m_isGet)
				activeCount++;
		}
		
		return activeCount;
	}

	public string GetSingleActiveNumStr(List<int> list)
	{
		// Builds colorB, "(", colorA, count, colorB, "/", total, ")", so only the earned count
		// takes colorA.
		return AddColor(GetActiveNum(list), list.Count, "[05d300]", "[ffffff]");
	}
	
	/// <summary>
	/// Counts only the sorted mode lists, so country titles 1 to 8 and the filtered-out IDs are
	/// excluded from both numbers.
	/// </summary>
	public string GetTotalActiveNumStr()
	{
		int activeNum = 0;
		int totalNum = 0;
		foreach(ModeType type in m_sortedTitleMap.Keys)
		{
			totalNum += m_sortedTitleMap[type].Count;
			activeNum += GetActiveNum(m_sortedTitleMap[type]);
		}
		
		return AddColor(activeNum, totalNum, "[05d300]", "[ffffff]");
	}
	
	public static string AddColor(int a, int b, string colorA, string colorB)
	{
		return colorB+"(" + colorA + a + colorB + "/" + b + ")";
	}
	
	/// <summary>
	/// Same as AddColor but without the brackets around the pair.
	/// </summary>
	public static string AddColorNOFlag(int a, int b, string colorA, string colorB)
	{
		return colorA + a + colorB + "/" + b;
	}
	#endregion	
	
	/// <summary>
	/// Hides the transform when nothing is equipped, the row has no table data, or the hide flag is
	/// set.
	/// </summary>
	public void ShowOrHideChengHaoTitle(Transform trans)
	{
		CTitleData mCurrentTitle = CPlayerTitleSys.Instance.GetCurEquipTitle();
		if (mCurrentTitle != null && mCurrentTitle.m_resData!=null && !CPlayerTitleSys.Instance.m_hideShowTitle )
		{
			TortaDorUITools.SetActive(trans, true);
			SetTitle(trans, mCurrentTitle.m_resData);
		}
		else
		{
			TortaDorUITools.SetActive(trans, false);
		}
	}
	
	/// <summary>
	/// For an arbitrary title and hide value, such as another player's; any non-zero hide, or an ID
	/// not in the local map, hides it.
	/// </summary>
	public void ShowOrHideChengHaoTitle(Transform trans, int titleID, int hide)
	{
		CTitleData mCurrentTitle = GetTitleDataByID(titleID);
		if (mCurrentTitle != null && mCurrentTitle.m_resData!=null && hide==0 )
		{
			TortaDorUITools.SetActive(trans, true);
			SetTitle(trans, mCurrentTitle.m_resData);
		}
		else
		{
			TortaDorUITools.SetActive(trans, false);
		}
	}
	
	public void SetChengHaoTitleByDetailInfo(Transform trans, DetailInfo info)
	{
		// Null inputs leave the transform unchanged, while a missing titleInfo below hides it.
		if(trans==null || info==null)
		{
			return;
		}
		
		tortador.SCTitleInfoRsp titleRsp = info.titleInfo;
		if(titleRsp==null)
		{
			TortaDorUITools.SetActive(trans, false);
			return;
		}
		else
		{
			ShowOrHideChengHaoTitle(trans, titleRsp.current, titleRsp.hide);
		}
	}
}
