/*
 * Data holders for real-time objects: an abstract base and one subclass per kind. The base Init
 * looks up the table row for the ID and sets the spawn position, rotation, scale and level (table
 * level plus the given level). It then reuses or rebuilds a MonsterData. Subclasses override Init
 * to force a scene type, replace the spawn position, or take HP and names from the server, the car
 * table or the war-guard table. GetColorNameStr picks a name color by side. InitSvrData can
 * overwrite position and HP after Init.
 */
using UnityEngine;
using zenrelin;
using System;
using tortador;

public class RTAreaBossData : RTObjectData
{
		//怪异体类型
		public bool m_isTreasureMonster = false;

		//是否为自己的宝藏体  之前必须已经确认是否为宝藏怪
		public bool m_isSelfTreasureMonster = false;


    /// <summary>
    /// Instead of the base Init it calls Init_CountryBorder. That follows the same steps, with
    /// CPT_RealTime as the default create type, a fixed spawn point, no spawn rotation, and an
    /// asset check.
    /// </summary>
    public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
    {
				m_rtObjectSceneType=type;

				Init_CountryBorder (id, level);
    }

		public void Init_CountryBorder(ResRTMonsterID id,int level)
		{
			m_isShowHP = false;

			// An existing ID object is re-initialised in place instead of replaced.
			if (m_ID != null)
				m_ID.Init (id, 0);
			else
				m_ID = new RTObjectID (id);

			m_teamMapFileData = null;
			m_tableData = RealTimeMonsterSys.GetResRTMonster (id);
			
			int createType = (int)ECreateProperType.CPT_RealTime;
			
			if (m_rtObjectSceneType == RTObjectSceneType.TeamFuben) {
					createType=(int)ECreateProperType.CPT_TeamFubenRt;
			}
			
			if (m_tableData != null) {
					m_scale = new Vector3 (m_tableData.scale, m_tableData.scale, m_tableData.scale);

					// The level adds the table level to the given one, for example 3 + 2 = 5.
					m_level = m_tableData != null ? m_tableData.level + level : level;
					
					if (m_monsterData != null) {
							// When the existing MonsterData has the same monster ID and level,
							// only its dynamic data is reset; otherwise it is rebuilt.
							if (m_monsterData.m_ID == m_tableData.monsterID && m_monsterData.m_level == m_level) {
									m_monsterData.InitDynamicData ();
							} else {
									m_monsterData.InitData (m_tableData.monsterID, m_level, createType);
							}
					} else {
							m_monsterData = new MonsterData (m_tableData.monsterID, m_level, createType);
					}
					
					m_monsterData.m_name = m_tableData.monsterName;
			}
			
			// The spawn point is fixed and ignores the table's position.
			m_bornPos = new Vector3 (44.71f, 42.25f, 41.73f);
			//资源检查
			DownLoadSys.Instance.CheckIsAssetsReady ();
		}

		public override string GetColorNameStr ()
		{
				if (m_monsterData != null) {
						//黄色
						return TortaDorTools.GetCountryBorderTextMeshNameColor (1, m_monsterData.m_name);
				}

				return "";
		}
}

public class RTBusinessCarData : RTObjectData
{
		public int m_hp;
		public bool m_hasInsurance;
		public bool m_hasRob;

		public bool m_isBorn = false;

		public int m_quality = 1;
		public string m_userName = "";

		public int m_uid;
		public int m_country;
		public long m_startTime;

		public float m_speed = 0;

		public long m_userRid;

		public ResCar m_tableDataCar;

		/// <summary>
		/// Init reads m_uid, m_level, m_quality, m_hp, m_country and m_userName, so SetNetData must
		/// run before it; the level argument is not used here.
		/// </summary>
		public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
		{
				m_rtObjectSceneType=type;

				if (m_ID != null)
						m_ID.Init (id, m_uid);
				else
						m_ID = new RTObjectID (id,m_uid);
				
				m_teamMapFileData = null;
				m_tableData = RealTimeMonsterSys.GetResRTMonster(id);
				
				if (m_tableData != null)
				{
						m_bornPos = new Vector3(m_tableData.bornPos0.x, m_tableData.bornPos0.y, m_tableData.bornPos0.z);
						m_scale = new Vector3(m_tableData.scale, m_tableData.scale, m_tableData.scale);

						if (m_monsterData != null) {
							if (m_monsterData.m_ID == m_tableData.monsterID && m_monsterData.m_level==m_level) {
										m_monsterData.InitDynamicData();
								} else {
									//暂时写死1，后端规定，1国运镖
									m_monsterData.InitData (m_tableData.monsterID, m_level,1);
								}
						}
						else {
								m_monsterData = new MonsterData(m_tableData.monsterID, m_level);
						}
				}

				m_tableDataCar = ResourceSys.Instance.GetEntry<ResCarList>(m_quality) as ResCar;

				if (m_tableDataCar != null) {
						//速度单位转换
						m_speed = m_tableDataCar.speed * 0.001f;

						if(m_monsterData!=null) {
								// Max HP comes from the car quality row, and the next block sets
								// current HP from the server value.
								m_monsterData.m_maxHP=m_tableDataCar.HP;
						}
				}

				if (m_monsterData != null) {
						m_monsterData.m_currentHP = m_hp;

						// The name joins a country-dependent text, the owner's name, a fixed text
						// and the table monster name.
						m_monsterData.m_name = TortaDorString.LinkString(new String[]{TextData.GetText(1100039 + m_country),m_userName,TextData.GetText(400769),m_tableData.monsterName});
				}


				//断线重连后该标记清零
				m_isDelayCreate = true;
				// Cleared so Release keeps this data out of the object pool.
				m_trueDelete = false;
    }

