/*
 * Keeps one shared registry of a level's creatures, doors, NPC pass doors, portals, bosses and
 * other scene objects, and answers queries about them by pass and batch. Creatures enter through
 * insert, which stamps each one with a key from a static counter and records the key in an ordered
 * list. Lookups walk that list in insertion order and read the dictionary, and erase removes from
 * both. Door and portal queries compare pass and batch with the current GameState, while max-pass,
 * max-batch, monster and trap counts read the loaded map request. The creature Find overloads and
 * counters can skip player partners and high-quality monsters in normal and escort levels.
 */
using System.Collections;
using System.Collections.Generic;
using tools.MapData;

/// <summary>
/// Pairs a stored creature with the pass and batch that the Find overloads and monster counters
/// match against.
/// </summary>
public class GameTargerData
{
	public int batch;
	public int pass;
	public Creature m_creature;
}


public class GameTargetManager
{
    /// <summary>
    /// Holds creature entries under the keys that insert hands out; m_playerDataKeys holds the same
    /// keys in insertion order, so the two must change together, as insert and erase do.
    /// </summary>
    public Dictionary<int, GameTargerData> m_playerData = new Dictionary<int, GameTargerData>();
    private List<int> m_playerDataKeys = new List<int>();
	
	public List<CDoor> m_DoorMsg = new List<CDoor>(); 
	public List<CPortal> m_portalMsg = new List<CPortal>();
	public List<Creature> m_bossList = new List<Creature>();
	public List<UnityEngine.GameObject> m_DynamicBarrier = new List<UnityEngine.GameObject>(); 
    public List<CNPCPassDoor> m_NPCPassDoorList = new List<CNPCPassDoor>();
    public List<CBeautyGrilBroken> m_beautyGrilBroken = new List<CBeautyGrilBroken>();

    /// <summary>
    /// Set by GetAutoMoveNextGB when it finds a portal to head for, and cleared by the next call or
    /// by PortalSearchMoveEnd.
    /// </summary>
    bool m_isPortalSearchMove = false;

    int m_maxPass = 0;

	private GameTargetManager()
	{
    }

	public static GameTargetManager _instance = null;
	private static string ms_lock = "lock";
	/// <summary>
	/// Static counter for creature keys; it grows with each insert and is reset by neither init nor
	/// clear, so it keeps counting across levels.
	/// </summary>
	private static int key = 0;

	/// <summary>
	/// Builds the instance on first call and runs init on it once; later calls return the same
	/// object without clearing anything.
	/// </summary>
	public static GameTargetManager CreateInstance()
	{
		if (_instance == null)
		{
			_instance = new GameTargetManager();
			_instance.init();

			return _instance;
		}
		else
		{
			return _instance;
		}
	}

	/// <summary>
	/// Empties only the creature registry; the door, portal, boss and other lists are left as they
	/// are.
	/// </summary>
	public void init()
	{
			if (m_playerData == null)
				m_playerData = new Dictionary<int, GameTargerData>();

			m_playerData.Clear();
			m_playerDataKeys.Clear();
    }

	public void AddDoor(CDoor door)
	{
		m_DoorMsg.Add(door);
	}

	public void AddPortal(CPortal portal)
	{
		if (null != portal)
		{
			m_portalMsg.Add(portal);
		}
	}

    /// <summary>
    /// Returns the object of the first portal, in the order added, whose pass and batch equal the
    /// current GameState's, which has a target and has not transferred; null if none. The flag is
    /// reset first, so it is true only after a successful search.
    /// </summary>
    public UnityEngine.GameObject GetAutoMoveNextGB()
    {
        m_isPortalSearchMove = false;

        UnityEngine.GameObject resultGB = null;
        var gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
     
        var pass = gameState.m_state.pass;
        var batch = gameState.m_state.batch;
       
        for (int i = 0; i < m_portalMsg.Count; i ++)
        {
            if (m_portalMsg[i].GetPassCount() == pass
                && m_portalMsg[i].GetBatchCount() == batch
                && m_portalMsg[i].IsHaveTargetPortal()
                && !m_portalMsg[i].IsTransfer())
            {
                resultGB = m_portalMsg[i].GetPortalGB();

                m_isPortalSearchMove = true;
                break;
            }   
        }

        return resultGB;
    }

