/*
 * Spawns and tracks real-time world objects (monsters, chests, area bosses, country-war guards,
 * escort cars, minerals) from server messages and the monster resource table, all through the
 * shared CurWorkMgr manager. Init must run first: it publishes Instance, creates the manager,
 * builds the born-position and born-zone lookups from the table, and hooks game events. Most
 * creation paths filter each table entry against CurZoneType, queue a preload, and build the scene
 * object under RootTrans in the preload callback. Assigning EnterRTMonsterInfo registers the
 * network push handlers, and EnterCreateObjectsNow later consumes the stored enter messages.
 * SysUpdate drives per-frame updates only while the player is in a country-border scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class RealTimeMonsterSys : ISystem
{
    /// <summary>
    /// Set by Init to the running system, so it stays null until Init has run; the new modifier
    /// hides an inherited member of the same name.
    /// </summary>
    public new static RealTimeMonsterSys Instance = null;

    /// <summary>
    /// Values double as the zoneType column of the monster table and as the low byte of the
    /// born-map keys, so their numbers matter, not just their names.
    /// </summary>
    public enum ZoneType
    {
        None = 0,

        /// <summary>
        /// Implicitly 1, 2 and 3, matching the country IDs that ChangeCountryIDEnumToZoneType maps
        /// one to one.
        /// </summary>
        JingGuo,
        ChiGuo,
        QingGuo,

        /// <summary>
        /// 11 to 13; GetRTMonseterZoneType reaches these by computing 10 plus the player's country
        /// ID, e.g. country 2 gives 12, ChiMonsterMap.
        /// </summary>
        JingMonsterMap = 11,
        ChiMonsterMap,
        QingMonsterMap,

        Border = 101,
        NanTianMen = 102,

        /// <summary>
        /// Entries with this zone pass CheckObjectZoneTypeLegal in any zone and are created with
        /// the TeamFuben scene type instead of CountryBorder.
        /// </summary>
        TeamFubenType = 999,
        IngoreType = 1000,//不管这个野怪是刷在哪儿

        /// <summary>
        /// Evaluates to 1001, one past IngoreType.
        /// </summary>
        Max
    }

    /// <summary>
    /// Carries a server-side monster identity into CreateObject: the table ID, the server sequence
    /// number that tells apart several live instances of one table ID, and an optional server-given
    /// spawn position.
    /// </summary>
    public class NetMonsterData
    {
        //此monster是从服务器那边来的
        public zenrelin.ResRTMonsterID m_ID;
        /// <summary>
        /// Copied into the created object's RTObjectID so later lookups and destroys by type, id
        /// and seq can find this instance.
        /// </summary>
        public int m_svrSeq;
        public int m_svrZoneType;
        /// <summary>
        /// Only meaningful when m_hasSvrBornPos is true; otherwise CreateObject leaves whatever
        /// born position obData.Init assigned.
        /// </summary>
        public Vector3 m_bornPos = Vector3.zero;
        public bool m_hasSvrBornPos = false;
        public NetMonsterData(zenrelin.ResRTMonsterID id, int seq)
        {
            m_ID = id;
            m_svrSeq = seq;
        }
        public NetMonsterData(zenrelin.ResRTMonsterID id, int seq, int svrZoneType)
        {
            m_ID = id;
            m_svrSeq = seq;
            m_svrZoneType = svrZoneType;
        }
        /// <summary>
        /// Setting the position through this method is what raises the flag CreateObject checks, so
        /// assign m_bornPos only here.
        /// </summary>
        public void SaveSvrBornPos(Vector3 pos)
        {
            m_bornPos = pos;
            m_hasSvrBornPos = true;
        }
    }

    /// <summary>
    /// Changed only through CurZoneType so the nearest-spawn memory is reset when the zone
    /// switches.
    /// </summary>
    ZoneType _m_curZoneType = ZoneType.None;
    public ZoneType CurZoneType
    {
        get { return _m_curZoneType; }
        // Any change of zone resets m_lastFindAreaCode to -1, so FindNearestAreaCodePos neither
        // skips nor falls back to a cell remembered from another map.
        set
        {
            if (_m_curZoneType != value)
            {
                m_lastFindAreaCode = -1;
            }
            _m_curZoneType = value;
        }
    }

    public RTObjectMainMgr CurWorkMgr;

    Transform _rootTrans;
    /// <summary>
    /// Lazily resolves the parent for spawned objects: finds the window object by name, then its
    /// RTMonster child, creating that child if absent. If the window is not found it returns null
    /// and retries on the next read; Reset and DestroyObjects clear the cache to force a fresh
    /// lookup.
    /// </summary>
    public Transform RootTrans
    {
        get
        {
            if (_rootTrans == null)
            {
                var mapRoot = GameObject.Find("Dradera3D_ui_window");
                if (mapRoot != null)
                {
                    _rootTrans = TortaDorUITools.GetTrans(mapRoot.transform, "RTMonster");
                    // No existing child, so a fresh empty object is created and attached under the
                    // map root.
                    if (_rootTrans == null)
                    {
                        var aTmpObj = new GameObject();
                        aTmpObj.name = "RTMonster";
                        _rootTrans = aTmpObj.transform;
                        _rootTrans.parent = mapRoot.transform;
                        // Zero offset and unit scale make children positioned relative to the map
                        // root exactly as their world coordinates are given.
                        _rootTrans.localPosition = Vector3.zero; 
                        _rootTrans.localScale = Vector3.one;
                    }

                }
            }
            return _rootTrans;
        }
    }

    /// <summary>
    /// Maps a packed key to the set of spawn cells (see CalculatePositionAreaCode). Keys are (type
    /// &lt;&lt; 8) + zoneType, or (monsterID &lt;&lt; 8) + zoneType for specific monsters; e.g.
    /// type 2 in zone 11 gives 2 * 256 + 11 = 523.
    /// </summary>
    Dictionary<int, HashSet<int>> m_bornPosMap = new Dictionary<int, HashSet<int>>();
    /// <summary>
    /// Maps both a monster type and a specific monsterID to every zoneType the table lists for it;
    /// read by GetRTMonseterZoneType.
    /// </summary>
    Dictionary<int, HashSet<int>> m_bornZoneMap = new Dictionary<int, HashSet<int>>();

    /// <summary>
    /// Set from outside once the player has finished entering; SysUpdate skips manager updates
    /// while it is false, and Reset clears it.
    /// </summary>
    bool _m_playerInScene = false;
    public bool PlayerInSceneNow { get { return _m_playerInScene; } set { _m_playerInScene = value; } }

    RTObjectMainMgr.RTObjectType _m_rtObjectType;
    tortador.SCAreaRTmonsterInfo m_enterRTMonsterInfo;
    tortador.SCAreaBossEnter m_enterAreaBossInfo;
    /// <summary>
    /// Assigning this, even with null, also calls RegisterNetPush, so the push handlers are in
    /// place before EnterCreateObjectsNow builds the initial monsters.
    /// </summary>
    public tortador.SCAreaRTmonsterInfo EnterRTMonsterInfo
    {
        get{ return m_enterRTMonsterInfo; }
        set
        {
            m_enterRTMonsterInfo = value;
            RegisterNetPush();
        }
    }
    public tortador.SCAreaBossEnter EnterAreaBossInfo
    {
        get { return m_enterAreaBossInfo; }
        set { m_enterAreaBossInfo = value; }
    }

    /// <summary>
    /// Order matters: Instance and the manager must exist before the event handlers can fire, and
    /// the born maps must be filled before any nearest-position query.
    /// </summary>
    public override void Init()
    {
        m_isControlUpdate = true;
        Instance = this;

        InitMgr();

        InitRTMonsterBornPos();

        // The death event passes the dead object's RTObjectID as p1; the cast throws if another
        // type is sent.
        EventSys.Instance.AddHander(EEventType.RTMonsterDeath, delegate(EEventType eventID, object p1, object p2)
        {
            if(CurWorkMgr != null)
            {
                RTObjectID aTmpMonID = (RTObjectID)p1;
                CurWorkMgr.DestroyObject(aTmpMonID);
            }
        });
        // The packet from a leaving player lists the monsters to remove, handled by
        // HandleLeaveZone.
        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, delegate(EEventType eventid, object p1, object p2)
        {
            HandleLeaveZone((tortador.SCPackage)p1);
        });
        // When a guard dies, the remaining guards re-evaluate whether they stay invincible.
        EventSys.Instance.AddHander(EEventType.CountryWarCreatureDeath, delegate(EEventType eventId, object p1, object p2)
        {
            if (CurWorkMgr != null)
            {
                UpdateCWCreatureDepend();
            }
        });

        // War end removes every country-war guard object at once.
        EventSys.Instance.AddHander(EEventType.CountryWarEnd, delegate(EEventType eventID, object p1, object p2)
                                                              {
                                                                  if (CurWorkMgr != null)
                                                                      CurWorkMgr.DestroyObjectsByType(RTObjectMainMgr.RTObjectType.CountryWarCreature);
                                                              });
    }
    /// <summary>
    /// Rebuilds both born maps from the whole monster table. Chests (type 3) and area bosses are
    /// keyed by type only and deduplicated by type, id and zone; other entries are keyed by type
    /// and by monsterID, deduplicated by monsterID, batch and zone, and also record the zones each
    /// monsterID spawns in.
    /// </summary>
    void InitRTMonsterBornPos()
    {
        m_bornPosMap.Clear();
        m_bornZoneMap.Clear();

        var aTabelSys = ResourceSys.Instance;
        var aRTMonsterTable = aTabelSys.GetTable<zenrelin.ResRTMonsterList>();
        zenrelin.ResRTMonster aMon;
        int aMonsterKey;
        int aMonsterIDKey;
        long aKey;
        Vector3 aPos;
        HashSet<long> aRecordKeyHashSet = new HashSet<long>();
        foreach (var aRTMonsterData in aRTMonsterTable.Values)
        {
            aMon = aRTMonsterData as zenrelin.ResRTMonster;

            // Chests and area bosses get no per-monster key, so aMonsterIDKey is 0 and the second
            // born-map entry below is skipped.
            if(aMon.ID.type == 3 || aMon.ID.type == (int)RTObjectMainMgr.RTObjectType.RTAreaBoss)//宝箱和野外BOSS
            {
                aMonsterKey = (aMon.ID.type << 8) + aMon.zoneType;
                aMonsterIDKey = 0;//宝箱和boss
                // Dedup key mixes id and zone; e.g. type 3, id 2, zone 11 gives 3 + 131072 + 11 =
                // 131086.
                aKey = (aMon.ID.type + (aMon.ID.id << 16) + aMon.zoneType);
            }
            else
            {
                aMonsterKey = (aMon.ID.type << 8) + aMon.zoneType;//monster的zone出生地
                aMonsterIDKey = (aMon.monsterID << 8) + aMon.zoneType;//指定monsterID的出生zone
                // Rows sharing monsterID, batch and zone get the same key, e.g. monsterID 5, batch
                // 2, zone 11 gives 5 + 131072 + 11 = 131088, so only the first such row adds a
                // spawn cell.
                aKey = (aMon.monsterID + (aMon.batch << 16) + aMon.zoneType);

                //以monsterID记录地图
                if(!m_bornZoneMap.ContainsKey(aMon.monsterID))
                {
                    m_bornZoneMap.Add(aMon.monsterID, new HashSet<int>());
                }
                if(!m_bornZoneMap[aMon.monsterID].Contains(aMon.zoneType))
                {
                    m_bornZoneMap[aMon.monsterID].Add(aMon.zoneType);
                }
            }

            //以type记录地图
            if (!m_bornZoneMap.ContainsKey(aMon.ID.type))
            {
                // Every row, whatever its branch, records its zone under its type so zone lookups
                // by type always work.
                m_bornZoneMap.Add(aMon.ID.type, new HashSet<int>());
            }
            if (!m_bornZoneMap[aMon.ID.type].Contains(aMon.zoneType))
            {
                m_bornZoneMap[aMon.ID.type].Add(aMon.zoneType);
            }

            if (!aRecordKeyHashSet.Contains(aKey))//一个怪只记录一个出生点
            {
                aRecordKeyHashSet.Add(aKey);//同一个monster的批次和地图一致时会重复添加出生点

                // Only bornPos0 of a row is used; it is reduced to a 10-unit grid cell before
                // storing.
                aPos = new Vector3(aMon.bornPos0.x, aMon.bornPos0.y, aMon.bornPos0.z);

                if (!m_bornPosMap.ContainsKey(aMonsterKey))
                {
                    m_bornPosMap.Add(aMonsterKey, new HashSet<int>());
                }
                // HashSet storage merges rows that fall in the same cell, so each cell appears
                // once per key.
                m_bornPosMap[aMonsterKey].Add(CalculatePositionAreaCode(aPos));

                if (aMonsterIDKey > 0)//指定怪刷新点的，这里也记录一个，为了读取雇佣战等怪物刷新点
                {
                    if (!m_bornPosMap.ContainsKey(aMonsterIDKey))
                    {
                        m_bornPosMap.Add(aMonsterIDKey, new HashSet<int>());
                    }
                    m_bornPosMap[aMonsterIDKey].Add(CalculatePositionAreaCode(aPos));
                }
            }
        }
    }
    /// <summary>
    /// Side length in world units of one grid cell used for spawn lookups; ReverseAreaDimen (0.1)
    /// turns a multiply into the division.
    /// </summary>
    public const float AreaDimen = 10;
    const float ReverseAreaDimen = 1 / AreaDimen;
    /// <summary>
    /// Packs a position's grid cell into one int: x cell in the high 16 bits, z cell in the low 16
    /// bits as unsigned; y is ignored. Example (35, 0, -12): x = 3, z = -1, giving 196608 | 65535 =
    /// 262143.
    /// </summary>
    int CalculatePositionAreaCode(Vector3 pos)
    {
        // The float-to-short cast truncates toward zero, so 35 gives 3 and -12 gives -1.
        short x = (short) (pos.x * ReverseAreaDimen);
        short z = (short)(pos.z * ReverseAreaDimen);

        return (x << 16) | (ushort)z;
    }

    /// <summary>
    /// Returns the centre of the stored cell closest to selfPos by Manhattan distance in cells,
    /// skipping the caller's own cell and the remembered cell; on ties the first found in set
    /// iteration order wins. If nothing qualifies it falls back to the remembered cell, and with no
    /// memory it returns selfPos unchanged.
    /// </summary>
    Vector3 FindNearestAreaCodePos(HashSet<int> areaCodeSet, Vector3 selfPos)
    {
        int aSelfAreaCode = CalculatePositionAreaCode(selfPos);
        // Arithmetic shift restores the signed x cell; the short cast reads the low 16 bits back
        // as a signed z cell.
        short aSelfX = (short)(aSelfAreaCode >> 16);
        short aSelfZ = (short)aSelfAreaCode;
        int aOffSet = int.MaxValue;
        int aTmpOffset;
        int aNearestAreaCode = -1;
        bool aFound = false;
        foreach (int areaCode in areaCodeSet)
        {
            // Skipping the remembered cell makes repeated queries move on to a different spawn
            // point instead of returning the same one.
            if(m_lastFindAreaCode == areaCode)
                continue;

            if(aSelfAreaCode == areaCode)
                continue;

            short aTmpX = (short)(areaCode >> 16);
            short aTmpZ = (short)areaCode;
            // Distance in cells, e.g. self (0, 0) and target (3, -1) gives 3 + 1 = 4.
            aTmpOffset = Mathf.Abs(aSelfX - aTmpX) + Mathf.Abs(aSelfZ - aTmpZ);
            if(aTmpOffset < aOffSet)
            {
                aOffSet = aTmpOffset;
                aNearestAreaCode = areaCode;
                aFound = true;
            }
        }
        // Only reached when every candidate was skipped; the previously remembered cell is reused
        // so the caller still gets a target.
        if (!aFound && m_lastFindAreaCode != -1)
        {
            aNearestAreaCode = m_lastFindAreaCode;
            aFound = true;
        }
        // Any found or remembered cell leads to a returned position, including cells with
        // negative x, which pack to a negative int.
        if (aFound)
        {
            // Remembers the caller's own current cell, not the returned one, so that cell is
            // skipped and used as the fallback on the next search.
            m_lastFindAreaCode = aSelfAreaCode;

            short aX = (short)(aNearestAreaCode >> 16);
            int aZ = (short)aNearestAreaCode;
            // Cell centre: x * 10 + 5, e.g. cell (3, -1) gives (35, y, -5), keeping the caller's
            // height.
            return new Vector3(aX * AreaDimen + AreaDimen * 0.5f, selfPos.y, aZ * AreaDimen + AreaDimen * 0.5f);
        }

        // Reached when the set is empty or only holds skipped cells and nothing is remembered.
        return selfPos;
    }

    /// <summary>
    /// Replaces the manager and drops cached root, pending enter messages and the in-scene flag;
    /// born maps and CurZoneType are kept.
    /// </summary>
    public override void Reset()
    {
        InitMgr();
        _rootTrans = null;
        m_enterRTMonsterInfo = null;
        m_enterAreaBossInfo = null;
        _m_rtObjectType = RTObjectMainMgr.RTObjectType.None;
        _m_playerInScene = false;
    }

    /// <summary>
    /// Preload callbacks read CurWorkMgr when they run, so objects queued before a reset are built
    /// into the new manager.
    /// </summary>
    void InitMgr()//清除数据的时候需要重新创建mgr
    {
        CurWorkMgr = new RTObjectMainMgr();
        CurWorkMgr.Init();
    }


    #region TestCode


    /// <summary>
    /// Builds every table entry whose zone matches the current map, with sequence 0, bypassing the
    /// server.
    /// </summary>
    public void CreateObjectsTest()
    {
        var aList = new List<NetMonsterData>();
        var aTabelSys = GameRoot.GetGameSystem<ResourceSys>();
        var aInfo = aTabelSys.GetTable<zenrelin.ResRTMonsterList>();
        // The zone must be set before CreateObjects, which filters every entry against
        // CurZoneType.
        CurZoneType = ChangeCountryIDEnumToZoneType(CCountryBorderPVPSys.Instance.CountryMapID);

        foreach (var d in aInfo.Keys)
        {
            {
                if(!CheckObjectZoneTypeLegal((ZoneType)((aInfo[d] as zenrelin.ResRTMonster).zoneType), CurZoneType))
                    continue;
                aList.Add(new NetMonsterData(d as zenrelin.ResRTMonsterID, 0));
            }
        }
        CreateObjects(aList);
    }
    #endregion


    /// <summary>
    /// 加入组队副本前创建野怪
    /// </summary>
    public void EnterCreateObjectsNow()
    {
        // Setting the zone first makes CreateObject keep only entries for the map being entered.
        CurZoneType = ChangeCountryIDEnumToZoneType(CCountryBorderPVPSys.Instance.CountryMapID);

        CreateObjects_FromServer(m_enterRTMonsterInfo);
        // The field is cleared directly rather than through the property so RegisterNetPush is not
        // run again, and a second call creates nothing.
        m_enterRTMonsterInfo = null;

        // Area bosses skip the zone check inside CreateSingleAreaBossFromSvr.
        CreateAreaBossFromSvr(m_enterAreaBossInfo);
        m_enterAreaBossInfo = null;
    }

    /// <summary>
    /// Converts each server monster into NetMonsterData and creates them; returns at once on a null
    /// message.
    /// </summary>
    public void CreateObjects_FromServer(tortador.SCAreaRTmonsterInfo msg)
    {
        if (msg == null)
            return;

        var aList = new List<NetMonsterData>();

        for (int i = 0, max = msg.monsters.Count; i < max; ++i)
        {
            var aID = new zenrelin.ResRTMonsterID(msg.monsters[i].type, msg.monsters[i].id);
            aList.Add(new NetMonsterData(aID, msg.monsters[i].seq));
            if (msg.monsters[i].pos != null)
            {
                // aList[i] is the entry just appended, since exactly one item is added per loop
                // pass.
                aList[i].SaveSvrBornPos(Vector3Util.Vector3(msg.monsters[i].pos));
            }
        }

        CreateObjects(aList);
    }

    /// <summary>
    /// Creates monsters one at a time, so each gets its own position and optional name handling.
    /// </summary>
    public void CreateObjects_FromServer(tortador.SCAreaRTmonsterList msg)
    {
        if (msg == null)
            return;

        for (int i = 0, max = msg.info.Count; i < max; ++i)
        {
            CreateObject_FromServer(msg.info[i]);
        }
    }
    /// <summary>
    /// A non-null name replaces the table name on the created object.
    /// </summary>
    public void CreateObject_FromServer(tortador.RTmonster monster, string name = null)
    {
        var aNetData = new NetMonsterData(new zenrelin.ResRTMonsterID(monster.type, monster.id), monster.seq);
        if (monster.pos != null)
        {
            aNetData.SaveSvrBornPos(Vector3Util.Vector3(monster.pos));
        }
        CreateObject(aNetData, name);
    }

    /// <summary>
    /// Creates entries in list order; each may still be rejected by the table or zone checks in
    /// CreateObject.
    /// </summary>
    void CreateObjects(IList<NetMonsterData> testList)
    {
        for (int i = 0; i < testList.Count; ++i)
        {
            CreateObject(testList[i]);
        }
    }
    /// <summary>
    /// Looks up the table row, drops entries that are missing or belong to another zone, fills an
    /// RTObjectData with the player's level, server position and sequence, then queues a preload.
    /// The scene object is only built in the preload callback, under whatever RootTrans resolves to
    /// then.
    /// </summary>
    void CreateObject(NetMonsterData data, string name = null)
    {
        var testEntry = GetResRTMonster(data.m_ID);
        if(testEntry == null)
            return;

        if(!CheckObjectZoneTypeLegal((ZoneType) testEntry.zoneType, CurZoneType))
            return;

        // Scene type defaults to the country border and switches to TeamFuben only for
        // team-dungeon entries.
        RTObjectData.RTObjectSceneType aSceneType = RTObjectData.RTObjectSceneType.CountryBorder;
        if (testEntry.zoneType == (int)ZoneType.TeamFubenType)
        {
            aSceneType = RTObjectData.RTObjectSceneType.TeamFuben;
        }
        // The manager chooses the concrete data class from the type number.
        RTObjectData obData = CurWorkMgr.NewRTObjectData(data.m_ID.type);
        int aCurLevel = CAccMgr.Instance.Level;//级别暂定为玩家自己的级别
        obData.Init(data.m_ID, aCurLevel, aSceneType);
        if(name != null)
        {
            obData.m_monsterData.m_name = name;
        }
        if(data.m_hasSvrBornPos)
        {
            obData.m_bornPos = data.m_bornPos;
        }
        // Set after Init so the server sequence survives it; FinishRTObject and death lookups
        // match on type, id and seq.
        obData.m_ID.m_svrSeq = data.m_svrSeq;

        // The callback rechecks CurWorkMgr because it may run after the system has been reset or
        // cleared.
        CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
        {
            if (CurWorkMgr != null)
                CurWorkMgr.CreatureObject(obData, RootTrans);
        });
    }

    /// <summary>
    /// 请求创建战斗图中的守护统对象
    /// </summary>
    public void CreateCWCreature_FromSvr(tortador.CWarGuard guardInfo)
    {
        // Guards are only created while CheckShowGuardHPTitle(true) allows them; the callback
        // checks again, without the argument, before building.
        if(!CountryWarSys.Instance.CheckShowGuardHPTitle(true))
            return;

        if (guardInfo != null)
        {
            // Country-war guards are table type 4 with the server guard ID as id.
            var aTestEntry = GetResRTMonster(new zenrelin.ResRTMonsterID(4, guardInfo.id));
            if (aTestEntry == null)
                return;

            if (!CheckObjectZoneTypeLegal((ZoneType)aTestEntry.zoneType, CurZoneType))
                return;

            // The data is cast to RTCountryCreatureData to seed the current HP from the server.
            var obData = CurWorkMgr.NewRTObjectData(aTestEntry.ID.type);
            obData.Init(aTestEntry.ID, 99 /*服务器传来怪物无级别*/, RTObjectData.RTObjectSceneType.CountryBorder);
            (obData as RTCountryCreatureData).m_monsterData.m_currentHP = guardInfo.hp;
            CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
            {
                // After building, invincibility is recomputed because the new guard may unlock or
                // lock others.
                if (CurWorkMgr != null && CountryWarSys.Instance.CheckShowGuardHPTitle())
                {
                    CurWorkMgr.CreatureObject(obData, RootTrans);
                    UpdateCWCreatureDepend();
                }
            });
        }
    }

    /// <summary>
    /// 主动创建国战守护对象测试
    /// </summary>
    public void CreateCWCreatureTest()
    {
        // Builds every type 4 entry of the current zone from the table, only when the current zone
        // is the country-war zone.
        if (!CountryWarSys.Instance.CheckShowGuardHPTitle(true))
            return;

        var aTabelSys = GameRoot.GetGameSystem<ResourceSys>();
        var aInfo = aTabelSys.GetTable<zenrelin.ResRTMonsterList>();
        CurZoneType = ChangeCountryIDEnumToZoneType(CCountryBorderPVPSys.Instance.CountryMapID);

        // Zone is refreshed first so the comparison uses the current map.
        if (CurZoneType == CountryWarSys.Instance.CountryWarZoneType)
        {
            foreach (var d in aInfo.Keys)
            {
                zenrelin.ResRTMonster testEntry = (aInfo[d] as zenrelin.ResRTMonster);
                if (!CheckObjectZoneTypeLegal((ZoneType)testEntry.zoneType, CurZoneType) || testEntry.ID.type != 4)
                    continue;

                var obData = CurWorkMgr.NewRTObjectData(testEntry.ID.type);
                obData.Init(testEntry.ID, 99 /*服务器传来怪物无级别*/, RTObjectData.RTObjectSceneType.CountryBorder);
                CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
                {
                    if (CurWorkMgr != null)
                    {
                        CurWorkMgr.CreatureObject(obData, RootTrans);
                        UpdateCWCreatureDepend();
                    }
                });
            }
        }
    }

    /// <summary>
    /// 剔除不需要的守护atk纪念碑
    /// </summary>
    void UpdateCWCreatureDepend()
    {
        // For each guard in the Defend group with a non-empty lock list, it is made vulnerable if
        // any guard it is locked by currently exists in a different group, otherwise invincible.
        // Guards outside Defend, or with empty lists, are always vulnerable.
        var aType = RTObjectMainMgr.RTObjectType.CountryWarCreature;
        var aRTObjectList = GetRTGameObjectsByType(aType);
        for (int i = 0, max = aRTObjectList.Count; i < max; i++)
        {
            var temp = aRTObjectList[i].GetComponent<RTCountryWarCreature>();
            if (temp != null && temp.m_rtCountryCreatureData.m_resCWarGuard != null)
            {
                var aLockMonsterIDList = temp.m_rtCountryCreatureData.m_resCWarGuard.@lock;
                // Example: a defender locked by [A, B] where A exists as an attacker becomes
                // vulnerable; once A and B are gone or defend too, it turns invincible.
                if ((aLockMonsterIDList.Count > 0) && (temp.m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.CountryWarGroup.Defend))
                {
                    bool aIsLikeATarget = false;
                    for (int j = 0, max2 = aLockMonsterIDList.Count; j < max2; j++)
                    {
                        // Lookup uses sequence 0, the default, so it finds guards built without a
                        // server sequence.
                        var self = GetRTCretureByID(aType, new zenrelin.ResRTMonsterID((int)aType, aLockMonsterIDList[j])) as RTCountryWarCreature;
                        if (self != null && 
                            self.m_rtCountryCreatureData.m_countryWarGroup != temp.m_rtCountryCreatureData.m_countryWarGroup)
                        {
                            temp.SetIsInvincible(false);
                            aIsLikeATarget = true;
                            break;
                        }
                    }

                    // No locking guard from another group was found, so this guard cannot be
                    // damaged.
                    if (!aIsLikeATarget)
                        temp.SetIsInvincible(true);
                }
                else
                {
                    temp.SetIsInvincible(false);
                }
            }
        }
    }

    /// <summary>
    /// 请求创建国界挖镖图中的野怪
    /// </summary>
    public void CreateBCCreature_FromSvr(List<tortador.EscortCarInfo> carList)
    {
        // Needs escort data to exist; each car maps to a BusinessCar table entry whose id is the
        // car's quality.
        if(CountryYaBiaoSys.Instance == null || CountryYaBiaoSys.Instance.m_data == null)
            return;

        var aLevel = CAccMgr.Instance.Level;//级别暂定为玩家自己的级别
        if (carList != null)
        {
            for (int i = 0; i < carList.Count; i++)
            {
                // Cars with no table entry or from another zone are skipped without affecting the
                // rest.
                zenrelin.ResRTMonster testEntry = GetResRTMonster(new zenrelin.ResRTMonsterID((int)RTObjectMainMgr.RTObjectType.BusinessCar, carList[i].quality));
                if(testEntry == null)
                    continue;

                if(!CheckObjectZoneTypeLegal((ZoneType) testEntry.zoneType, CurZoneType))
                    continue;

                var obData = CurWorkMgr.NewRTObjectData(testEntry.ID.type);
                var aBCData = obData as RTBusinessCarData;
                // Server car data is applied before Init.
                aBCData.SetNetData(carList[i]);
                obData.Init(testEntry.ID, aLevel, RTObjectData.RTObjectSceneType.CountryBorder);

                // Cars are built immediately, with no preload step, and registered with the escort
                // system right after.
                if (CurWorkMgr != null)
                {
                    CurWorkMgr.CreatureObject(obData, RootTrans);
                    CountryYaBiaoSys.Instance.OnCreateCarData(aBCData);
                }
            }
        }
    }

    /// <summary>
    /// 主动创建AreaBoss测试
    /// </summary>
    public void CreateAreaBossTest()
    {
        // Builds every type 7 and 8 table entry at level 60 without any zone check.
        var aTabelSys = GameRoot.GetGameSystem<ResourceSys>();
        var aInfo = aTabelSys.GetTable<zenrelin.ResRTMonsterList>();
        CurZoneType = ChangeCountryIDEnumToZoneType(CCountryBorderPVPSys.Instance.CountryMapID);

        foreach (var d in aInfo.Keys)
        {
            zenrelin.ResRTMonster testEntry = (aInfo[d] as zenrelin.ResRTMonster);
            if(testEntry.ID.type == 7 || testEntry.ID.type == 8)
            {
                var obData = CurWorkMgr.NewRTObjectData(testEntry.ID.type);
                obData.Init(testEntry.ID, 60 /*服务器传来怪物无级别*/, RTObjectData.RTObjectSceneType.CountryBorder);
                CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
                {
                    if (CurWorkMgr != null)
                        CurWorkMgr.CreatureObject(obData, RootTrans);
                });
            }



        }
    }

    /// <summary>
    /// 服务器下发的AreaBoss，单个野外BOSS数据
    /// </summary>
    public void CreateSingleAreaBossFromSvr(tortador.AreaBossEnterItem item)
    {
        // The boss ID is the area-boss type plus the server's monster value; unknown entries
        // create nothing.
        zenrelin.ResRTMonsterID idData = new zenrelin.ResRTMonsterID((int)RTObjectMainMgr.RTObjectType.RTAreaBoss, item.monster);
        var resBossItem = GetResRTMonster(idData);
        if (resBossItem != null)
        {
            var obData = CurWorkMgr.NewRTObjectData((int)RTObjectMainMgr.RTObjectType.RTAreaBoss) as RTAreaBossData;
            RTObjectData.RTObjectSceneType aSceneType = RTObjectData.RTObjectSceneType.CountryBorder;
            if (resBossItem.zoneType == (int)ZoneType.TeamFubenType)
            {
                aSceneType = RTObjectData.RTObjectSceneType.TeamFuben;
            }
            // Level comes from the server item rather than the player.
            obData.Init(idData, item.level, aSceneType);
            obData.m_ID.m_svrSeq = item.seq;
            // A creator name marks a treasure monster: its display name comes from text 2000963
            // with that name inserted, and it counts as the player's own when the name equals the
            // account name.
            if (!string.IsNullOrEmpty(item.create_name))
            {
                obData.m_monsterData.m_name = TextData.GetText(2000963, new string[] { item.create_name });
                obData.m_isTreasureMonster = true;
                if (item.create_name.Equals(CAccMgr.Instance.Name)) 
                {
                    obData.m_isSelfTreasureMonster = true;
                }
            }
            else 
            {
                obData.m_isTreasureMonster = false;
                obData.m_isSelfTreasureMonster = false;
            }

            // Server HP and position are applied last, after Init.
            obData.InitSvrData(item.hp, Vector3Util.Vector3(item.pos));

            CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
            {
                if (CurWorkMgr != null)
                    CurWorkMgr.CreatureObject(obData, RootTrans);
            });

        }
    }

    /// <summary>
    /// 服务器下发的AreaBoss
    /// </summary>
    public void CreateAreaBossFromSvr(tortador.SCAreaBossEnter msg)
    {
        // Creates each boss in the list; a null message does nothing.
        if (msg != null)
        {
            for (int i = 0; i < msg.items.Count; i++)
            {
                CreateSingleAreaBossFromSvr(msg.items[i]);
            }

        }
    }

    /// <summary>
    /// 销毁指定野外BOSS
    /// </summary>
    public void DestoryAreaBoss(tortador.SCAreaBossLeave msg)
    {
        // Each listed boss is destroyed by area-boss type, monster value and sequence.
        if (msg != null)
        {
            if (CurWorkMgr != null)
            {
                for (int i = 0, max = msg.items.Count; i < max; ++i)
                {
                    CurWorkMgr.DestroyObject(new RTObjectID((int)RTObjectMainMgr.RTObjectType.RTAreaBoss, msg.items[i].monster, msg.items[i].seq));
                }
            }
        }
    }

    /// <summary>
    /// 组队副本中创建野怪与野外BOSS
    /// </summary>
    public void CreateTeamFubenMonster(zenrelin.ResTeamMapFile mapFileItem, tortador.TeamPworldMonsterId svrInfo)
    {
        // syncQuality 0 builds a plain monster and 1 an area boss, both with id 0 and filled by
        // Init_TeamFuben from the map file and server info; other values create nothing.
        if (mapFileItem == null || svrInfo == null)
            return;

        RTObjectData obData = null;
        switch (mapFileItem.syncQuality)
        {
            case 0:
                obData = CurWorkMgr.NewRTObjectData((int)RTObjectMainMgr.RTObjectType.Monster) as RTMonsterData;
                obData.Init(new zenrelin.ResRTMonsterID((int)RTObjectMainMgr.RTObjectType.Monster, 0), svrInfo.level, RTObjectData.RTObjectSceneType.TeamFuben);
                obData.Init_TeamFuben(mapFileItem, svrInfo);
                break;
            case 1:
                obData = CurWorkMgr.NewRTObjectData((int)RTObjectMainMgr.RTObjectType.RTAreaBoss) as RTAreaBossData;
                obData.Init(new zenrelin.ResRTMonsterID((int)RTObjectMainMgr.RTObjectType.RTAreaBoss, 0), svrInfo.level, RTObjectData.RTObjectSceneType.TeamFuben);
                obData.Init_TeamFuben(mapFileItem, svrInfo);
                break;
        }
        // obData stays null for unhandled syncQuality values, so nothing is queued.
        if (obData != null)
        {
            CPreloadSys.Instance.AddRTPVPLoadItem(obData, () =>
            {
                if (CurWorkMgr != null)
                    CurWorkMgr.CreatureObject(obData, RootTrans);
            });
        }
    }

    /// <summary>
    /// Clears all objects and resets the zone; going through CurZoneType also clears the
    /// nearest-spawn memory.
    /// </summary>
    public void DestroyObjects()
    {
        if (CurWorkMgr != null)
        {
            CurWorkMgr.ClearObjects();
        }
        CurZoneType = ZoneType.None;
        _rootTrans = null;
    }

    /// <summary>
    /// Returns an empty list when there is no manager.
    /// </summary>
    public List<GameObject> GetRTMonsterObjects()
    {
        var aList = new List<GameObject>();

        if (CurWorkMgr != null)
        {
            aList = CurWorkMgr.GetRTMonsterObjects();
        }

        return aList;
    }

    public List<Creature> GetRTMonsterCretureList()
    {
        List<Creature> aList = new List<Creature>();

        if (CurWorkMgr != null)
        {
            aList = CurWorkMgr.GetRTMonsterCreatureList();
        }
        return aList;
    }

    List<GameObject> GetRTGameObjectsByResMonsterID(RTObjectMainMgr.RTObjectType type, int resID)
    {
        var aList = new List<GameObject>();

        if (CurWorkMgr != null)
        {
            aList = CurWorkMgr.GetRTGameObjectsByResMonsterID(type, resID);
        }
        return aList;
    }

    /// <summary>
    /// svrSeq defaults to 0, matching objects created without a server sequence.
    /// </summary>
    public RTObject GetRTCretureByID(RTObjectMainMgr.RTObjectType type, zenrelin.ResRTMonsterID rtID, int svrSeq = 0)
    {
        if (CurWorkMgr != null)
        {
            return CurWorkMgr.GetRTCretureByID(type, new RTObjectID(rtID, svrSeq));
        }
        return null;
    }

    public RTObject GetRTCreatureByObjID(RTObjectMainMgr.RTObjectType type, RTObjectID objID)
    {
        if (CurWorkMgr != null)
        {
            return CurWorkMgr.GetRTCretureByID(type, objID);
        }
        return null;
    }
    /// <summary>
    /// 通过类型获取所有gameobject
    /// </summary>
    public List<GameObject> GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType type)
    {
        // Returns a new empty list rather than null, so callers can iterate safely.
        if (CurWorkMgr != null)
        {
            return CurWorkMgr.GetRTGameObjects(type);
        }
        return new List<GameObject>();
    }

    public RTBusinessCarData GetRTBusinessCarData(int carId)
    {
        if (CurWorkMgr != null)
        {
            return CurWorkMgr.GetRTBusinessCarData(carId);
        }
        return null;
    }


    public RTObject GetOneRTObjectByType(RTObjectMainMgr.RTObjectType type)
    {
        if (CurWorkMgr != null)
        {
            return CurWorkMgr.GetOneRTObjectByType(type);
        }
        return null;
    }

    /// <summary>
    /// Objects update only when a manager exists, the current map is the country border and the
    /// player has finished entering.
    /// </summary>
    public override void SysUpdate()
    {
        if(CurWorkMgr != null && RealTimePVPSys.Instance.CheckIsCountryBorder() && _m_playerInScene)//_m_playerInScene标记玩家进入角色流程结束
        {
            CurWorkMgr.UpdateObjects();
        }
    }

    /// <summary>
    /// 根据任务激活矿石
    /// </summary>
    public void ActiveRTMineralByTask(int taskID, bool isAct = true)
    {
        // Shows or hides minerals tied to this task while their accepted-state check allows it;
        // each mineral object is expected to carry RTMineral.
        var aList = GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.Mineral);
        for (int i = 0; i < aList.Count; i++)
        {
            var aMinerl = aList[i].GetComponent<RTMineral>();
            if (aMinerl.m_rtObjectData.m_tableData.taskID == taskID && aMinerl.CanSetActive(TaskStateType.TST_Accepted))
                aMinerl.SetActive(isAct);
        }
    }

    /// <summary>
    ///根据任务结束，隐藏矿场
    /// </summary>
    public void UnactiveRTMineralByTaskFinish(int taskID)
    {
        // Hides every mineral whose finished-state check does not allow it to stay active.
        var aList = GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.Mineral);
        for (int i = 0; i < aList.Count; i++)
        {
            var aMinerl = aList[i].GetComponent<RTMineral>();
            if (!aMinerl.CanSetActive(TaskStateType.TST_Finished))
                aMinerl.SetActive(false);
        }
    }

    #region NetFunc

    /// <summary>
    /// Wires refresh, finish, reward and escort HP handlers; called on each EnterRTMonsterInfo
    /// assignment.
    /// </summary>
    void RegisterNetPush()
    {
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_REFRESH_PUSH, RefreshRTObject);
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_FINISH_PUSH, FinishRTObject);
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_HP_NOTIFY, OnRTBusinessCarHPNotify);
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_REWARD, RtObjectRewardPush);
    }
    #region NetPush

    /// <summary>
    /// Refresh pushes carry no positions, so objects are created with their default born positions
    /// and still pass through the zone filter.
    /// </summary>
    void RefreshRTObject(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.areaRTmonsterRefreshPush != null)
        {
            List<NetMonsterData> aMonsterlList = new List<NetMonsterData>();
            tortador.SCAreaRTmonsterRefreshPush aSVRRefreshPush = msg.body.areaRTmonsterRefreshPush;
            for (int i = 0; i < aSVRRefreshPush.monsters.Count; i++)
            {
                zenrelin.ResRTMonsterID aMonsterID = new zenrelin.ResRTMonsterID(aSVRRefreshPush.monsters[i].type, aSVRRefreshPush.monsters[i].id);
                aMonsterlList.Add(new NetMonsterData(aMonsterID, aSVRRefreshPush.monsters[i].seq));
            }
            CreateObjects(aMonsterlList);
        }
    }

    /// <summary>
    /// Kills the matching local object; if the local player is the killer, shows drops at the
    /// object's position, records rewards and, in a team dungeon, posts one chat line per item.
    /// </summary>
    void FinishRTObject(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.areaRTmonsterFinishPush != null)
        {
            tortador.SCAreaRTmonsterFinishPush aSVRFinishPush = msg.body.areaRTmonsterFinishPush;

            // The push's type number is used both as the object type and as the ID type.
            RTObject aRTObject = GetRTCretureByID((RTObjectMainMgr.RTObjectType)aSVRFinishPush.type, new zenrelin.ResRTMonsterID(aSVRFinishPush.type, aSVRFinishPush.id), aSVRFinishPush.seq);
            if (aRTObject != null)
            {
                aRTObject.HandleDeath();

                if (aSVRFinishPush.killer == CAccMgr.Instance.RID)
                {
                    if (TeamSys.Instance.IsInTeam())
                    {
                        // aSVRFinishPush refers to the same object, so removing items with id
                        // 100040 here also removes them from the rewards recorded below.
                        msg.body.areaRTmonsterFinishPush.items.RemoveAll(x => x.id == 100040);
                    }
                    GameRoot.GetGameSystem<DropItemsMgr>().CheckAreaBossDrop(msg.body.areaRTmonsterFinishPush.items, aRTObject.transform.position);
                    RealTimeTeamFubenSys.Instance.AddObtainRewardItems(aSVRFinishPush.items);
                    if (RealTimePVPSys.Instance.CheckIsTeamFuben())
                    {
                        for (int i = 0; i < aSVRFinishPush.items.Count; i++)
                        {
                            var resItemData = (zenrelin.ResItem)ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(aSVRFinishPush.items[i].id);
                            CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { resItemData.name + " x" + aSVRFinishPush.items[i].num }));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewards not tied to a kill: shows drops at the player's position when the player exists,
    /// records them and posts one chat line per item.
    /// </summary>
    void RtObjectRewardPush(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.bagDataRsp != null)
        {
            if (TeamSys.Instance.IsInTeam())
            {
                msg.body.bagDataRsp.items.RemoveAll(x => x.id == 100040);
            }
            if (CPlayer.GetSelf().m_player != null)
                GameRoot.GetGameSystem<DropItemsMgr>().CheckAreaBossDrop(msg.body.bagDataRsp.items, CPlayer.GetSelf().m_player.transform.position);
            RealTimeTeamFubenSys.Instance.AddObtainRewardItems(msg.body.bagDataRsp.items);
            for (int i = 0; i < msg.body.bagDataRsp.items.Count; i++)
            {
                var resItemData = (zenrelin.ResItem)ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(msg.body.bagDataRsp.items[i].id);
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { resItemData.name + " x" + msg.body.bagDataRsp.items[i].num }));
            }
        }
    }

    #endregion

    #region SendNetMsg
    //这里只通知一个杀死了，但表现要求全部消失,服务器会主动通知
    public void SendFinishRTObject(zenrelin.ResRTMonsterID rtID, int svrSeq)
    {
        // Asks the server to finish an object. On success only type 8 with bag data shows drops
        // and chat; on error, already-killed and boss-dead answers kill the local object, and
        // other known codes show a tip.
        var aSendBody = new tortador.CSPackageBody();
        aSendBody.areaRTmonsterFinishReq = new tortador.CSAreaRTmonsterFinishReq();
        aSendBody.areaRTmonsterFinishReq.id = rtID.id;
        aSendBody.areaRTmonsterFinishReq.type = rtID.type;
        aSendBody.areaRTmonsterFinishReq.seq = svrSeq;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(tortador.CS_CMD.CS_AREA_CMD_RTMONSTER_FINISH, aSendBody, (msg) =>
        {
            // Drops appear at the object's position, so nothing is shown if it no longer exists
            // locally.
            if (rtID.type == 8 && msg.body.bagDataRsp != null)//野外挖矿
            {
                RTObject aRTObject = GetRTCretureByID((RTObjectMainMgr.RTObjectType)rtID.type, new zenrelin.ResRTMonsterID(rtID.type, rtID.id), svrSeq);
                if (aRTObject != null)
                {
                    GameRoot.GetGameSystem<DropItemsMgr>().CheckAreaBossDrop(msg.body.bagDataRsp.items, aRTObject.transform.position);
                    for (int i = 0; i < msg.body.bagDataRsp.items.Count; i++)
                    {
                        var resItemData = (zenrelin.ResItem)ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(msg.body.bagDataRsp.items[i].id);
                        CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, new string[] { resItemData.name + " x" + msg.body.bagDataRsp.items[i].num }));
                    }
                }
            }
        }, (msg) =>
        {
            if (msg != null && msg.head != null)
            {
                // Already killed on the server, so the local copy is killed to match.
                if (msg.head.errno == tortador.CS_ERRNO.ERRNO_AREA_RTMONSTER_ERROR) //已经被杀
                {
                    RTObject aRTObject = GetRTCretureByID((RTObjectMainMgr.RTObjectType)rtID.type, new zenrelin.ResRTMonsterID(rtID.type, rtID.id), svrSeq);
                    if (aRTObject != null)
                    {
                        aRTObject.HandleDeath();
                    }
                }
                else if (msg.head.errno == tortador.CS_ERRNO.ERRNO_AREA_BOSS_DEADED) //野外BOSS由于其他玩家挖矿完成导致14号错误:已被挖矿完成
                {
                    WindowRoot.ShowTips(TextData.GetText(2000657));
                    RTObject aRTObject = GetRTCretureByID((RTObjectMainMgr.RTObjectType)rtID.type, new zenrelin.ResRTMonsterID(rtID.type, rtID.id), svrSeq);
                    if (aRTObject != null)
                    {
                        aRTObject.HandleDeath();
                    }
                }
                else if (msg.head.errno == tortador.CS_ERRNO.ERRNO_AREA_RTMONSTER_REWARED) //已经领取过这个怪的奖励
                {
                    // Reward already claimed; the object stays.
                    WindowRoot.ShowTips(TextData.GetText(2000656));
                }
                else if (msg.head.errno == tortador.CS_ERRNO.ERRNO_AREA_RTMONSTER_TIMES) //次数领取完
                {
                    WindowRoot.ShowTips(TextData.GetText(2000658));
                }
            }
        }, null);
    }

    /// <summary>
    /// The manager applies the HP update and returns the car; drops show only when the player is
    /// not in a team, the HP reached zero and the notification names the local player.
    /// </summary>
    void OnRTBusinessCarHPNotify(tortador.SCPackage msg)
    {
        if (CurWorkMgr != null)
        {
            RTBusinessCar rtbc = CurWorkMgr.OnBusinessCarHPNotify(msg.body.escortHPNotify);
            if (!TeamSys.Instance.IsInTeam() && rtbc != null && msg.body.escortHPNotify.hp <= 0 && msg.body.escortHPNotify.rid == CAccMgr.Instance.RID)
            {
                GameRoot.GetGameSystem<DropItemsMgr>().CheckRTMonsterDrop(rtbc.m_rtObjectData, rtbc.transform.position);
            }
        }
    }

    #endregion

    /// <summary>
    /// Ignored outside the country border; otherwise destroys each listed monster by type, id and
    /// sequence.
    /// </summary>
    void HandleLeaveZone(tortador.SCPackage msg)
    {
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
            return;

        if (msg != null && msg.body != null && msg.body.RTmonsterList != null)
        {
            tortador.SCAreaRTmonsterList aMonsterInfo = msg.body.RTmonsterList;

            if (CurWorkMgr != null)
            {
                for (int i = 0, max = aMonsterInfo.info.Count; i < max; ++i)
                    CurWorkMgr.DestroyObject(new RTObjectID(aMonsterInfo.info[i].type, aMonsterInfo.info[i].id, aMonsterInfo.info[i].seq));
            }
        }
    }

    /// <summary>
    /// Ignored outside the country border; otherwise creates the listed monsters, subject to the
    /// zone filter.
    /// </summary>
    public void HandleMonsterEnter(tortador.SCPackage msg)
    {
        if(!RealTimePVPSys.Instance.CheckIsCountryBorder())
            return;

        if (msg != null && msg.body != null && msg.body.RTmonsterList != null)
        {
            CreateObjects_FromServer(msg.body.RTmonsterList);
        }
    }

    #endregion



    #region DataFunc

    /// <summary>
    /// The as cast yields null for an entry of another type; callers treat null as unknown and
    /// skip.
    /// </summary>
    public static zenrelin.ResRTMonster GetResRTMonster(zenrelin.ResRTMonsterID id)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResRTMonsterList>(id) as zenrelin.ResRTMonster;
    }

    /// <summary>
    /// Maps 101 to Border, 1 to 3 to the countries, monster-map IDs and 102 to the same enum value,
    /// and anything else to None.
    /// </summary>
    public static ZoneType ChangeCountryIDEnumToZoneType(int countryID)
    {
        ZoneType aZoneType = ZoneType.None;

        if (countryID == 101)
        {
            aZoneType = ZoneType.Border;
        }
        else if (countryID == 1)
        {
            aZoneType = ZoneType.JingGuo;
        }
        else if (countryID == 2)
        {
            aZoneType = ZoneType.ChiGuo;
        }
        else if (countryID == 3)
        {
            aZoneType = ZoneType.QingGuo;
        }
        else if(CCountryBorderPVPSys.IsMapBelongsToMonsterMap(countryID))
        {
            // Monster-map IDs share their numbers with the enum, so the cast keeps them, e.g. 12
            // becomes ChiMonsterMap.
            aZoneType = (ZoneType)countryID;
        }
        else if(countryID == (int)ZoneType.NanTianMen)
        {
            aZoneType = (ZoneType)countryID;
        }
        return aZoneType;
    }

    /// <summary>
    /// Returns the nearest spawn cell centre for a monster type in the current zone, or myPos when
    /// none is recorded.
    /// </summary>
    public Vector3 GetNearestRTMonsterPosition(int monsterType, Vector3 myPos)
    {
        Vector3 bestPos = myPos;

        // Builds the same key as InitRTMonsterBornPos, e.g. type 2 in zone 11 gives 523.
        monsterType = (monsterType << 8) + (int)CurZoneType;
        if (m_bornPosMap.ContainsKey(monsterType))
        {
            bestPos = FindNearestAreaCodePos(m_bornPosMap[monsterType], myPos);
        }

        return bestPos;
    }

    /// <summary>
    /// Picks one zone where this type or monsterID spawns, by priority: for type 2 the player's
    /// country monster map first; then the current zone, the player's country, its monster map, the
    /// border, and finally any recorded zone. Returns 0 when nothing is known.
    /// </summary>
    public int GetRTMonseterZoneType(int monsterType)//monsterType: following the  RTMonsterType
    {
        if (m_bornZoneMap.ContainsKey(monsterType))
        {
            var aZoneHashSet = m_bornZoneMap[monsterType];
            if (aZoneHashSet.Count > 0)
            {
                int aCountryMonsterZoneType;

                // Example: a player of country 2 checks zone 12 first.
                if (monsterType == 2)//野怪优先读取本国的
                {
                    aCountryMonsterZoneType = 10 + CCountrySys.Instance.m_countryInfo.m_country;
                    if (aZoneHashSet.Contains(aCountryMonsterZoneType))
                        return aCountryMonsterZoneType;
                }

                //优先读当前地图的野怪
                if (aZoneHashSet.Contains(((int)CurZoneType)))
                    return (int)CurZoneType;

                //如果没有当前地图的野怪点则读自己国家的野怪
                if (aZoneHashSet.Contains(CCountrySys.Instance.m_countryInfo.m_country))
                    return CCountrySys.Instance.m_countryInfo.m_country;

                // Same 10 plus country value as above, now checked for every type after the
                // current zone and country.
                aCountryMonsterZoneType = 10 + CCountrySys.Instance.m_countryInfo.m_country;
                if (aZoneHashSet.Contains(aCountryMonsterZoneType))
                    return aCountryMonsterZoneType;

                if (aZoneHashSet.Contains((int)ZoneType.Border))
                    return (int)ZoneType.Border;

                //随便返回一个
                foreach (var aZone in aZoneHashSet)
                    return aZone;
            }
        }

        return 0;
    }

    /// <summary>
    /// True when the object's zone is IngoreType, TeamFubenType or equal to the current zone.
    /// </summary>
    bool CheckObjectZoneTypeLegal(ZoneType obZonetype ,  ZoneType curZoneType)
    {
        if (obZonetype == ZoneType.IngoreType || 
            obZonetype == ZoneType.TeamFubenType|| 
            obZonetype == curZoneType)
            return true;

        return false;
    }
    #endregion
    #region DebugFunc
    /// <summary>
    /// Outputs -1 and the zero vector when there is no manager.
    /// </summary>
    public void GetRTBusinessCarCurrentZoneAndPos(int carId, out int zone, out Vector3 pos)
    {
        zone = -1;
        pos = Vector3.zero;

        if (CurWorkMgr != null)
        {
            CurWorkMgr.GetRTBusinessCarCurrentZoneAndPos(carId, out zone, out pos);
        }
    }

    /// <summary>
    /// Cell of the caller at the last successful nearest search, or -1 for none; cleared when the
    /// zone changes.
    /// </summary>
    int m_lastFindAreaCode = -1;

    /// <summary>
    /// Joins all arguments, each prefixed by a comma, and logs them as an error with the current
    /// time and milliseconds.
    /// </summary>
    public void PVEDebug(params object[] ob)
    {
        string aStrLog = "";
        for (int i = 0; ob != null && i < ob.Length; ++i)
        {
            aStrLog += "," + ob[i].ToString();
        }
        Debug.LogError("[pve debug:time" + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + "]" + aStrLog);
    }
    #endregion
}
