/*
 * Holds one participant's state in a real-time area/PVP scene: identity, team, safe-area status,
 * hide timer, HP display, and appearance and combat data. Most appearance and stat properties read
 * from up to three server snapshots in a fixed order (basic or detail info first, then the
 * view-enter model, with local-account fallbacks for some). Their setters write back into the
 * first snapshot present and, when the value really changed, push the change to the loading
 * controller, the runtime player or RealTimePVPSys. A constructor fills the snapshots, and
 * InitPlayer later binds the spawned GameObject and controller. UpdateData, UpdateModel,
 * UpdateDataByData and UpdateSkillOrWeapon then apply later server messages through those same
 * setters, while weapon equipment is cached and rebuilt lazily once an ID setter or UpdateData
 * marks it dirty.
 */
using tortador;
using System;
using System.Collections.Generic;
using tools;
using UnityEngine;

/// <summary>
/// One of three constructors is used, depending on which server snapshot is at hand; each one
/// creates m_playerData before anything reads it, because the HP and level properties and skill
/// setup all go through it.
/// </summary>
public class CRTPVPPlayerData
{
    /// <summary>
    /// The field initializer and every parameterized constructor set EPG_Player.
    /// </summary>
    public enum EnumPlayerType
    {
        EPG_Player = 0, //玩家
        EPG_KingStatue, //国王雕像
    }

    /// <summary>
    /// Constructors cast the raw team number straight to this enum, so team 0 becomes EPG_None, 1
    /// EPG_Left, 2 EGP_Right and so on; InitLayer and the name-color methods only compare it with
    /// the local group.
    /// </summary>
    public enum EnumPvpGroup
    {
        EPG_None = 0, // 未定义的
        EPG_Left,  // 左队
        EGP_Right,  // 右队
        EPG_Blue,   // 蓝队
        EPG_Red,    // 红队
    }

    /// <summary>
    /// 玩家英雄 加载控制器
    /// </summary>
    public PlayerLoadingController m_createLoadingController;
    /// <summary>
    /// Kept at zero or above by SetSafe, which flips m_isInSafeArea only on the 0-to-1 and 1-to-0
    /// steps.
    /// </summary>
    private int m_safeAreaCnt = 0; //进入安全区域碰撞器的数量

    //国家官衔
    public int m_countryPeerage = 0;

    public string m_zname = ""; //跨服名字

	/// <summary>
	/// Null until the first InitPlayer overload runs; the m_countryJob and Fight setters skip
	/// syncing onto it while it is null.
	/// </summary>
	public CRTPVPPlayer m_rtPlayer { get; private set; }
    /// <summary>
    /// Set together with m_rtPlayer, and InitPlayer points its m_creature at that player.
    /// </summary>
    public RTPVPPlayerController m_rtplayerController { get; private set; }
    public GameObject m_gb { get; private set; }
    public EnumPvpGroup m_group { get; private set; }
    /// <summary>
    /// ResetToBornPos also uses it as the key into the map's spawn positions.
    /// </summary>
    public int m_index { get; private set; }  // 排行榜索引
    /// <summary>
    /// Only the third constructor sets this true; InitLayer and the name-color methods treat a true
    /// value as the local player whatever the group.
    /// </summary>
    public bool m_isSelf { get; set; }

    // 两个tag关联的对象
    
    public CPlayer m_player { get; private set; }
    /// <summary>
    /// Set by the second InitPlayer overload, which binds a CPlayer instead of a CRTPVPPlayer.
    /// </summary>
    public PlayerController m_playerController { get; private set; }

    public bool m_isReady = false;	//是否准备

    public bool m_isInSafeArea { get; private set; }  // 是否在安全区
    /// <summary>
    /// Spawn or transfer point handed in by InitPlayer; Transfer() does nothing while it is null.
    /// </summary>
    public MapData.ReqMapItem m_transferPoint { get; private set; }
    public int m_newIn { get; private set; } // 为1时是新进入状态
    /// <summary>
    /// Dirty flag set by MainWeaponID's setter or UpdateData and cleared when MainWeapon rebuilds
    /// its cached EquipData.
    /// </summary>
    public bool m_needUpdateMainWeapon { get; private set; }
    /// <summary>
    /// Same role for FuWeapon, set by FuWeaponID's setter or UpdateData.
    /// </summary>
    public bool m_needUpdateOffWeapon { get; private set; }
    public bool m_isResourceLoaded = true;//主资源是否已经加载成功

    /// <summary>
    /// Battle status values keyed by status type, rebuilt from the server list by InitBattleStatus
    /// and read through GetPlayerStatus.
    /// </summary>
    public Dictionary<int, int> m_battleStatusDic { get; private set; }
    /// <summary>
    /// World position converted from a server Possition by RealTimePVPSys.DisassembleSevrePos;
    /// SyncSvrInfo refreshes it together with m_direction.
    /// </summary>
    public Vector3 m_svrPos { get; set; }
    public Vector3 m_svrEuler { get; private set; }
    public int m_direction { get; set; }
    private bool m_isShowHP = false;
    /// <summary>
    /// Timer behind IsShowHP; its Value is loaded with the constant from key 501100 when the bar is
    /// shown and zeroed when it is hidden.
    /// </summary>
    private TimeCount m_ShowHPTimeCount = new TimeCount();
    /// <summary>
    /// Derived from m_hideTime, which is compared against TimerSys's current date time: a positive
    /// m_hideTime later than now means hidden.
    /// </summary>
    public bool Invisible
	{
		get
		{
			// Example: with m_hideTime 500 and the current time 480 the player is invisible. At
			// 500 or later the check fails and the time is cleared, so this getter has a side
			// effect and later reads skip the comparison.
			if (m_hideTime > 0 && TimerSys.Instance.GetCurrentDateTime() < m_hideTime)
			{
				return true;
			}
			m_hideTime = 0;
			return false;
		}

		set
		{
			// Assigning false zeroes the timer and, for anyone other than the local account, asks
			// the loading controller to show the player view again.
			if (!value)
			{
				m_hideTime = 0;
                if (m_rid != CAccMgr.Instance.RID)
                {
                    m_createLoadingController.ShowPlayerView(15);
                }
			}
		}
	}