    /// <summary>
    /// Runs the same search as GetAutoMoveNextGB but puts the flag back afterwards, so asking does
    /// not start or cancel a portal search move.
    /// </summary>
    public bool IsNeedPortalSearch()
    {
         var operateValue = m_isPortalSearchMove;
         var gb = GetAutoMoveNextGB();
         m_isPortalSearchMove = operateValue;

        return null != gb;
    }

    public bool IsPortalSearchMove()
    {
        return m_isPortalSearchMove;
    }

    public void PortalSearchMoveEnd()
    {
        m_isPortalSearchMove = false;
    }

    public void AddBeautyGirlBroken(CBeautyGrilBroken broken)
    {
        m_beautyGrilBroken.Add(broken);
    }

    public void RemoveBeautyGrilBroken(CBeautyGrilBroken broken)
    {
        m_beautyGrilBroken.Remove(broken);
    }

    public void ClearBeautyGirlBroken()
    {
        m_beautyGrilBroken.Clear();
    }

    public List<CBeautyGrilBroken> getBeautyGirlBroken()
    {
        return m_beautyGrilBroken;
    }

    public void AddNPCPassDoor(CNPCPassDoor door)
    {
        m_NPCPassDoorList.Add(door);
    }

    public void AddDynamicBarrier(UnityEngine.GameObject gb)
    {
		m_DynamicBarrier.Add(gb);
    }

    public void AddBoss(CMonster boss)
    {
        if (null != boss)
        {
            m_bossList.Add(boss);
        }
    }

    public List<Creature> GetBoss()
    {
        return m_bossList;
    }
    
    //是否还有BOSS
    public bool HasBoss()
    {
        bool ret = false;
        if (null != m_bossList && m_bossList.Count >= 1)
        {
            ret = true;
        }

        return ret;
    }

    public void RemoveBoss(CMonster boss)
    {
        if(null != boss)
        {
            m_bossList.Remove(boss);
        }
    }

	/// <summary>
	/// Picks the door with the lowest batch below 99, among doors of the current pass in escort
	/// levels or of the previous pass in every other game type. With doors of that pass at batches
	/// 3 and 1, batch 1 is returned; on equal batches the first one added wins, since the test is
	/// strictly less than. Null when none match.
	/// </summary>
	public CDoor GetCurrentDoor()
	{
		var gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState; 
		CDoor door = null;
		int batch = 99;
		for(int i = 0;i < m_DoorMsg.Count;i++)
		{
			if(GameState.GetGameType() == GameType.TYPE_Convoy)
			{
				if(m_DoorMsg[i].m_data.pass == gameState.m_state.pass && m_DoorMsg[i].m_data.batch <batch)
				{
					door = m_DoorMsg[i];
					batch = m_DoorMsg[i].m_data.batch;
				}
			}
			else
			{
				if(m_DoorMsg[i].m_data.pass == gameState.m_state.pass - 1 && m_DoorMsg[i].m_data.batch <batch)
				{
					door = m_DoorMsg[i];
					batch = m_DoorMsg[i].m_data.batch;
				}
			}
		}

		return door;
    }

    /// <summary>
    /// Same lowest-batch choice as GetCurrentDoor, but always for the current pass, whatever the
    /// game type.
    /// </summary>
    public CNPCPassDoor GetCurrentNPCPassDoor()
    {
        var gameState = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
        CNPCPassDoor door = null;
        int batch = 99;
        for (int i = 0; i < m_NPCPassDoorList.Count; i++)
        {
            if (m_NPCPassDoorList[i].m_data.pass == gameState.m_state.pass && m_NPCPassDoorList[i].m_data.batch < batch)
            {
                door = m_NPCPassDoorList[i];
                batch = m_NPCPassDoorList[i].m_data.batch;
            }
        }

        return door;
    }
    
