/*
 * Keeps one sub-manager per real-time object type and routes creation, destruction, per-frame
 * updates, queries and server sync messages to the matching one. Init builds the dictionary and
 * registers seven managers, so it must run before any other method. A parallel key list fixes the
 * order in which Release, ClearObjects and UpdateObjects walk those managers. Object IDs carry
 * their type as a number, which is checked to lie in 1 to 9 and cast to RTObjectType. The monster
 * queries gather objects from several managers and filter them against the local player's country
 * or war group.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class RTObjectMainMgr
{
	public enum RTObjectType
	{
		None = 0,
		Player = 1,
		Monster = 2,
		Mineral = 3,
		CountryWarCreature = 4,//*战生物,弓箭塔或者神像
		BusinessCar = 5,
		CountryKingStatue = 6,	//国王雕像
		RTAreaBoss = 7,//*常规副本BOSS
		GiftBox = 8,//*礼物宝箱
		GuildCollection = 9,//*工会收集物
		FishGround = 10,
		LiekongBOSS = 11,
		ShenBin = 12,
		YuShi = 13,
		CountryBOSS = 14,
		Max = 15,
	}

	/// <summary>
	/// Only the types registered in Init have entries; lookups for any other type fall through to
	/// an empty list, null or a no-op.
	/// </summary>
	private Dictionary<RTObjectType,RTBaseObjectMgr> m_MgrDic;
	/// <summary>
	/// Holds the same keys as m_MgrDic in registration order, so iteration visits the managers in a
	/// fixed order.
	/// </summary>
	private List<RTObjectType> m_MgrDicKeys;
	
	public void Init()
	{
		m_MgrDic = new Dictionary<RTObjectType, RTBaseObjectMgr>();
		m_MgrDicKeys = new List<RTObjectType>();

		// Each manager is initialised before it is registered; the order of these blocks is the
		// update and release order.
		RTMonsterMgr mMgr = new RTMonsterMgr();
		mMgr.Init();
		m_MgrDic.Add(RTObjectType.Monster,mMgr);
		m_MgrDicKeys.Add(RTObjectType.Monster);

		RTMineralMgr mMineralMgr = new RTMineralMgr();
		mMineralMgr.Init();
		m_MgrDic.Add(RTObjectType.Mineral,mMineralMgr);
		m_MgrDicKeys.Add(RTObjectType.Mineral);

		RTCountryCreatureMgr mCountryMgr = new RTCountryCreatureMgr();
		mCountryMgr.Init();
		m_MgrDic.Add(RTObjectType.CountryWarCreature,mCountryMgr);
		m_MgrDicKeys.Add(RTObjectType.CountryWarCreature);

		RTBusinessCarMgr mBusinessCarMgr = new RTBusinessCarMgr();
		mBusinessCarMgr.Init();
		m_MgrDic.Add(RTObjectType.BusinessCar,mBusinessCarMgr);
		m_MgrDicKeys.Add(RTObjectType.BusinessCar);

		RTAreaBossMgr mAreaBossMgr = new RTAreaBossMgr();
		mAreaBossMgr.Init();
		m_MgrDic.Add(RTObjectType.RTAreaBoss,mAreaBossMgr);
		m_MgrDicKeys.Add(RTObjectType.RTAreaBoss);

		RTGiftBoxMgr mGiftBoxMgr = new RTGiftBoxMgr();
		mGiftBoxMgr.Init();
		m_MgrDic.Add(RTObjectType.GiftBox,mGiftBoxMgr);
		m_MgrDicKeys.Add(RTObjectType.GiftBox);
		
		RTGuildCollectionMgr mGuildCollectionMgr = new RTGuildCollectionMgr();
		mGuildCollectionMgr.Init();
		m_MgrDic.Add(RTObjectType.GuildCollection,mGuildCollectionMgr);
		m_MgrDicKeys.Add(RTObjectType.GuildCollection);
	}

	/// <summary>
	/// Releases every registered manager without posting the minimap event that ClearObjects sends.
	/// </summary>
	public void Release()
	{
		int keysCount = m_MgrDicKeys.Count;
		for (int i = 0; i < keysCount; ++i)
		{
			m_MgrDic[m_MgrDicKeys[i]].Release();
		}
	}

	public RTObject CreatureObject(RTObjectData objectData, Transform rootTrans)
	{
		// A missing root transform is accepted only when the data is marked for delayed creation.
		if (objectData == null || (rootTrans == null && !objectData.m_isDelayCreate))
		{
			return null;
		}
		// Values outside 1 to 9 return null. 1 (Player) passes the range check but has no manager,
		// so it also yields null.
		if (objectData.m_ID.m_resID.type > 0 && objectData.m_ID.m_resID.type < 10)
		{
			RTObjectType type = (RTObjectType)objectData.m_ID.m_resID.type;
			if (m_MgrDic.ContainsKey(type))
			{
				return m_MgrDic[type].CreateObject(objectData,rootTrans);
			}
		}
		return null;
	}

	/// <summary>
	/// Only that type's objects are released; its manager stays registered and can create objects
	/// again.
	/// </summary>
	public void DestroyObjectsByType(RTObjectType type)
	{
		if (m_MgrDic.ContainsKey(type))
		{
			m_MgrDic[type].Release();
		}
	}

	public void DestroyObject(RTObjectID id)
	{
		// Uses the same range and registration checks as CreatureObject; any other ID is ignored
		// silently.
		if (id.m_resID.type > 0 && id.m_resID.type < 10)
		{
			RTObjectType type = (RTObjectType)id.m_resID.type;
			if (m_MgrDic.ContainsKey(type))
			{
				m_MgrDic[type].DestroyObject(id);
			}
		}
	}

	public void UpdateObjects()
	{
		int keysCount = m_MgrDicKeys.Count;
		for (int i = 0,imax = keysCount; i < imax; ++i)
		{
			RTBaseObjectMgr mgr = m_MgrDic[m_MgrDicKeys[i]];
			// Within each type, the objects are updated before the manager's own update runs.
			mgr.UpdateObjects();
			mgr.UpdateMgr();
		}
	}

	/// <summary>
	/// Posts the minimap hide event and then releases all managers in registration order; otherwise
	/// it does the same as Release.
	/// </summary>
	public void ClearObjects()
	{
		//关闭小地图上世界BOSS的显示
		EventSys.Instance.AddEvent(EEventType.MiniMap_WorldBoss_Hide, BossClearType.All);

		int keysCount = m_MgrDicKeys.Count;
		for (int i = 0,imax = keysCount; i < imax; ++i)
		{
			m_MgrDic[m_MgrDicKeys[i]].Release();
		}
	}

	//获取怪物对象集合
	/// <summary>
	/// Gets the RTMo aster objects.
	/// </summary>
	/// <returns>The RTM onster objects.</returns>
	public List<GameObject> GetRTMonsterObjects()
	{
		// The results are copied into a new list, so adding the filtered types does not change any
		// manager's list.
		List<GameObject> monsterObject = new List<GameObject>();
		monsterObject.AddRange(GetRTGameObjects(RTObjectType.Monster));

		List <GameObject> countryCreatures = GetRTGameObjects(RTObjectType.CountryWarCreature);
		for (int i = 0,imax = countryCreatures.Count; i < imax; i++)
		{
			RTCountryWarCreature monster = countryCreatures[i].GetComponent<RTCountryWarCreature>();
			// A country war creature counts as a monster only if its war group differs from the
			// player's own.
			if (monster != null && monster.m_rtCountryCreatureData.m_countryWarGroup != CountryWarSys.Instance.SelfCountryGroup)
			{
				monsterObject.Add(countryCreatures[i]);
			}
		}
		
		List <GameObject> businessCars = GetRTGameObjects(RTObjectType.BusinessCar);
		for (int i = 0,imax = businessCars.Count; i < imax; i++)
		{
			RTBusinessCar monster = businessCars[i].GetComponent<RTBusinessCar>();
			// A business car counts only if it has not been robbed yet and belongs to another
			// country.
			if (monster != null && !monster.m_carData.m_hasRob && monster.m_carData.m_country != CCountrySys.Instance.m_countryInfo.m_country)
			{
				monsterObject.Add(businessCars[i]);
			}
		}

		return monsterObject;
	}

	//获取怪物对象集合
	/// <summary>
	/// Gets the RTMo aster creature list.
	/// </summary>
	/// <returns>The RTM onster creature list.</returns>
	public List<Creature> GetRTMonsterCreatureList()
	{
		// Uses the same filters as GetRTMonsterObjects but returns components instead, and also
		// includes area bosses; GameObjects without the expected component are skipped.
		List<Creature> monsterObject = new List<Creature>();

		List <GameObject> rtMonsters = GetRTGameObjects(RTObjectType.Monster);
		for (int i = 0,imax = rtMonsters.Count; i < imax; i++)
		{
			RTMonster monster = rtMonsters[i].GetComponent<RTMonster>();
			if (monster != null)
			{
				monsterObject.Add(monster);
			}
		}

		List <GameObject> countryCreatures = GetRTGameObjects(RTObjectType.CountryWarCreature);
		for (int i = 0,imax = countryCreatures.Count; i < imax; i++)
		{
			RTCountryWarCreature monster = countryCreatures[i].GetComponent<RTCountryWarCreature>();
			if (monster != null && monster.m_rtCountryCreatureData.m_countryWarGroup != CountryWarSys.Instance.SelfCountryGroup)
			{
				monsterObject.Add(monster);
			}
		}

		List <GameObject> businessCars = GetRTGameObjects(RTObjectType.BusinessCar);
		for (int i = 0,imax = businessCars.Count; i < imax; i++)
		{
			RTBusinessCar monster = businessCars[i].GetComponent<RTBusinessCar>();
			if (monster != null && !monster.m_carData.m_hasRob && monster.m_carData.m_country != CCountrySys.Instance.m_countryInfo.m_country)
			{
				monsterObject.Add(monster);
			}
		}

		List <GameObject> rtAreaBosses = GetRTGameObjects(RTObjectType.RTAreaBoss);
		for (int i = 0,imax = rtAreaBosses.Count; i < imax; i++)
		{
			RTAreaBoss monster = rtAreaBosses[i].GetComponent<RTAreaBoss>();
			if (monster != null)
			{
				monsterObject.Add(monster);
			}
		}

		return monsterObject;
	}
	
	//获取对象集合
	public List<GameObject> GetRTGameObjects(RTObjectType type)
	{
		// A type with no manager yields a new empty list rather than null.
		List<GameObject> result = new List<GameObject>();
		if (m_MgrDic.ContainsKey(type))
		{
			result = m_MgrDic[type].GetGameObjects();
		}
		return result;
	}

	public List<GameObject> GetRTGameObjectsByResMonsterID(RTObjectType type, int resID)
	{
		// A type with no manager yields a new empty list rather than null.
		List<GameObject> result = new List<GameObject>();
		if (m_MgrDic.ContainsKey(type))
		{
			result = m_MgrDic[type].GetRTGameObjectsByResMonsterID(resID);
		}
		return result;
	}

	/// <summary>
	/// Gets the R tcretur by I.
	/// </summary>
	/// <returns>The R tcretur by I.</returns>
	/// <param name="type">Type.</param>
	/// <param name="rtID">R tI.</param>
	public RTObject GetRTCretureByID(RTObjectType type, RTObjectID rtID)
	{
		// Returns null when the type has no manager.
		if (m_MgrDic.ContainsKey(type))
		{
			return m_MgrDic[type].GetRTCretureByID(rtID);
		}
		return null;
	}

	public RTObject GetOneRTObjectByType(RTObjectType type)
	{
		RTBaseObjectMgr mgr;
		if (m_MgrDic.TryGetValue(type, out mgr))
		{
			// Which object is returned is decided by the manager.
			return mgr.GetOneRTObject();
		}
		else
		{
			return null;
		}
	}

	public RTObjectData NewRTObjectData(int obType)
	{
		RTObjectData objectData = null;
		// Takes a pooled data object of the concrete class that matches the type. Within 1 to 9,
		// only 1 (Player) has no case and returns null.
		if (obType > 0 && obType < 10)
		{
			switch (obType)
			{
			case (int)RTObjectType.Monster:
				{
					objectData = ObjectPool.PopObject<RTMonsterData>();
				}
				break;
			case (int)RTObjectType.Mineral:
				{
					objectData = ObjectPool.PopObject<RTMineralData>();
				}
				break;
			case (int)RTObjectType.CountryWarCreature:
				{
					objectData = ObjectPool.PopObject<RTCountryCreatureData>();
				}
				break;
			case (int)RTObjectType.BusinessCar:
				{
					objectData = ObjectPool.PopObject<RTBusinessCarData>();
				}
				break;
			case (int)RTObjectType.RTAreaBoss:
				{
					objectData = ObjectPool.PopObject<RTAreaBossData>();
				}
				break;
			case (int)RTObjectType.GiftBox:
				{
					objectData = ObjectPool.PopObject<RTGiftBoxData>();
				}
				break;
			case (int)RTObjectType.GuildCollection:
				{
					objectData = ObjectPool.PopObject<RTGuildCollectionData>();
				}
				break;
			}		
		}
		return objectData;
	}
	
	/// <summary>
	/// 同步国战神像状态
	/// </summary>
	/// <param name="syncInfo">Sync info.</param>
	public void SyncCWCreature(SCCWarGuardSync syncInfo)
	{
		// The cast relies on Init having registered an RTCountryCreatureMgr under this key.
		if (m_MgrDic.ContainsKey(RTObjectType.CountryWarCreature))
		{
			(m_MgrDic[RTObjectType.CountryWarCreature] as RTCountryCreatureMgr).SyncCWCreature(syncInfo);
		}
	}

	/// <summary>
	/// 根据目标对象信息, 返回是否hp改变以及RTBusinessCar对象
	/// </summary>
	/// <param name="hpNotify">Hp notify.</param>
	public RTBusinessCar OnBusinessCarHPNotify(SCEscortHPNotity hpNotify)
	{
		RTBaseObjectMgr mgr;
		if (m_MgrDic.TryGetValue(RTObjectType.BusinessCar, out mgr))
		{
			// Returns null when no business car manager is registered; otherwise the car manager
			// handles the notification.
			return (mgr as RTBusinessCarMgr).HandleRTBusinessCarHPNotify(hpNotify);
		}
		else
			return null;
	}

	/// <summary>
	/// Gets the R tbusiness car data.
	/// </summary>
	/// <returns>The R tbusiness car data.</returns>
	public RTBusinessCarData GetRTBusinessCarData(int carId)
	{
		RTBaseObjectMgr mgr;
		if (m_MgrDic.TryGetValue(RTObjectType.BusinessCar, out mgr))
		{
			// Forwards the car ID to the business car manager and returns null when that manager
			// is absent.
			return (mgr as RTBusinessCarMgr).GetRTBusinessCarData(carId);
		}
		else
			return null;
	}

	/// <summary>
	/// 获取马车现在在哪个区域, 位置是多少
	/// </summary>
	/// <param name="carId">Car identifier.</param>
	/// <param name="zone">Zone.</param>
	/// <param name="pos">Position.</param>
	public void GetRTBusinessCarCurrentZoneAndPos(int carId, out int zone, out Vector3 pos)
	{
		RTBaseObjectMgr mgr;
		if (m_MgrDic.TryGetValue(RTObjectType.BusinessCar, out mgr))
		{
			(mgr as RTBusinessCarMgr).CalculateCurrentZoneAndPos(carId, out zone, out pos);
			return;
		}
		// Without a business car manager, the outputs fall back to zone -1 and the zero vector.
		zone = -1;
		pos = Vector3.zero;
	}

	public void SyncAreaBossStatus(SCAreaBossSyncHP syncInfo)
	{
		// HP, skill and move syncs for area bosses all go to the RTAreaBossMgr registered in Init
		// and are dropped if it is absent.
		if (m_MgrDic.ContainsKey(RTObjectType.RTAreaBoss))
		{
			(m_MgrDic[RTObjectType.RTAreaBoss] as RTAreaBossMgr).SyncAreaBossStatus(syncInfo);
		}
	}
	
	public void SyncAreaBossSkill(SCPVESkill syncInfo)
	{
		if (m_MgrDic.ContainsKey(RTObjectType.RTAreaBoss))
		{
			(m_MgrDic[RTObjectType.RTAreaBoss] as RTAreaBossMgr).SyncAreaBossSkill(syncInfo);
		}
	}
	
	public void SyncAreaBossMove(SCPVEMove syncInfo)
	{
		if (m_MgrDic.ContainsKey(RTObjectType.RTAreaBoss))
		{
			(m_MgrDic[RTObjectType.RTAreaBoss] as RTAreaBossMgr).SyncAreaBossMove(syncInfo);
		}
	}
}