    /// <summary>
    /// Read once per instance from ConstantsData key 501100 and used as the starting value of the
    /// HP-bar timer.
    /// </summary>
    private float ConstantsData_501100 = ConstantsData.GetValue(501100);
    //界面上是否显示血条
    public bool IsShowHP
    {
        // Hiding happens lazily: the bar is switched off, and the event raised, only when this
        // getter is read after the timer's Value reads zero.
        get
        {
            //当前玩家的血条是永久性显示
            if (m_rid == CAccMgr.Instance.RID)
            {
                return true;
            }
            //一段时间内未收到受击的屏蔽消息，则隐藏血条
            if (m_isShowHP && m_ShowHPTimeCount.Value == 0)
            {
                m_isShowHP = false;
                // Raised with this instance and false so listeners can drop the bar; it fires only
                // once, because m_isShowHP is already false on the next read.
                EventSys.Instance.AddEventNow(EEventType.Country_PlayerAddOrUpdateHP, this, m_isShowHP);
            }
            return m_isShowHP;
        }
        set
        {
            // Setting true restarts the timer from the configured value even if the bar is already
            // shown, so repeated true assignments extend the display.
            m_isShowHP = value;
            if (m_isShowHP)
            {
                m_ShowHPTimeCount.Value = ConstantsData_501100;
            }
            else
            {
                m_ShowHPTimeCount.Value = 0;
            }
        }
    }

    //最大血量
    public long m_maxHP
    {
        // HP lives in m_playerData, so it must exist before these properties are touched; the
        // maximum is cast to long on read.
        get
        {
            return (long)m_playerData.m_maxHP;
        }
        set
        {
            m_playerData.m_maxHP = value;
        }
    }
    //当前血量
    public long m_currentHP
    {
        get
        {
            return m_playerData.m_currentHP;
        }
        set
        {
            m_playerData.m_currentHP = value;
        }
    }

    /// <summary>
    /// Snapshot from SCActivityViewEnterNotify; many properties fall back to it, and
    /// UpdateDataByData replaces it as a whole.
    /// </summary>
    public tortador.SCActivityViewEnterNotify m_model { get; set; }  // proto数据

    public AreaObject m_attr { get; set; }
    public Possition m_pos { get; set; }  
    private HashSet<int> m_enterSafeColliderSet = new HashSet<int>();  // 碰撞体里面包含安全区碰撞器的集合
    /// <summary>
    /// Each parameterized constructor assigns an RTPVPPlayerData wrapping a fresh PlayerData; HP,
    /// level and skill trees are stored here.
    /// </summary>
    public PlayerData m_playerData { get; set;}

    public int m_countryId
    {
        // Returns m_model.country when a model exists, otherwise the account's CountryType for the
        // local account's rid, otherwise 0.
        get
        {
            //PVP未国家战
            //  1.初始化数据期间， m_model为null，这时候若添加状态信息，需要用到国家ID
            //  2.初始化完成之后，m_basicInfo 不为空，因此国家ID需要从models中取
            if (m_model != null)
            {
                return m_model.country;
            }
            else
            {
                if (m_rid == CAccMgr.Instance.RID)
                {
                    return CAccMgr.Instance.CountryType;
                }
            }
            return 0;
        }

        // The new value is stored only in m_model, so without a model the getter result cannot
        // change and nothing happens. Example: model country 1 set to 2 calls
        // ChangePlayerGroup(rid, 2, 1) and then SendUpdateHPMessage.
        set
        {
            int oldCountryId = m_countryId;
            if (m_model != null)
            {
                m_model.country = value;
            }
            if (oldCountryId != m_countryId)
            {
                RealTimePVPSys.Instance.m_data.ChangePlayerGroup(m_rid, m_countryId, oldCountryId);
                m_createLoadingController.SendUpdateHPMessage();
            }
        }
    }

    /// <summary>
    /// Only m_model carries the job; without it the getter returns 0 and the setter changes
    /// nothing.
    /// </summary>
    public int m_countryJob
    {
        get
        {
            if (m_model != null)
            {
                return m_model.country_job;
            }
            return 0;
        }

        set
        {
            int oldCountryJob = m_countryJob;
            if (m_model != null)
            {
                m_model.country_job = value;
            }
            if (m_countryJob != oldCountryJob)
            {
                // The runtime player's m_hurtLevel follows the job at 100 per step, e.g. job 3
                // gives 300. While m_rtPlayer is null the job is stored, but neither this nor the
                // HP message is applied.
                if (m_rtPlayer != null)
                {
                    m_rtPlayer.m_hurtLevel = m_countryJob * 100;

                    m_createLoadingController.SendUpdateHPMessage();
                }
            }
        }
    }

    /// <summary>
    /// Basic info is checked first, so when both snapshots exist a later model update does not
    /// change the returned name; with neither present the result is an empty string.
    /// </summary>
    public string GuildName
    {
        get
        {
            // 进入pvp时的信息
            if (m_basicInfo != null)
            {
                return m_basicInfo.guildName;
            }

            // 进入pvp后更新的信息
            if (m_model != null)
            {
                return m_model.guildName;
            }

            return "";
        }
    }

    public long m_rid { get; set; }