	/// <summary>
	/// Returns the last NPC pass door in the list that shares door's pass and has that pass's
	/// highest batch; door must not be null, as its data is read. The maximum is recomputed for
	/// every element checked.
	/// </summary>
	public CNPCPassDoor GetCurPassMaxBatchNPCPassDoor(CNPCPassDoor door)
    {
        CNPCPassDoor item = null;
		for (int i = 0; i < m_NPCPassDoorList.Count; i++)
		{
			if(m_NPCPassDoorList[i].m_data.pass == door.m_data.pass &&
			   m_NPCPassDoorList[i].m_data.batch  == GetNPCPassDoorMaxBatch(door.m_data.pass) )
			{
				item = m_NPCPassDoorList[i];
			}
		}
		return item;
    }

	/// <summary>
	/// Door counterpart of GetCurPassMaxBatchNPCPassDoor: returns the last door of door's pass
	/// whose batch equals that pass's maximum from GetDoorMaxBatch.
	/// </summary>
	public CDoor GetCurPassMaxBatchDoor(CDoor door)
	{
		CDoor item = null;
		for (int i = 0; i < m_DoorMsg.Count; i++)
		{
			if(m_DoorMsg[i].m_data.pass == door.m_data.pass &&
			   m_DoorMsg[i].m_data.batch  == GetDoorMaxBatch(door.m_data.pass) )
			{
				item = m_DoorMsg[i];
			}
		}
		return item;
	}

	/// <summary>
	/// Removes one door, the last one in the list with this pass and batch; when none match, door
	/// stays null and the list is left unchanged.
	/// </summary>
	public void RemoveDoor(int pass,int batch)
	{
		CDoor door = null;
		CDoor curDoor = null;
		for(int i = 0;i < m_DoorMsg.Count;i++)
		{
			curDoor = m_DoorMsg[i];
			if(curDoor.m_data.pass == pass && curDoor.m_data.batch == batch)
			{
				door = curDoor;
			}
		}

		m_DoorMsg.Remove(door);
	}
    
	public bool HasDoor(int pass,int batch)
	{
        for (int i = 0; i < m_DoorMsg.Count; i++)
        {
            CDoor curDoor = m_DoorMsg[i];
            if (curDoor.m_data.pass == pass && curDoor.m_data.batch == batch)
            {
                return true;
            }
        }

        return false;
	}
    

    /// <summary>
    /// Removes the last NPC pass door with this pass and batch, in the same way as RemoveDoor.
    /// </summary>
    public void RemoveNPCPassDoor(int pass, int batch)
    {
        CNPCPassDoor door = null;
        for (int i = 0; i < m_NPCPassDoorList.Count; i++)
        {
            CNPCPassDoor curDoor = m_NPCPassDoorList[i];
            if (curDoor.m_data.pass == pass && curDoor.m_data.batch == batch)
            {
                door = curDoor;
            }
        }

        m_NPCPassDoorList.Remove(door);
    }
    
	/// <summary>
	/// Stores the entry under the next static key and writes that key into the creature, which
	/// erase and Find(int) later match on; mapItem and its creature must not be null.
	/// </summary>
	public GameTargerData insert(GameTargerData mapItem)
	{
            m_playerData.Add(key, mapItem);
            m_playerDataKeys.Add(key);
            mapItem.m_creature.key = key;
		key ++;
        return mapItem;
	}
    
	/// <summary>
	/// Returns the first creature of type PT_Player in insertion order, or null if none has been
	/// inserted.
	/// </summary>
	public Creature GetPlayer()
    {
            for (int i = 0; i < m_playerDataKeys.Count; i++)
            {
                var playerData = m_playerData[m_playerDataKeys[i]];
				if(playerData.m_creature.type == PointType.PT_Player)
				{
					return playerData.m_creature;
				}
            }

        return null;
    }
    