		public void SetNetData(EscortCarInfo data) {
				m_uid=data.car_id;
				m_quality=data.quality;
				m_startTime=data.start_time;
				m_country=data.country;

				m_hasInsurance=data.is_safe;
				// A car counts as robbed once its server HP is 0 or less.
				m_hasRob=(data.hp<=0);

				m_hp=data.hp;

				m_userRid=data.rid;

				m_level=data.level;

				// For the local player's own car the name comes from the local account, not from
				// the packet.
				if(m_userRid==CAccMgr.Instance.RID) {
						m_userName=CAccMgr.Instance.Name;
				}
				else
				{
						m_userName=data.name;
				}
		}

		public override string GetColorNameStr ()
		{
				string str = "";

				if (m_monsterData != null) {
						// Cars of other countries use color style 1; cars of the player's own
						// country get one color for the player's own car and another for the rest.
						if (m_country != CCountrySys.Instance.m_countryInfo.m_country) {
								//黄色
								str = TortaDorTools.GetCountryBorderTextMeshNameColor (1, m_monsterData.m_name);
						} else {
								//如果是自己的车则为金色 否则为灰色
								if (m_userRid == CAccMgr.Instance.RID) {
										str = TortaDorString.LinkString (new object[]{"<color=#fabb25>", m_monsterData.m_name, "</color>"});
								} else {
										str = TortaDorString.LinkString (new object[]{"<color=#cedfe7>", m_monsterData.m_name, "</color>"});
								}
						}
				}

				return str;
		}
}

public class RTCountryCreatureData : RTObjectData
{
		public CountryWarSys.CountryWarGroup m_countryWarGroup = CountryWarSys.CountryWarGroup.Defend;

		public ResCWarGuard m_resCWarGuard;

		/// <summary>
		/// Resolved in Init in this order: the server value if nonzero, then the war-guard table
		/// HP, otherwise the MonsterData max HP. The first two also reset current HP to full.
		/// </summary>
		public long m_maxHP;

		public RTCountryCreatureData ()
		{

		}

		public RTCountryCreatureData (CountryWarSys.CountryWarGroup group)
		{
				m_countryWarGroup = group;
		}

		public override void Init (ResRTMonsterID rmId, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
		{
				// The scene type is always forced to CountryBorder, whatever the caller passes.
				base.Init (rmId, level, RTObjectSceneType.CountryBorder);

				if (m_monsterData != null) {
						m_maxHP = (long)m_monsterData.m_maxHP;
				}

				m_resCWarGuard = CountryWarSys.GetResCWarGuard (rmId.id);

				//血量，单机本地取，网络取决于
				long svrHp = CountryWarSys.Instance.GetCreatureMaxHPFromSvr (rmId.id);

				if (svrHp != 0) {
						m_maxHP =svrHp;

						if (m_monsterData != null) {
								m_monsterData.m_currentHP =m_maxHP;
						}
				} else if (m_resCWarGuard != null) {
						m_maxHP = m_resCWarGuard.hp;

						if (m_monsterData != null) {
								m_monsterData.m_currentHP = m_maxHP;
						}
				}
		}

		public override string GetColorNameStr ()
		{
				string str = "";

				if (m_monsterData != null) {
						// Creatures outside the player's own war group use color style 1, and
						// those in it use style 0.
						if (m_countryWarGroup != CountryWarSys.Instance.SelfCountryGroup) {
								//红色
								str = TortaDorTools.GetCountryBorderTextMeshNameColor (1, m_monsterData.m_name);
						} else {
								//绿色
								str = TortaDorTools.GetCountryBorderTextMeshNameColor (0, m_monsterData.m_name);
						}
				}
		
				return str;
		}
}

public class RTGiftBoxData : RTObjectData
{
		public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
		{
				// The scene type is forced to CountryBorder, and the spawn point set by the table
				// is then replaced with a fixed one.
				base.Init (id, level, RTObjectSceneType.CountryBorder);

				//设置礼包坐标
				m_bornPos = new Vector3(50.71f, 42.25f, 41.73f);
		}
}

public class RTGuildCollectionData : RTObjectData
{
		
}


public class RTHeadLabelObjectData:RTObjectData {
		public Vector3 m_pos;
		
