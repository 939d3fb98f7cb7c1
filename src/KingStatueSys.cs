/*
 * Keeps the client-side king statues for the country-border PVP map and spawns the statue
 * belonging to the current map. Server pushes registered in RegsiterPVPNetPush, plus the local
 * KingStatueSyncHP event, drive the adds, removals and HP syncs. Each statue's data lives in
 * m_kingStatueMgr, and m_countryKingStausDic maps a country id to the rid of that country's one
 * statue. CreatureKingStatue_FromSvr looks up the current map's entry and calls CreateKingStatue,
 * which builds the prefab, attaches CKingStatueCreature and KingStatueController, and sorts the
 * statue into the friend or enemy target list. When the constants flag sets m_disable, many entry
 * points return at once.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 国王雕像系统
/// </summary>
public class KingStatueSys : ISystem
{
    /// <summary>
    /// Holds the statue data entries; the rids stored in m_countryKingStausDic are looked up here.
    /// </summary>
    public CRTPVPPlayerMgr m_kingStatueMgr = new CRTPVPPlayerMgr();
    public static KingStatueSys Instance;
    private bool _AttackStart = false;
    public bool AttackStart
    {
        get { return _AttackStart; }
        set
        {
            _AttackStart = value;
        }
    }

    private bool m_disable = false;
    /// <summary>
    /// Maps a country id to a statue rid, so each country has at most one statue, and a later add
    /// for the same country overwrites the rid. Lookups use the current map id as the key, so map
    /// ids and country ids share this key space.
    /// </summary>
    private Dictionary<int, long> m_countryKingStausDic = new Dictionary<int, long>();

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();

        Instance = this;

        m_kingStatueMgr.m_selfGroup = (CRTPVPPlayerData.EnumPvpGroup)CAccMgr.Instance.CountryType;

        InitEventHandle();

        // The disable flag is read once, here.
        m_disable = (int)ConstantsData.GetValue(501918) == 1;
    }

    public override void Reset()
    {
        base.Reset();

        // Goes through ClearAllKingStatue, so when m_disable is set, Reset clears nothing.
        ClearAllKingStatue();
    }

    private void InitEventHandle()
    {
        // Local events reach the same handler as the HP-sync push, with the package passed in p1.
        // A p1 that is not an SCPackage becomes null and is ignored.
        EventSys.Instance.AddHander(EEventType.KingStatueSyncHP, delegate(EEventType eventId, object p1, object p2)
        {
            SyncKingStatueHPPush(p1 as SCPackage);
        });
    }

    /// <summary>
    /// 注册国王雕像的消息
    /// </summary>
    public void RegsiterPVPNetPush()
    {
        // While statues are disabled no push handlers are registered, so the push methods below
        // never run from the network.
        if (m_disable)
        {
            return;
        }

        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_KING_STATUE_SYNCHP, SyncKingStatueHPPush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_KING_STATUE_REFRESH, RefreshKingStatuePush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_KING_STATUE_LEAVE, KingStatueLeavePush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_KING_STATUE_ENTER, KingStatueEnterPush);
    }

    private void SyncKingStatueHPPush(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.kingStatueSyncHP == null)
        {
            return;
        }

        // HP sync is ignored while the guard-HP title check holds, which is the same condition
        // that blocks spawning in CreatureKingStatue_FromSvr.
        if (CountryWarSys.Instance.CheckShowGuardHPTitle(false))
        {
            return;
        }

        // Only countries with a registered statue are synced. The rid in the message then picks
        // the entry, so a rid the manager no longer holds changes nothing.
        if (m_countryKingStausDic.ContainsKey(msg.body.kingStatueSyncHP.country))
        {
            CRTPVPPlayerData pData = Instance.m_kingStatueMgr.GetPlayerByRid(msg.body.kingStatueSyncHP.rid);

            if (pData != null)
            {
                pData.m_playerData.m_currentHP = msg.body.kingStatueSyncHP.hp;
                pData.IsShowHP = true;
                EventSys.Instance.AddEventNow(EEventType.Country_PlayerAddOrUpdateHP,pData, pData.IsShowHP);

				// Death is driven by the synced HP, so any HP at or below zero counts as a fall.
				// m_rtPlayer may not exist yet if the statue has not been spawned.
				if (pData.m_playerData.m_currentHP <= 0 && pData.m_rtPlayer != null)
				{
					pData.m_rtPlayer.HandleDeath ();
				}
            }
        }
    }

    private void RefreshKingStatuePush(SCPackage msg)
    {
        if (msg == null || msg.body == null)
        {
            return;
        }

        // The null check runs first here, so an empty refresh keeps the current statues. A valid
        // refresh replaces them even when it carries no enter section.
        m_kingStatueMgr.ClearAllKingStatue();

        if (msg.body.kingStatueEnter != null)
        {
            AddKingStatue(msg.body.kingStatueEnter.units, msg.body.kingStatueEnter.hp);

            CreatureKingStatue_FromSvr(true);
        }
    }

    private void KingStatueEnterPush(SCPackage msg)
    {
        // The manager is cleared before the message is checked, so even an empty enter push
        // removes the manager's statues. The country map is left as it is, and AddKingStatue
        // overwrites each country's rid.
        m_kingStatueMgr.ClearAllKingStatue();

        if (msg == null || msg.body == null || msg.body.kingStatueEnter == null)
        {
            return;
        }

        AddKingStatue(msg.body.kingStatueEnter.units, msg.body.kingStatueEnter.hp);
            
        CreatureKingStatue_FromSvr(true);
    }

    private void KingStatueLeavePush(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.kingStatueLeave == null)
        {
            return;
        }

        RemoveSingleKingStatue(msg.body.kingStatueLeave.id);
    }

    /// <summary>
    /// 增加国王雕像
    /// </summary>
    /// <returns>The king statue.</returns>
    public CRTPVPPlayerData AddKingStatue(UnitDetailInfo item, long hp)
    {
        if (m_disable)
        {
            return null;
        }

        // The country's rid is registered or replaced before the manager entry is added, so later
        // lookups by country return the newest statue.
        if (!m_countryKingStausDic.ContainsKey(item.model.country))
        {
            m_countryKingStausDic.Add(item.model.country, item.rid);
        }
        else
        {
            m_countryKingStausDic[item.model.country] = item.rid;
        }

        // The spawn position comes from the statue table row for this country. hp is the pushed
        // current HP, which is separate from item.max_hp.
        CRTPVPPlayerData player = m_kingStatueMgr.AddPlayer(item.rid, item.model, item.areaInfo, item.model.country, 1, 1, item.status, item.zname, item.max_hp, hp, GetKingStatusBornPos(item.model.country), item.hide_time, true, CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue);

        player.m_playerType = CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue;

        return player;
    }

    /// <summary>
    /// 重生国王雕像(测试用)
    /// </summary>
    public void CreateKingStatue_Test()
    {
        // Makes the local account's own character stand in as the statue for the current map,
        // keyed by the account rid and built from CPlayer.GetSelf(). m_isSelf is cleared so the
        // statue is handled like another unit.
        if (CCountryBorderPVPSys.Instance.CountryMapID == 101 || m_disable)
        {
            return;
        }

        long rid = CAccMgr.Instance.RID;

        if (!m_countryKingStausDic.ContainsKey(CCountryBorderPVPSys.Instance.CountryMapID))
        {
            m_countryKingStausDic.Add(CCountryBorderPVPSys.Instance.CountryMapID, CAccMgr.Instance.RID);
        }
        else
        {
            m_countryKingStausDic[CCountryBorderPVPSys.Instance.CountryMapID] = CAccMgr.Instance.RID;
        }

        Possition pos = GetKingStatusBornPos(CCountryBorderPVPSys.Instance.CountryMapID);

        CRTPVPPlayerData playerData = m_kingStatueMgr.AddSelf(CCountryBorderPVPSys.Instance.CountryMapID, 0, new List<BattleStatus>(), "", pos);
        playerData.m_playerData = new RTPVPPlayerData(CPlayer.GetSelf());
        playerData.m_playerType = CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue;
        playerData.m_isSelf = false;

        m_kingStatueMgr.m_selfGroup = (CRTPVPPlayerData.EnumPvpGroup)CAccMgr.Instance.CountryType;

        CreateKingStatue(m_kingStatueMgr.GetPlayerByRid(CAccMgr.Instance.RID));
    }

    public void CreatureKingStatue_FromSvr(bool isAsyncLoad = false, bool isIngoreCheckCountryWar = false)
    {
        // isIngoreCheckCountryWar lets a caller spawn even while the guard-HP title check holds;
        // without it, that check blocks spawning.
        if (m_disable || (CountryWarSys.Instance.CheckShowGuardHPTitle(false) && !isIngoreCheckCountryWar))
        {
            return;
        }

        m_kingStatueMgr.m_selfGroup = (CRTPVPPlayerData.EnumPvpGroup)CAccMgr.Instance.CountryType;

        int bornCountryMapID = CCountryBorderPVPSys.Instance.CountryMapID;

        // Nothing is spawned when the current map has no registered statue.
        if (m_countryKingStausDic.ContainsKey(bornCountryMapID))
        {
            CRTPVPPlayerData kingStatue = m_kingStatueMgr.GetPlayerByRid(m_countryKingStausDic[bornCountryMapID]);

            if (isAsyncLoad)
            {
                // Creation waits until preload finishes. The callback therefore checks again that
                // the player is still on the country border and on the same map, and that this rid
                // is still the country's registered statue. A refresh or leave that arrives in
                // between stops an outdated statue from spawning.
                CPreloadSys.Instance.AddRTPVPLoadItem(kingStatue, delegate()
                {
                    if (RealTimePVPSys.Instance.CheckIsCountryBorder() && bornCountryMapID == CCountryBorderPVPSys.Instance.CountryMapID)
                    {
                        if (m_countryKingStausDic.ContainsKey(kingStatue.m_countryId) && m_countryKingStausDic[kingStatue.m_countryId] == kingStatue.m_rid)
                        {
                            CreateKingStatue(kingStatue);
                        }
                    }
                });
            }
            else
            {
                CreateKingStatue(kingStatue);
            }
        }
    }

    /// <summary>
    /// 生成国王雕像
    /// </summary>
    /// <returns>The king statue.</returns>
    /// <param name="statueData">Statue data.</param>
    private void CreateKingStatue(CRTPVPPlayerData statueData)
    {
        if (statueData == null || m_disable)
        {
            return;
        }

        // An entry without player data cannot be initialized, because CKingStatueCreature.Init
        // needs the RTPVPPlayerData.
        if (statueData.m_playerData == null)
        {
            Debug.LogError("playerData is null");
            return;
        }

        ResAvatar resAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(statueData.Avatar) as ResAvatar;

        if (resAvatar == null)
        {
            return;
        }

        // A GameObject already on the entry is reused. Otherwise the avatar prefab is
        // instantiated, with "_di" appended on the country border, so prefeb "abc" loads "abc_di".
        GameObject rtpvpCreaturePrefab = statueData.m_gb;

        if (null == rtpvpCreaturePrefab)
        {
            string _prefab = resAvatar.prefeb;
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                _prefab = resAvatar.prefeb + "_di";
            }

            rtpvpCreaturePrefab = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, _prefab, RessStorgeType.RST_Never) as GameObject;

            if (rtpvpCreaturePrefab == null)
            {
                return;
            }
        }

        rtpvpCreaturePrefab.SetActive(true);

		((GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState)).m_currentGame.m_gameTool.InitGBPosition(rtpvpCreaturePrefab);

		// The scale comes from the statue table row for the country, and is 1 when there is no
		// row.
		rtpvpCreaturePrefab.transform.localScale = Vector3.one * GetKingStatusScale(statueData.m_countryId);

        // Position and rotation are applied only when the server sent a non-zero position;
        // otherwise the prefab keeps the placement set by InitGBPosition.
        if (statueData.m_svrPos != Vector3.zero)
        {
            rtpvpCreaturePrefab.transform.position = statueData.m_svrPos;
            rtpvpCreaturePrefab.transform.eulerAngles = GetKingStatusEulerAngles(statueData.m_countryId);
        }

        RTPVPPlayerData rtpvpData = statueData.m_playerData as RTPVPPlayerData;
        // Init takes the creature's rid from m_ID, so m_ID is set to the manager rid first.
        rtpvpData.m_ID = statueData.m_rid;
        EquipData ed = statueData.MainWeapon;

        TortaDorUITools.GetTrans(rtpvpCreaturePrefab.transform, "MeshRenderer");

        AnimMgr animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(rtpvpCreaturePrefab);
        KingStatueController rtpvpController = TortaDorTools.GetOrAddComponent<KingStatueController>(rtpvpCreaturePrefab);

        //标记pvp角色
        CKingStatueCreature rtpvpPlayer = TortaDorTools.GetOrAddComponent<CKingStatueCreature>(rtpvpCreaturePrefab);
        // The hurt level scales with the country job, so job 3 gives 300.
        rtpvpPlayer.m_hurtLevel = statueData.m_countryJob * 100; 

        rtpvpPlayer.m_sex = CClothesSys.Instance.GetSexByAvatar(statueData.Avatar);
        rtpvpPlayer.m_profession = CClothesSys.Instance.GetProfessionByAvatar(statueData.Avatar);

        // Init has to come before the m_creatureData.m_name assignment below, since Init is what
        // sets m_creatureData.
        rtpvpPlayer.Init(rtpvpData);
        rtpvpPlayer.SetWeapon(ed);
        rtpvpPlayer.SetIsInvincible(false);

        tools.MapData.ReqMapItem reqMapItem = null;

        statueData.InitPlayer(rtpvpPlayer, rtpvpController, rtpvpCreaturePrefab, reqMapItem);

        // Statues in the local PVP group become friendly targets on the Player layer. Every other
        // statue is an enemy on the Enemy layer and joins the monster focus list.
        if (RealTimePVPSys.Instance.m_data.m_selfGroup == statueData.m_group)
        {
            CAutoFocusTarget.m_friendTarget.Add(rtpvpCreaturePrefab);
            rtpvpCreaturePrefab.tag = "Friend";
            WindowRoot.SetLayer(rtpvpCreaturePrefab, LayerMask.NameToLayer("Player"));
        }
        else
        {
            CAutoFocusTarget.m_monsterTarget.Add(rtpvpCreaturePrefab);
            rtpvpCreaturePrefab.tag = "Enemy";
            WindowRoot.SetLayer(rtpvpCreaturePrefab, LayerMask.NameToLayer("Enemy"));
        }

        rtpvpPlayer.m_creatureData.m_name = statueData.RoleName;

        // The weapon model is rebuilt before CheckNeedShowWeapon, so a statue at zero HP ends with
        // its weapon nodes hidden.
        UpdateWeaponModel(rtpvpCreaturePrefab, statueData);

        rtpvpPlayer.CheckNeedShowWeapon();

		EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, statueData, statueData.IsShowHP);
        TortaDorTools.GetOrAddComponent<UIButtonMessage>(rtpvpCreaturePrefab).mTweenScaleOpen = false; 

        animMgr.Playguowangstand();

        WingAnimMgr wingAnim = rtpvpCreaturePrefab.GetComponentInChildren<WingAnimMgr>();
        if (wingAnim != null && wingAnim.wingAnimator != null)
        {
            // A speed of 0 stops the wing animation, so the wings hold still.
            wingAnim.wingAnimator.speed = 0;
        }

        CountryWarSys.Instance.ShowOrHideKingStatue(true);
    }

    /// <summary>
    /// 更新武器模型
    /// </summary>
    public void UpdateWeaponModel(GameObject gb, CRTPVPPlayerData playerData)
    {
        if (gb == null)
        {
            return;
        }

        // Any existing controller manager is cleared with Remove. ForceInit then rebuilds it from
        // this entry's weapon, wing and level data.
        AnimatorControllerMgr controllerMgr = gb.GetComponent<AnimatorControllerMgr>();
        if (controllerMgr != null)
        {
            controllerMgr.Remove();
        }

        ResAvatar resAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(playerData.Avatar) as ResAvatar;

        AnimatorControllerMgr acm = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(gb);
        acm.m_isSelf = false;
        acm.m_weapon = playerData.MainWeapon;
        acm.RoleSex = resAvatar.sex;

        acm.m_wingAdv = playerData.WingAdv;
        acm.m_wingLev = playerData.WingLevel;
        acm.m_wingHide = playerData.WingHide;
        acm.m_weaponType = playerData.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange);
        acm.m_level = playerData.Level;
        acm.ForceInit();
    }

    /// <summary>
    /// Returns null when statues are disabled or the current map has no registered statue. The
    /// manager lookup can also return null for a rid it no longer holds.
    /// </summary>
    public CRTPVPPlayerData GetKingStatusInCurCountry()
    {
        if (m_disable)
        {
            return null;
        }

        CRTPVPPlayerData result = null;

        int curCountry = CCountryBorderPVPSys.Instance.CountryMapID;

        if (m_countryKingStausDic.ContainsKey(curCountry))
        {
            return m_kingStatueMgr.GetPlayerByRid(m_countryKingStausDic[curCountry]);
        }

        return result;
    }

    /// <summary>
    /// Removes by country: both the manager entry for that country's rid and the country mapping
    /// are removed.
    /// </summary>
    public void RemoveSingleKingStatue(int country)
    {
        if (m_disable)
        {
            return;
        }

        if (m_countryKingStausDic.ContainsKey(country))
        {
            m_kingStatueMgr.RemoveSingleKingStatue(m_countryKingStausDic[country]);
            m_countryKingStausDic.Remove(country);
        }
    }

    /// <summary>
    /// Removes by rid, then drops the first country whose mapping points at that rid. The removal
    /// happens after the loop, because a Dictionary cannot be changed while its keys are being
    /// enumerated.
    /// </summary>
    public void RemoveSingleKingStatue(long rid)
    {
        m_kingStatueMgr.RemoveSingleKingStatue(rid);

        int removeCountry = 0;

        foreach (int country in m_countryKingStausDic.Keys)
        {
            if (rid == m_countryKingStausDic[country])
            {
                removeCountry = country;
                break;
            }
        }

        if (removeCountry != 0)
        {
            m_countryKingStausDic.Remove(removeCountry);
        }
    }

    public void ClearAllKingStatue()
    {
        if (m_disable)
        {
            return;
        }

        m_kingStatueMgr.ClearAllKingStatue();
        m_countryKingStausDic.Clear();
    }

    public CRTPVPPlayerData GetPlayDataFromCreature(Creature creature)
    {
        CRTPVPPlayerData _tcrtpPlayerData = null;

        // The statue type is tested first because CKingStatueCreature derives from CRTPVPPlayer
        // and would otherwise match the second branch. Creatures of any other type get null.
        if (creature is CKingStatueCreature)
        {
            if (m_disable)
            {
                _tcrtpPlayerData = null;
            }
            else
            {
                _tcrtpPlayerData = KingStatueSys.Instance.m_kingStatueMgr.GetPlayerByRid(creature.m_rid);
            }
        }
        else if (creature is CRTPVPPlayer || creature is CPlayer)
        {
            _tcrtpPlayerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
        }

        return _tcrtpPlayerData;
    }

    /// <summary>
    /// 获取国王雕像出生点
    /// </summary>
    public Possition GetKingStatusBornPos(int countryID)
    {
        // A disabled system or a missing table row yields a zero position.
        Possition bornPos = new Possition();

        if (m_disable)
        {
            return bornPos;
        }

        // Statue rows are looked up by an id made of a fixed first key and the country id;
        // bornPos0 holds the position.
        ResRTMonster resMonster = RealTimeMonsterSys.GetResRTMonster(new ResRTMonsterID(6, countryID));

        if (resMonster != null)
        {
            bornPos.x = resMonster.bornPos0.x;
            bornPos.y = resMonster.bornPos0.y;
            bornPos.z = resMonster.bornPos0.z;
        }

        return bornPos;
    }

    /// <summary>
    /// 获取国王雕像缩放
    /// </summary>
    public float GetKingStatusScale(int countryID)
    {
        ResRTMonster resMonster = RealTimeMonsterSys.GetResRTMonster(new ResRTMonsterID(6, countryID));

        if (resMonster != null)
        {
            return resMonster.scale;
        }

        return 1f;
    }

    /// <summary>
    /// 获取国王雕像朝向
    /// </summary>
    public Vector3 GetKingStatusEulerAngles(int countryID)
    {
        Vector3 eulerAngles = Vector3.zero;

        ResRTMonster resMonster = RealTimeMonsterSys.GetResRTMonster(new ResRTMonsterID(6, countryID));

        if (resMonster != null)
        {
            // bornPos1 of the same row is read as Euler angles, which are zero when the row is
            // missing.
            eulerAngles = new Vector3(resMonster.bornPos1.x, resMonster.bornPos1.y, resMonster.bornPos1.z);
        }

        return eulerAngles;
    }
}