    /// <summary>
    /// Like GetPlayer, but returns the first PT_NPC creature.
    /// </summary>
    public Creature GetNPC()
    {
            for (int i = 0; i < m_playerDataKeys.Count; i++)
            {
                var playerData = m_playerData[m_playerDataKeys[i]];
				if(playerData.m_creature.type == PointType.PT_NPC)
				{
					return playerData.m_creature;
				}
            }

        return null;
    }

	//获得最大关卡通过根据地图配置
	public int GetMaxPass()
	{
		int max = 0;
		var req = LoadingState.m_reqmap;
		ReqMapItem item = null;
		for (int i = 0; i < req.m_mapItemList.Count; i++)
		{
			item = req.m_mapItemList[i];
			// Only map items of point types 1 and 13 count toward the pass maximum; with none, 0
			// is returned.
			if(item.m_pointType == 1 || item.m_pointType == 13)
			{
				if(item.m_pass > max)
				{
					max = item.m_pass;
				}
			}
		}
		return max;
	}

    /// <summary>
    /// Returns the highest batch of any map item, of any point type, in the given pass; 0 when the
    /// pass has no items.
    /// </summary>
    public int GetMaxBatch(int pass)
    {
        int max = 0;
        var req = LoadingState.m_reqmap;
        ReqMapItem item = null;
        for (int i = 0; i < req.m_mapItemList.Count; i++)
        {
            item = req.m_mapItemList[i];
            if (item.m_pass == pass)
            {
                if (item.m_batch > max)
                {
                    max = item.m_batch;
                }
            }
        }
        return max;
    }

	/// <summary>
	/// Returns the highest batch among registered doors of the pass, or 0 if there are none; unlike
	/// GetMaxBatch it reads the door list, not the map request.
	/// </summary>
	public int GetDoorMaxBatch(int pass)
	{
		int max = 0;
		for(int i =0;i < m_DoorMsg.Count;i++)
		{
			CDoor door = m_DoorMsg[i];
			if(door.m_data.pass == pass)
			{
				if(door.m_data.batch > max)
				{
					max = door.m_data.batch;
				}
			}
		}

		return max;
	}

    /// <summary>
    /// Same as GetDoorMaxBatch, but over the NPC pass doors.
    /// </summary>
    public int GetNPCPassDoorMaxBatch(int pass)
    {
        int max = 0;
        for (int i = 0; i < m_NPCPassDoorList.Count; i++)
        {
            CNPCPassDoor door = m_NPCPassDoorList[i];
            if (door.m_data.pass == pass)
            {
                if (door.m_data.batch > max)
                {
                    max = door.m_data.batch;
                }
            }
        }

        return max;
    }

    /// <summary>
    /// Callback for Find; setting isBreak to true stops the walk after the current entry.
    /// </summary>
    public delegate void ForDelegateDB(GameTargerData data, ref bool isBreak);