    /// <summary>
    /// Detail info takes priority over the model. With neither, a new empty list is returned on
    /// each call, so adding to that result stores nothing.
    /// </summary>
    public List<tortador.SkillInfo> m_mainSkill
    {
        get
        {
            if (m_detailInfo != null)
            {
                return m_detailInfo.mainweaponSkills;
            }
            else if (m_model != null)
            {
                return m_model.mainweaponSkills;
            }
            else
            {
                return new List<SkillInfo>();
            }
        }

        set
        {

        }
    }
    /// <summary>
    /// Same source order as m_mainSkill.
    /// </summary>
    public List<tortador.SkillInfo> m_secondaryweaponSkills
    {
        get
        {
            if (m_detailInfo != null)
            {
                return m_detailInfo.secondaryweaponSkills;
            }
            else if (m_model != null)
            {
                return m_model.secondaryweaponSkills;
            }
            else
            {
                return new List<SkillInfo>();
            }
        }

        set
        {
            // Replaces the contents of the stored list in place instead of swapping the reference,
            // so other holders of that list see the new skills; with no source nothing is stored.
            if (m_detailInfo != null)
            {
                m_detailInfo.secondaryweaponSkills.Clear();
                m_detailInfo.secondaryweaponSkills.AddRange(value);
            }
            else if (m_model != null)
            {
                m_model.secondaryweaponSkills.Clear();
                m_model.secondaryweaponSkills.AddRange(value);
            }
        }
    }

    /// <summary>
    /// Falls through basic info, then the model, then the account level for the local rid, and 0
    /// otherwise.
    /// </summary>
    public int Level
    {
        get
        {
            if (m_basicInfo != null)
            {
                return m_basicInfo.level;
            }
            else if (m_model != null)
            {
                return m_model.level;
            }
            else if(m_rid == CAccMgr.Instance.RID)
            {
                return CAccMgr.Instance.Level;
            }
            return 0;
        }

        // Writes into the first snapshot present; m_playerData.m_level is updated only when the
        // getter result actually changed, so setting the same level twice does no work.
        set
        {
            int old_level = Level;
            if (m_basicInfo != null)
            {
                m_basicInfo.level = value;
            }
            else if (m_model != null)
            {
                m_model.level = value;
            }

            if (old_level != Level)
            {
                m_playerData.m_level = Level;
            }
        }
    }