		public AreaName m_roleInfo;

		//为了现在底部显示自己名字
		public string m_modelName = "EmptyObjectForHeadLabel";

		public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
    {
    }

		public void InitNetData(AreaName info) {
				m_roleInfo=info;

				if(m_roleInfo!=null) {
						m_pos=RealTimePVPSys.Instance.DisassembleSevrePos(m_roleInfo.pos);
						// The height is fixed at 45 in place of the server's height;
						// NetPosToVector does the same for later positions.
						m_pos.y=45;
				}
		}

		public Vector3 NetPosToVector(Position netPos) {
				Vector3 pos=RealTimePVPSys.Instance.DisassembleSevrePos(netPos);
				pos.y=45;

				return pos;
		}
}

public class RTMineralData : RTObjectData
{
	public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
    {
        base.Init(id, level, RTObjectSceneType.CountryBorder);
    }
}

public class RTMonsterData : RTObjectData
{
    public override void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
    {
        // Unlike the other subclasses, this one passes the caller's scene type through, so
        // monsters can be built for team dungeons.
        base.Init(id,level,type);
    }
}

public abstract class RTObjectData
{
		public enum RTObjectSceneType
		{
				//国战边疆
				CountryBorder=0,
				//组队副本
				TeamFuben=1,
		}

	public RTObjectID m_ID;

	public ResRTMonster m_tableData;
	public ResTeamMapFile m_teamMapFileData;

		public GameObject m_gb=null;

    public bool m_isShowHP=false;

		public int m_level;

		public Vector3 m_bornPos = Vector3.zero;
		public Vector3 m_bornEuler = Vector3.zero;
		public Vector3 m_scale = Vector3.one;

    public MonsterData m_monsterData;

		public bool m_isDelayCreate=false;

		/// <summary>
		/// True by default, so Release returns the data to the pool unless a subclass clears the
		/// flag.
		/// </summary>
		public bool m_trueDelete = true;

		public RTObjectSceneType m_rtObjectSceneType = RTObjectSceneType.CountryBorder;

    public virtual void Init(ResRTMonsterID id, int level, RTObjectSceneType type=RTObjectSceneType.CountryBorder)
    {
				m_rtObjectSceneType = type;

				m_isShowHP = false;

				if (m_ID != null)
						m_ID.Init (id, 0);
				else
						m_ID = new RTObjectID (id);

				m_teamMapFileData = null;
				m_tableData = RealTimeMonsterSys.GetResRTMonster (id);

				// The create type defaults to CPT_Monster and is switched to CPT_TeamFubenRt only
				// for team dungeons.
				int createType=(int)ECreateProperType.CPT_Monster;

				if (m_rtObjectSceneType == RTObjectSceneType.TeamFuben) {
						createType=(int)ECreateProperType.CPT_TeamFubenRt;
				}

				if (m_tableData != null) {
						m_bornPos = new Vector3 (m_tableData.bornPos0.x, m_tableData.bornPos0.y, m_tableData.bornPos0.z);
						m_bornEuler = new Vector3 (m_tableData.bornPos1.x, m_tableData.bornPos1.y, m_tableData.bornPos1.z);
						m_scale = new Vector3 (m_tableData.scale, m_tableData.scale, m_tableData.scale);

						m_level = m_tableData != null ? m_tableData.level + level : level;

						if (m_monsterData != null) {
								if (m_monsterData.m_ID == m_tableData.monsterID && m_monsterData.m_level == m_level) {
										m_monsterData.InitDynamicData ();
								} else {
										m_monsterData.InitData (m_tableData.monsterID, m_level, createType);
								}
						} else {
								m_monsterData = new MonsterData (m_tableData.monsterID, m_level, createType);
						}

						m_monsterData.m_name = m_tableData.monsterName;
				}
    }

    public virtual void Init_TeamFuben(ResTeamMapFile mapFileItem, TeamPworldMonsterId svrInfo)
    {
    }

    public virtual void InitSvrData(long hp,Vector3 pos)
    {
			// Server values override the spawn position and current HP that Init set, so this must
			// be called after Init; without MonsterData only an error is logged.
			m_bornPos = pos;

			if(m_monsterData!=null) {
					m_monsterData.m_currentHP=hp;
			}
			else {
					Debug.LogError("monstedate is null");
			}
    }

		public virtual string GetColorNameStr(){
				//gray
				if (m_monsterData != null) {
					return m_monsterData._m_name_cedfe7;
				}
		
				return "";
		}

		//NPC、财宝怪、镖车，返回0~3 代表阵营  其他显示-1
		public virtual int GetCountry() {
				return -1;
		}
}