	/// <summary>
	/// Calls action on each entry whose creature type, pass and batch match, in insertion order,
	/// skipping partners and filtered monsters; a null action makes it return at once.
	/// </summary>
	public void Find(PointType type, int pass, int batch, ForDelegateDB action)
	{
        if (action == null)
        {
            return;
        }

        bool isbreak = false;
            for (int i = 0; i < m_playerDataKeys.Count; i++)
			{
				var playerData = m_playerData[m_playerDataKeys[i]];
				if (playerData.m_creature.type == type
					&& playerData.pass == pass
					&& playerData.batch == batch)
				{
                    //玩家伙伴及精英怪不作消灭怪物的判断
                    if (playerData.m_creature.type == PointType.PT_Monster 
                        && playerData.m_creature is CPlayerMonster)
                    {
                        continue;
                    }

                    //运镖怪物过滤判断
                    if (playerData.m_creature.type == PointType.PT_Monster
                        && playerData.m_creature is CMonster
                        && ((playerData.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        // The game type is read for each entry; in game types other than normal
                        // and escort, monsters of any quality are passed on.
                        continue;
                    }

					action(playerData, ref isbreak);
					
					if (isbreak)
						break;
				}
			}
	}

	/// <summary>
	/// Lazy version of the delegate Find: the registry and game type are read as enumeration
	/// proceeds, not when Find is called.
	/// </summary>
	public IEnumerable<GameTargerData> Find(PointType type, int pass, int batch)
	{
            for (int i = 0; i < m_playerDataKeys.Count; i++)
			{
				var data = m_playerData[m_playerDataKeys[i]];
				if (data.m_creature.type == type
					&& data.pass == pass
					&& data.batch == batch)
				{
                    //玩家伙伴及精英怪不作消灭怪物的判断
                    if (data.m_creature.type == PointType.PT_Monster
                        && data.m_creature is CPlayerMonster)
                    {
                        continue;
                    }

                    //运镖怪物过滤判断
                    if (data.m_creature.type == PointType.PT_Monster
                        && data.m_creature is CMonster
                        && ((data.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        continue;
                    }

					yield return data;
				}
			}
	}

    /// <summary>
    /// Counts matching monsters, leaving out player partners, and monsters of quality 5 or more in
    /// normal and escort levels, as Find does.
    /// </summary>
    public int getMonsterNum(PointType type, int pass, int batch)
	{
		int monsterNum = 0;

        for (int i = 0; i < m_playerDataKeys.Count; i++)
        {
            var data = m_playerData[m_playerDataKeys[i]];
            if (data.m_creature.type == type
                && data.pass == pass
                && data.batch == batch)
            {
                // Only PT_Monster entries are counted, so any other type gives 0 even when entries
                // match.
                if (data.m_creature.type == PointType.PT_Monster)
                {
                    //玩家伙伴及精英怪不作消灭怪物的判断
                    if (data.m_creature is CPlayerMonster)
                    {
                        continue;
                    }

                    //运镖怪物过滤判断
                    if ((data.m_creature is CMonster)
                        && ((data.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        continue;
                    }

                    monsterNum++;
                }

            }
        }
		
		return monsterNum;
	}

	/// <summary>
	/// Counts every entry of the type across all passes and batches, with none of the partner or
	/// quality filters.
	/// </summary>
	public int getMonsterRemainNum(PointType type)
	{
		int monsterNum = 0;
		
		for (int i = 0; i < m_playerDataKeys.Count; i++)
		{
			var data = m_playerData[m_playerDataKeys[i]];
			if(data.m_creature.type == type)
			{
				monsterNum++;
			}
		}
		
		return monsterNum;
	}

    /// <summary>
    /// Counts matching entries of a pass in any batch; as in the three-argument version, a type
    /// other than PT_Monster gives 0.
    /// </summary>
    public int getMonsterNum(PointType type, int pass)
    {
        int monsterNum = 0;

        for (int i = 0; i < m_playerDataKeys.Count; i++)
        {
            var data = m_playerData[m_playerDataKeys[i]];
            if (data.m_creature.type == type
                && data.pass == pass)
            {
                if (data.m_creature.type == PointType.PT_Monster)
                {
                    // The count is raised before the partner and quality checks, so those continue
                    // statements do not lower it and every PT_Monster entry of the pass is
                    // counted.
                    monsterNum++;

                    //玩家伙伴及精英怪不作消灭怪物的判断
                    if (data.m_creature is CPlayerMonster)
                    {
                        continue;
                    }

                    //运镖怪物过滤判断
                    if ((data.m_creature is CMonster)
                        && ((data.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        continue;
                    }
                }

            }
        }

        return monsterNum;
    }

	/// <summary>
	/// Yields matching entries of a pass in any batch; only the quality filter applies here, so
	/// player partners are included.
	/// </summary>
	public IEnumerable<GameTargerData> Find(PointType type, int pass)
    {
            for (int i = 0; i < m_playerDataKeys.Count; i++)
			{
				var data = m_playerData[m_playerDataKeys[i]];
				if (data.m_creature.type == type
					&& data.pass == pass )
				{
                    //运镖怪物过滤判断
                    if (data.m_creature.type == PointType.PT_Monster
                        && data.m_creature is CMonster
                        && ((data.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        continue;
                    }

					yield return data;
				}
			}
	}

	/// <summary>
	/// Yields entries whose creature carries this key, leaving out monsters removed by the quality
	/// filter; partners are not filtered.
	/// </summary>
	public IEnumerable<GameTargerData> Find(int key)
	{
			for (int i = 0; i < m_playerDataKeys.Count; i++)
			{
				var data = m_playerData[m_playerDataKeys[i]];
				if (data.m_creature.key == key)
				{
                    //运镖怪物过滤判断
                    if (data.m_creature.type == PointType.PT_Monster
                        && data.m_creature is CMonster
                        && ((data.m_creature as CMonster).m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_Normal || GameState.GetGameType() == GameType.TYPE_Convoy)))
                    {
                        continue;
                    }

					yield return data;
				}
			}
	}


	/// <summary>
	/// Removes and returns the non-player entry whose creature has this key, or returns null. Key
	/// -1 and any call during a cut scene remove nothing, and a player entry is never erased.
	/// </summary>
	public GameTargerData erase(int key)
	{
        if (key == -1)
        {
            return null;
        }

        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return null;
        }

            for (int i = 0; i < m_playerDataKeys.Count; i++)
            {
                var data = m_playerData[m_playerDataKeys[i]];
                if (data.m_creature.type != PointType.PT_Player
					&& data.m_creature.key == key)
                {
                    // Removes by the creature's key, which matches the dictionary key because
                    // insert wrote the same value into both.
                    m_playerData.Remove(key);
                    m_playerDataKeys.Remove(key);

                    return data;
                }
            }

        return null;
    }

	/// <summary>
	/// Only the first door with this pass and batch decides the answer; false when there is no such
	/// door.
	/// </summary>
	public bool GetIsPassed(int pass , int batch)
	{
        for (int i = 0; i < m_DoorMsg.Count; i ++)
        {
            if (m_DoorMsg[i].m_data.pass == pass
                && m_DoorMsg[i].m_data.batch == batch)
            {
                if (m_DoorMsg[i].GetIsPassed())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
	}

	/// <summary>
	/// Counts map items of point types 1 or 9 placed in this pass and batch, from the loaded map
	/// request rather than the live registry.
	/// </summary>
	public int getMosnterNumOfOneBatch(int pass , int batch)
    {
        var req = LoadingState.m_reqmap;
        int monsterNum = 0;
        for (int i = 0; i < req.m_mapItemList.Count; i++)
        {
            var item = req.m_mapItemList[i];
            if (item.m_pointType == 1 || item.m_pointType == 9)
            {
                if (batch == item.m_batch && pass == item.m_pass)
                {
                    monsterNum++;
                }
            }
        }

		return monsterNum;
    }

    /// <summary>
    /// 统计地图陷阱数量
    /// </summary>
    public Dictionary<int, int> getTrapNum()
    {
        var req = LoadingState.m_reqmap;
        Dictionary<int, int> traps = new Dictionary<int, int>();
        for (int i = 0; i < req.m_mapItemList.Count; i++)
        {
            var item = req.m_mapItemList[i];
            // Point type 12 items are grouped by their m_id; for ids 5, 5 and 7 the result is {5:
            // 2, 7: 1}.
            if (item.m_pointType == 12)
            {
                if (traps.ContainsKey(item.m_id))
                {
                    traps[item.m_id]++;
                }
                else
                {
                    traps.Add(item.m_id, 1);
                }
            }
        }
        return traps;
    }

    /// <summary>
    /// Empties the creature registry, doors, portals, bosses and NPC pass doors; dynamic barriers
    /// and m_beautyGrilBroken are kept, and the static key counter keeps counting.
    /// </summary>
    public void clear()
    {
        m_playerData.Clear();
        m_playerDataKeys.Clear();
        m_DoorMsg.Clear();
		m_portalMsg.Clear();
        m_bossList.Clear();
        m_NPCPassDoorList.Clear();
    }
}