    private EquipData _main_weapon;
    /// <summary>
    /// Cached equipment, rebuilt only when missing or flagged dirty; the flag is cleared before
    /// rebuilding.
    /// </summary>
    public EquipData MainWeapon
    {
        get
        {
            if (_main_weapon == null || m_needUpdateMainWeapon)
            {
                m_needUpdateMainWeapon = false;
                // Detail info gives the real equipment. Otherwise a nonzero model weapon ID is
                // wrapped in a minimal Equip (slot 9, strength and exp 1), the same slot number
                // that MainWeaponID's setter searches for.
                if (m_detailInfo != null)
                {
                    _main_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, m_detailInfo, false, true);
                }
                else if (m_model != null && m_model.weapon != 0)
                {
                    Equip eq = new Equip();
                    eq.pos = 9;
                    eq.strength_level = 1;
                    eq.exp = 1;
                    eq.equip_id = m_model.weapon;
                    _main_weapon = new EquipData(eq, false);
                }
                else
                {
                    // With no weapon data at all, the default equipment of the profession linked
                    // to the current Avatar entry is used.
                    zenrelin.ResAvatar avatarRes = ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(Avatar) as zenrelin.ResAvatar;
                    if (avatarRes == null)
                    {
                        Debug.LogError("CRTPVPPlayerData avatar is null when get MainWeapon Avatar id =" + Avatar);
                    }
                    int avatrPro = avatarRes.profession;
                    CharacterData chaData = AuthCharacter.Instance.GetCharacterData(avatrPro);
                    _main_weapon = chaData.m_equipData;
                }
            }
            return _main_weapon;
        }
    }

    /// <summary>
    /// Unlike MainWeapon this is not cached: each read queries the detail info's main weapon, or
    /// else the model's nonzero weapon, and otherwise returns 0.
    /// </summary>
    public int MainWeaponID
    {
        get
        {
            if (m_detailInfo != null)
            {
                return EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, m_detailInfo, true, true).m_equipID.equip_id;
            }
            else
            {
                if (m_model != null && m_model.weapon != 0)
                {
                    return m_model.weapon;
                }
            }

            return 0;
        }

        set
        {
            // Marking dirty first makes the next MainWeapon read rebuild from the new ID. In
            // detail info, every entry in new_equips at slot 9 is rewritten.
            m_needUpdateMainWeapon = true;
            if (m_detailInfo != null)
            {
                for (int i = 0; i < m_detailInfo.new_equips.Count; ++i)
                {
                    Equip eq = m_detailInfo.new_equips[i];
                    if (eq.pos == 9)
                    {
                        eq.equip_id = value;
                    }
                }
            }
            else if (m_model != null)
            {
                m_model.weapon = value;
            }
        }
    }

    /// <summary>
    /// Mirror of MainWeaponID for the secondary weapon, using EquipPos.SecondaryWeapon and the
    /// model's assis_weapon.
    /// </summary>
    public int FuWeaponID
    {
        get
        {
            if (m_detailInfo != null)
            {
                return EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, m_detailInfo, true, true).m_equipID.equip_id;
            }
            else
            {
                if (m_model != null && m_model.assis_weapon != 0)
                {
                    return m_model.assis_weapon;
                }
            }

            return 0;
        }

        set
        {
            // Same update as MainWeaponID's setter but for slot 10 entries, the slot that
            // FuWeapon's synthesized Equip also uses.
            m_needUpdateOffWeapon = true;
            if (m_detailInfo != null)
            {
                for (int i = 0; i < m_detailInfo.new_equips.Count; ++i)
                {
                    Equip eq = m_detailInfo.new_equips[i];
                    if (eq.pos == 10)
                    {
                        eq.equip_id = value;
                    }
                }
            }
            else if (m_model != null)
            {
                m_model.assis_weapon = value;
            }
        }
    }
    private EquipData _fu_weapon;
    /// <summary>
    /// Cached like MainWeapon, but with no detail info and no nonzero model assis_weapon the result
    /// is null rather than a profession default.
    /// </summary>
    public EquipData FuWeapon
    {
        get
        {
            if (_fu_weapon == null || m_needUpdateOffWeapon)
            {
                m_needUpdateOffWeapon = false;
                if (m_detailInfo != null)
                {
                    _fu_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, m_detailInfo, false, true);
                }
                else if (m_model != null && m_model.assis_weapon != 0)
                {
                    Equip eq = new Equip();
                    eq.pos = 10;
                    eq.strength_level = 1;
                    eq.exp = 1;
                    eq.equip_id = m_model.assis_weapon;
                    _fu_weapon = new EquipData(eq, false);
                }
                else
                {
                    _fu_weapon = null;
                }
            }
            return _fu_weapon;
        }
    }

    /// <summary>
    /// Wing level, advance and hide flag come from the detail info's wing first, then from the
    /// model fields; with no data, level and advance read 0.
    /// </summary>
    public int WingLevel
    {
        get
        {
            if (m_detailInfo != null)
            {
                return m_detailInfo.wing.lev;
            }
            else if (m_model != null)
            {
                return m_model.wing_lev;
            }
            return 0;
        }

        set
        {
            if (m_detailInfo != null)
            {
                m_detailInfo.wing.lev = value;
            }
            else if (m_model != null)
            {
                m_model.wing_lev = value;
            }
        }
    }

    public int WingAdv
    {
        get
        {
            if (m_detailInfo != null)
            {
                return m_detailInfo.wing.adv;
            }
            else if (m_model != null)
            {
                return m_model.wing_adv;
            }
            return 0;
        }

        set
        {
            if (m_detailInfo != null)
            {
                m_detailInfo.wing.adv = value;
            }
            else if (m_model != null)
            {
                m_model.wing_adv = value;
            }
        }
    }

    public bool WingHide
    {
        get
        {
            if (m_detailInfo != null)
            {
                return m_detailInfo.wing.hide;
            }
            else if (m_model != null)
            {
                return m_model.wing_hide;
            }
            // With no data the wing is reported as hidden.
            return true;
        }

        set
        {
            if (m_detailInfo != null)
            {
                m_detailInfo.wing.hide = value;
            }
            else if (m_model != null)
            {
                m_model.wing_hide = value;
            }
        }
    }

    /// <summary>
    /// Basic info name first, then the model, else an empty string; GetColorName and UpdateSkill
    /// rely on it for non-local players.
    /// </summary>
    public string RoleName
    {
        get
        {
            if (m_basicInfo != null)
            {
                return m_basicInfo.name;
            }
            else if (m_model != null)
            {
                return m_model.name;
            }
            return "";
        }

        set
        {
            if (m_basicInfo != null)
            {
                m_basicInfo.name = value;
            }
            else if (m_model != null)
            {
                m_model.name = value;
            }
        }
    }

    /// <summary>
    /// Defaults to 1101 when neither snapshot exists; a real change triggers SendUpdateHPMessage.
    /// </summary>
    public int Vip
    {
        get
        {
            if (m_basicInfo != null)
            {
                return m_basicInfo.vip;
            }
            else if (m_model != null)
            {
                return m_model.vip;
            }
            return 1101;
        }

        set
        {
            int oldVip = Vip;
            if (m_basicInfo != null)
            {
                m_basicInfo.vip = value;
            }
            else if (m_model != null)
            {
                m_model.vip = value;
            }

            if (oldVip != Vip)
            {
                m_createLoadingController.SendUpdateHPMessage();
            }
        }
    }

    /// <summary>
    /// Same 1101 default as Vip.
    /// </summary>
    public int Avatar
    {
        get
        {
            if (m_basicInfo != null)
            {
                return m_basicInfo.avtar;
            }
            else if (m_model != null)
            {
                return m_model.avatar;
            }
            return 1101;
        }

        set
        {
            int old_avatar = Avatar;
            if (m_basicInfo != null)
            {
                m_basicInfo.avtar = value;
            }
            else if (m_model != null)
            {
                m_model.avatar = value;
            }

            // On a real change, the avatar's list entry is looked up and the loading controller
            // reloads the model from its prefeb. If the entry is missing, the stored ID still
            // changes but the model is not reloaded.
            if (old_avatar != Avatar)
            {
                zenrelin.ResAvatar avatarRes = ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(Avatar) as zenrelin.ResAvatar;
                if (avatarRes == null)
                {
                    return;
                }
                m_createLoadingController.UpdateModel(avatarRes.prefeb);
            }
        }
    }

    public int Fight
    {
        get
        {
            if (m_basicInfo != null)
            {
                return m_basicInfo.fight;
            }
            else if (m_model != null)
            {
                return m_model.fight;
            }
            return 0;
        }

        set
        {
            int old_fight = Fight;
            if (m_basicInfo != null)
            {
                m_basicInfo.fight = value;
            }
            else if (m_model != null)
            {
                m_model.fight = value;
            }

            // The runtime player's m_fight is kept in step only when the value changed and the
            // runtime player exists.
            if (old_fight != Fight)
            {
                if (m_rtPlayer != null)
                {
                    m_rtPlayer.m_fight = Fight;
                }
            }
        }
    }

    /// <summary>
    /// The detail title is used only when titleInfo exists and both timeout and hide differ from 1;
    /// otherwise the model title is used unless title_hide is 1; otherwise the result is 0.
    /// </summary>
    public int EquipedTitleID
    {
        get
        {
            if ((m_detailInfo != null && m_detailInfo.titleInfo != null && m_detailInfo.titleInfo.timeout != 1 && m_detailInfo.titleInfo.hide != 1))
            {
                return m_detailInfo.titleInfo.current;
            }
            else if (m_model != null && m_model.title_hide != 1)
            {
                return m_model.title;
            }
            return 0;
        }

        // Only m_model.title is written, so while the detail-info branch applies, the getter keeps
        // returning the detail title and no HP message is sent.
        set
        {
            int old_title = EquipedTitleID;

            if (m_model != null)
            {
                m_model.title = value;
            }

            if (old_title != EquipedTitleID)
            {
                m_createLoadingController.SendUpdateHPMessage();
            }
        }
    }

    /// <summary>
    /// Filled from the model's mount_id in the second constructor; UpdateModel's mount_id case
    /// raises an event instead of updating it.
    /// </summary>
    private int m_equipMountID = 0;
    public int EquipMountID
    {
        get
        {
            return m_equipMountID;
        }
        set
        {
            m_equipMountID = value;
        }
    }

    private PetTeamInfo m_petInfo;

    public PetTeamInfo PetInfo
    {
        get
        {
            return m_petInfo;
        }
        set
        {
            m_petInfo = value;
        }
    }

    private int m_hideTime = 0;
	/// <summary>
	/// Raw access to the hide deadline, without the expiry check that Invisible applies.
	/// </summary>
	public int HideTime
	{
		get
		{
			return m_hideTime;
		}

		set
		{
			m_hideTime = value;
		}
	}

	/// <summary>
	/// Set by the first constructor and by UpdateData; when present, basic info wins over the model
	/// for name, level, VIP, avatar, fight and guild.
	/// </summary>
	public Opponent m_basicInfo { get; private set; }
    /// <summary>
    /// Likewise takes priority for skills, weapons and wing data.
    /// </summary>
    public DetailInfo m_detailInfo { get; private set; }
    
    private List<SCAreaUpdateFight> m_list = new List<SCAreaUpdateFight>();

    public bool m_canShowFX;

    /// <summary>
    /// Server position handed to the second constructor; the other constructors leave it null.
    /// </summary>
    public Possition m_initSvrStatusInfo;
    public int m_invisibleSeq = 0;
    public EnumPlayerType m_playerType = EnumPlayerType.EPG_Player;

    /// <summary>
    /// Leaves every snapshot and m_playerData unassigned, so the HP and level properties depend on
    /// m_playerData being set first.
    /// </summary>
    public CRTPVPPlayerData()
    {
        
    }

    // 直接用角色详细信息创建玩家
    public CRTPVPPlayerData(Opponent bi, DetailInfo di, int team, int index, int newIn, List<BattleStatus> baLs, string zname = "", int hideTime = 0, bool isReady = false)
    {
        // Builds from an Opponent plus a DetailInfo; both are read directly through bi.rid and
        // di.countryInfo.
        m_rid = bi.rid;
        m_basicInfo = bi;
        m_detailInfo = di;
        m_rtPlayer = null;
        m_rtplayerController = null;
        m_group = (EnumPvpGroup)team;
        m_index = index;
        m_isSelf = false;

        m_svrPos = Vector3.zero;
        m_initSvrStatusInfo = null;
		m_newIn = newIn;
        m_zname = zname;

        // The loading controller and m_playerData are created here so that later setters and
        // InitPlayer can reach them.
        m_createLoadingController = new PlayerLoadingController(this);
        m_playerData = new RTPVPPlayerData(new PlayerData());

        m_countryPeerage = di.countryInfo.peerage;

		m_hideTime = hideTime;

        m_isReady = isReady;

        // The status list is copied into m_battleStatusDic; a null list leaves it empty.
        InitBattleStatus(baLs);
        m_playerType = EnumPlayerType.EPG_Player;
        EquipMountID = 0;

        // 判断创建玩家时是否在安全区  皇城不需判断
        m_safeAreaCnt = 0;
        m_isInSafeArea = false;
    }

    /// <summary>
    /// Builds from a view-enter model. m_model is assigned before the job, skills, mount and pet,
    /// so those setters and InitSkillTree read weapon data from it.
    /// </summary>
    public CRTPVPPlayerData(long rid, SCActivityViewEnterNotify di, int team, int index, int newIn, int level, List<BattleStatus> baLs, Possition pos, string zname = "", int hideTime = 0, bool isReady = false)
    {
        m_rid = rid;
        m_model = di;
        m_rtPlayer = null;
        m_rtplayerController = null;
        m_group = (EnumPvpGroup)team;
        m_index = index;
        m_isSelf = false;

        m_initSvrStatusInfo = pos;
        // Server coordinates are converted to a world position, while pos is also kept as it is in
        // m_initSvrStatusInfo and m_pos.
        m_svrPos = RealTimePVPSys.Instance.DisassembleSevrePos(pos);
        m_pos = pos;
        m_newIn = newIn;
        m_zname = zname;

        m_createLoadingController = new PlayerLoadingController(this);
        m_playerData = new RTPVPPlayerData(new PlayerData());
        // Only this constructor turns m_needUpdateBaseValue off on the fresh player data; the
        // others leave its default.
        m_playerData.m_needUpdateBaseValue = false;

        m_countryPeerage = di.country_peerage;
        // m_model is already di, so this assignment sees no change and neither updates the hurt
        // level nor sends an HP message.
        m_countryJob = di.country_job;
        m_hideTime = hideTime;

        m_isReady = isReady;

        InitBattleStatus(baLs);
        // InitSkillTree adjusts the skill IDs in di's lists in place, so m_model's skill lists
        // hold the adjusted IDs afterwards.
        InitSkillTree(di.mainweaponSkills, di.secondaryweaponSkills);

        m_invisibleSeq = 0;   // 可接受布隐消息的序列号
        m_playerType = EnumPlayerType.EPG_Player;
        EquipMountID = di.mount_id;
        PetInfo = di.pet_info;
        // 判断创建玩家时是否在安全区  皇城不需判断
        m_safeAreaCnt = 0;
        m_isInSafeArea = false;
    }

    // 用自己的详细创建玩家时，调用这个
    public CRTPVPPlayerData(int team, int index, List<BattleStatus> baLs, string zname = "")
    {
        // Local-player variant: no rid or snapshots are set, and GetColorName takes the name from
        // the account instead.
        m_index = index;
        m_group = (EnumPvpGroup)team;
        m_isSelf = true;

        m_svrPos = Vector3.zero;
        m_initSvrStatusInfo = null;
        m_zname = zname;
        m_isInSafeArea = RealTimePVPSys.Instance.m_data.m_hasSafeArea;

        m_createLoadingController = new PlayerLoadingController(this);
        m_playerData = new RTPVPPlayerData(new PlayerData());

        InitBattleStatus(baLs);
        m_invisibleSeq = 0;
        m_playerType = EnumPlayerType.EPG_Player;

        // 判断创建玩家时是否在安全区  皇城不需判断
        m_safeAreaCnt = 0;
        m_isInSafeArea = false;
    }
 
    public void UpdateNewIn(int newIn)  // 如果有新的newIn值，只传入newIn参数
    {
        m_newIn = newIn;
    }

    /// <summary>
    /// Refreshes position and facing from a server Possition; m_initSvrStatusInfo and m_pos are not
    /// touched.
    /// </summary>
    public void SyncSvrInfo(Possition pos)  // 从协议更新数据
    {
        m_svrPos = RealTimePVPSys.Instance.DisassembleSevrePos(pos);
        m_direction = pos.dir;
    }

    /// <summary>
    /// Binds the spawned runtime player, its controller and the GameObject, and must run before
    /// Transfer, ResetToBornPos or anything else that uses m_gb. It points the controller at the
    /// player, picks the layer by team, assigns m_playerData's m_skill_tree_list to the creature,
    /// and resets the safe-area count and collider set.
    /// </summary>
    public void InitPlayer(CRTPVPPlayer rtplayer, RTPVPPlayerController rtctr, GameObject gb, MapData.ReqMapItem rmi)
    {
        m_rtPlayer = rtplayer;
        m_rtplayerController = rtctr;
        m_rtplayerController.m_creature = m_rtPlayer;
        m_gb = gb;
        m_createLoadingController.CurGB = gb;
        m_transferPoint = rmi;

        // 这个状态是在关闭角色界面无限制的时候设置的，但充值后发协议创建玩家的时候还是会出现不可用的情况，所以这个界面加载的时候重置一下控制器
        if (m_rtPlayer.m_characterController != null)
        {
            m_rtPlayer.m_characterController.enabled = true;
        }

        InitLayer();
        
        m_rtPlayer.m_creatureData.m_skill_tree_list = m_playerData.m_skill_tree_list;
        // 判断创建玩家时是否在安全区  皇城不需判断
        m_safeAreaCnt = 0;
        m_isInSafeArea = false;
        m_enterSafeColliderSet.Clear();
    }

    /// <summary>
    /// Same binding for a CPlayer; unlike the other overload, it does not hand over the skill tree
    /// list.
    /// </summary>
    public void InitPlayer(CPlayer player, PlayerController ctr, GameObject gb, MapData.ReqMapItem rmi)
    {
        m_player = player;
        m_playerController = ctr;
        // The controller is bound to the CPlayer passed in.
        m_playerController.m_creature = m_player;
        m_gb = gb;
        m_createLoadingController.CurGB = gb;
        m_transferPoint = rmi;

        // 这个状态是在关闭角色界面无限制的时候设置的，但充值后发协议创建玩家的时候还是会出现不可用的情况，所以这个界面加载的时候重置一下控制器
        if (m_player.m_characterController != null)
        {
            m_player.m_characterController.enabled = true;
        }

        InitLayer();

        // 判断创建玩家时是否在安全区  皇城不需判断
        m_safeAreaCnt = 0;
        m_isInSafeArea = false;
        m_enterSafeColliderSet.Clear();
    }

    /// <summary>
    /// Tracks overlapping safe-area colliders by ID and returns true only when the overall state
    /// flips. Example: enter A returns true (count 1), enter B false (2), enter A again false with
    /// no change, leave A false (1), leave B true (0).
    /// </summary>
    public bool SetSafe(bool isInSafeArea, int colliderID)
    {
        if (isInSafeArea)
        {
            if (m_enterSafeColliderSet.Contains(colliderID))
            {
                return false;
            }
            m_enterSafeColliderSet.Add(colliderID);

            ++m_safeAreaCnt;
            if (m_safeAreaCnt == 1)
            {
                m_isInSafeArea = true;
                return true;
            }
        }
        else
        {
            // The count is clamped at 0, so extra exits cannot drive it negative.
            m_enterSafeColliderSet.Remove(colliderID);

            --m_safeAreaCnt;
            if (m_safeAreaCnt < 0)
            {
                m_safeAreaCnt = 0;
            }
            if (m_safeAreaCnt == 0)
            {
                m_isInSafeArea = false;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The local player and members of the local group go on the Player layer and everyone else on
    /// Enemy; nothing happens before a GameObject is bound.
    /// </summary>
    private void InitLayer()
    {
        if (m_gb != null)
        {
            if (m_isSelf)
            {
                m_gb.layer = LayerMask.NameToLayer("Player");
            }
            else
            {
                if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup)
                {
                    m_gb.layer = LayerMask.NameToLayer("Player");
                }
                else
                {
                    m_gb.layer = LayerMask.NameToLayer("Enemy");
                }
            }
        }
    }

    // 更新pvp状态信息
    private void InitBattleStatus(List<BattleStatus> baLs)
    {
        // The same dictionary instance is cleared and refilled when it already exists.
        if (m_battleStatusDic == null)
        {
            m_battleStatusDic = new Dictionary<int, int>();
        }
        else
        {
            m_battleStatusDic.Clear();
        }

        // Duplicate types overwrite earlier entries, so the last value per type wins; a null list
        // leaves the dictionary empty.
        for (int i = 0; baLs != null && i < baLs.Count; ++i)
        {
            if (m_battleStatusDic.ContainsKey(baLs[i].type))
            {
                m_battleStatusDic[baLs[i].type] = baLs[i].value;
            }
            else
            {
                m_battleStatusDic.Add(baLs[i].type, baLs[i].value);
            }
        }
    }

    /// <summary>
    /// Moves the GameObject to the stored transfer point and raises PetResetPos with the rid.
    /// </summary>
    public void Transfer()
    {
        if (m_transferPoint != null)
        {
            m_gb.transform.position = Vector3Util.Vector3(m_transferPoint.m_position);
            EventSys.Instance.AddEvent(EEventType.PetResetPos, m_rid, null);
        }
    }

    public void Transfer(Vector3 newPos)
    {
        m_gb.transform.position = newPos;
        EventSys.Instance.AddEvent(EEventType.PetResetPos, m_rid, null);
    }

    /// <summary>
    /// Prefixes a color tag chosen by whether this player is in the local group; the local player
    /// shows the account name instead of RoleName.
    /// </summary>
    public string GetColorName()
    {
        string teamColor = null;
        if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup)
        {
            teamColor = "[05d300]";
        }
        else
        {
            teamColor = "[f63920]";
        }

        if (m_isSelf)
        {
            return teamColor + CAccMgr.Instance.Name;
        }
        else
        {
            return teamColor + RoleName;
        }
    }

    /// <summary>
    /// Same split with different tag strings, but the local player shows the localized text with ID
    /// 182140 rather than a name.
    /// </summary>
    public string GetColorNameByTeam()
    {
        string teamColor = null;
        if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup)
        {
            teamColor = "[20d81c]";
        }
        else
        {
            teamColor = "[ff0e0e]";
        }

        if (m_isSelf)
        {
            return teamColor + TextData.GetText(182140);
        }
        else
        {
            return teamColor + RoleName;
        }
    }

    // 使用newIn后应该修改newIn
    public bool CheckNewIn()
    {
        // One-shot: returns true only the first time m_newIn is 1 and then clears it; any other
        // value returns false and is left unchanged.
        if (m_newIn == 1)
        {
            m_newIn = 0;
            return true;
        }

        return false;
    }

    public void ResetToBornPos()
    {
        // Looks up the spawn entry for m_index in the map positions and applies its position and
        // rotation; a missing entry or an unbound GameObject leaves the player where it is.
        if (m_gb != null && RealTimePVPSys.Instance.m_data.m_mapPosition.ContainsKey(m_index))
        {
            m_gb.transform.position = Vector3Util.Vector3(RealTimePVPSys.Instance.m_data.m_mapPosition[m_index].m_position);
            m_gb.transform.eulerAngles = Vector3Util.Vector3(RealTimePVPSys.Instance.m_data.m_mapPosition[m_index].m_rotation);
        }
    }

    /// <summary>
    /// Compares two equipment entries by equip_id; any null, including both null, counts as
    /// different.
    /// </summary>
    private bool CheckWeanPonSame(EquipData e1, EquipData e2)
    {
        if (e1 != null && e2 == null)
        {
            return false;
        }
        if (e1 == null && e2 != null)
        {
            return false;
        }
        if (e1 == null && e2 == null)
        {
            return false;
        }

        return e1.m_equipID.equip_id == e2.m_equipID.equip_id;
    }
    public void UpdateData(Opponent bi, DetailInfo di, List<BattleStatus> baLs)
    {
        // When both new snapshots are present, main and secondary weapon IDs are compared against
        // the current detail info before it is overwritten below. If both match the dirty flags
        // are cleared; any difference sets both, so the next MainWeapon and FuWeapon reads
        // rebuild.
        if (bi != null && di != null)
        {
            if (CheckWeanPonSame(EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, di, true, true), EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, m_detailInfo, true, true))
            && CheckWeanPonSame(EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, di, true, true), EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, m_detailInfo, true, true)))
            {
                m_needUpdateMainWeapon = false;
                m_needUpdateOffWeapon = false;
            }
            else
            {
                m_needUpdateMainWeapon = true;
                m_needUpdateOffWeapon = true;
            }
        }

        m_basicInfo = bi;
        m_detailInfo = di;

        InitBattleStatus(baLs);
    }

    public int GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus status)
    {
        // Returns 0 for a status type not received from the server.
        if (m_battleStatusDic != null && m_battleStatusDic.ContainsKey((int)status))
        {
            return m_battleStatusDic[(int)status];
        }

        return 0;
    }
    public void UpdateSkillOrWeapon(tortador.SCAreaUpdateWeapon weapon)
    {
        //修改玩家武器
        if (weapon.assis_weapon != FuWeaponID || weapon.weapon != MainWeaponID)
        {
            MainWeaponID = weapon.weapon;
            FuWeaponID = weapon.assis_weapon;
            m_createLoadingController.UpdateWeaponModel();
        }

        if (weapon.mainweaponSkills.Count == 0 && weapon.secondaryweaponSkills.Count == 0)
        {
            return;
        }
        //修改技能
        UpdateSkill(weapon.mainweaponSkills, weapon.secondaryweaponSkills);
    }

    public void UpdateModel(tortador.SCAreaUpdateModel changedModel)
    {
        // Applies one key/value change from the server through the matching property setter, so
        // each setter's change check and side effects apply; unmatched keys are ignored.
        string name = changedModel.key;

        switch (name)
        {
            case "vip":
                {
                    Vip = changedModel.value;
                }
                break;

            case "avatar":
                {
                    Avatar = changedModel.value;
                }
                break;

            case "weapon":
                {
                    // Weapon keys reload the weapon model even when the ID is unchanged.
                    MainWeaponID = changedModel.value;
                    m_createLoadingController.UpdateWeaponModel();
                }
                break;

            case "assis_weapon":
                {
                    FuWeaponID = changedModel.value;
                    m_createLoadingController.UpdateWeaponModel();
                }
                break;

            case "wing_lev":
                {
                    WingLevel = changedModel.value;
                }
                break;

            case "wing_adv":
                {
                    WingAdv = changedModel.value;
                }
                break;

            case "level":
                {
                    Level = changedModel.value;
                }
                break;

            case "pet_id":
                {
                    
                }
                break;

            case "country":
                {
                    m_countryId = changedModel.value;
                }
                break;

            case "country_job":
                {
                    m_countryJob = changedModel.value;
                }
                break;

            case "fight":
                {
                    Fight = changedModel.value;
                }
                break;

            case "mount_id":
                {
                    // The mount change is only forwarded as an event with the rid; EquipMountID
                    // keeps its value.
                    EventSys.Instance.AddEvent(EEventType.MountSelectChangeInCountryBorder, m_rid, changedModel.value);                   
                }
                break;
            case "title":
                {
                    EquipedTitleID = changedModel.value;
                }
                break;
        }
    }

    public void UpdateDataByData(UnitDetailInfo item)
    {
        if (item != null)
        {
            // HP is written first so that the attribute rebuild below uses the new values.
            m_maxHP = item.max_hp;
            m_currentHP = item.hp;

            UpdateAttributeByAreaObject(item.areaInfo);
            // The old model must still be in m_model here: the avatar, weapon, country and job
            // setters compare against it, and assigning item.model first would make every
            // comparison equal and skip their side effects.
            if (m_model != null)
            {
                if (m_model != null && m_model.avatar != item.model.avatar)
                {
                    Avatar = item.model.avatar;
                }

                if (m_model.weapon != item.model.weapon || m_model.assis_weapon != item.model.assis_weapon)
                {
                    MainWeaponID = item.model.weapon;
                    FuWeaponID = item.model.assis_weapon;
                    m_createLoadingController.UpdateWeaponModel();
                }
            }

            if (m_countryId != item.model.country)
            {
                m_countryId = item.model.country;
            }
            if (m_countryJob != item.model.country_job)
            {
                m_countryJob = item.model.country_job;
            }

            // The snapshot is replaced only after all comparisons; the setters above wrote into
            // the old model object.
            m_model = item.model;
        }
    }

    public void UpdateFightData(SCAreaUpdateFight data)
    {
        // Forwards the fight attribute update to m_playerData.
        m_playerData.UpdateAttrData(data);
    }

    private void UpdateAttributeByAreaObject(AreaObject areaObjc)
    {
        // Feeds the area attributes, together with the current name, level, HP, skills and
        // weapons, into CAttributeDataMgr; reading MainWeapon and FuWeapon here rebuilds their
        // cache if it is flagged dirty.
        CAttributeDataMgr.AddPVPDenfenserAttrbute(m_playerData, RoleName, Level, areaObjc, m_currentHP, m_maxHP, m_mainSkill, m_secondaryweaponSkills, MainWeapon, FuWeapon);
    }
    
    public void InitSkillTree(List<SkillInfo> mainSkillList, List<SkillInfo> secondSkillList)
    {
        // Each skill's id is raised by its adv in place, e.g. id 1000 with adv 3 becomes 1003, so
        // passing the same list objects twice adds adv twice. The adjusted lists and both weapons
        // then initialize m_playerData's skill trees.
        if (mainSkillList != null)
        {
            for (int i = 0; i < mainSkillList.Count; i++)
            {
                mainSkillList[i].id += mainSkillList[i].adv;
            }
        }
        if (secondSkillList != null)
        {
            for (int i = 0; i < secondSkillList.Count; i++)
            {
                secondSkillList[i].id += secondSkillList[i].adv;
            }
        }

        CAttributeDataMgr.AddAndInitSkillList(m_playerData, MainWeapon, FuWeapon, mainSkillList, secondSkillList);
    }

    private void UpdateSkill(List<SkillInfo> mainSkillList, List<SkillInfo> secondSkillList)
    {
        InitSkillTree(mainSkillList, secondSkillList);

        // After the skills are rebuilt, a bound runtime controller has its attack state cleared
        // and the combos under RoleName removed.
        if (m_rtplayerController != null)
        {
            m_rtplayerController.ClearAttack(false);
            CComboMgr.RemoveComboByName(RoleName);
        }
    }
}
