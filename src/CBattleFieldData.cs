/*
 * Sums damage per target in dictionaries keyed by rid, and in lists keyed by real-time object
 * identity, on one lazily created shared instance; it also queues buff attribute changes and
 * numbered popup hits per rid. The Add* methods only accumulate. The Send* methods build one
 * package per batch, or one per statue, boss or guard, send it with an empty reply handler and
 * clear what they sent. Each Send* method returns without clearing when its queue is empty or the
 * player is not in a war, so data gathered outside a war waits for a later send during one. Clear
 * drops everything and resets the client key to 0.
 */
using System.Collections.Generic;
using tortador;

/// <summary>
/// What the local player did on a real-time battlefield since the last report: damage to other
/// players, damage real-time monsters did to local players, damage to king statues, area bosses
/// and country war guards, buff attribute changes and the damage popups to share. RealTimePVPSys
/// flushes it to the PVP server every cache period (the Send* methods); each send clears what it
/// reported. It also hands out the client key of skill inputs.
/// </summary>
public class CBattleFieldData
{
    private static CBattleFieldData s_instance;

    public static CBattleFieldData Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CBattleFieldData();
            }
            return s_instance;
        }
    }

    /// <summary>Damage of a real-time object (area boss, country war guard) by its id.</summary>
    private class ObjectDamage
    {
        public RTObjectID m_id;
        public long m_damage;
    }

    /// <summary>
    /// Keyed by target rid; each value is the damage summed since the last send, held as a long so
    /// that many int hits add up without int overflow.
    /// </summary>
    private Dictionary<long, long> m_attDamage = new Dictionary<long, long>();
    /// <summary>
    /// Keyed by the rid of the local player the monster hit.
    /// </summary>
    private Dictionary<long, long> m_rtMonsterAttDamage = new Dictionary<long, long>();
    private Dictionary<long, long> m_kingStatueDamage = new Dictionary<long, long>();
    /// <summary>
    /// These are lists, not dictionaries, because AddObjectDamage matches an RTObjectID either by
    /// reference or by server seq plus resource type and id.
    /// </summary>
    private List<ObjectDamage> m_areaBossDamage = new List<ObjectDamage>();
    private List<ObjectDamage> m_countryWarCreatureDamage = new List<ObjectDamage>();
    private List<AttrChangedInfo> m_needSyncAttr = new List<AttrChangedInfo>();
    /// <summary>
    /// Holds one DamagePopInfo per target rid, whose items keep that target's hits in the order
    /// they were added.
    /// </summary>
    private List<DamagePopInfo> m_damagePopLs = new List<DamagePopInfo>();
    /// <summary>
    /// Restarts at 0 on Clear; SendNormalAttackDamage stamps the current value on every damage
    /// package.
    /// </summary>
    private int m_clientKey;

    public void Clear()
    {
        m_attDamage.Clear();
        m_rtMonsterAttDamage.Clear();
        m_kingStatueDamage.Clear();
        m_areaBossDamage.Clear();
        m_countryWarCreatureDamage.Clear();
        m_needSyncAttr.Clear();
        m_damagePopLs.Clear();
        m_clientKey = 0;
    }

    /// <summary>The key of the current skill input; newKey starts the next one.</summary>
    public int GetClientKey(bool newKey = false)
    {
        // The key is incremented before it is returned, so the first new key after Clear is 1, and
        // two newKey calls give 1 then 2.
        if (newKey)
        {
            m_clientKey++;
        }
        return m_clientKey;
    }

    /// <summary>Damage the local player (or its pet) did to the player rid; also queued as a popup.</summary>
    public void AddAttDamage(long rid, int damage)
    {
        // Zero or negative damage adds nothing to the total and queues no popup.
        if (damage <= 0)
        {
            return;
        }
        Add(m_attDamage, rid, damage);

        DamagePopInfo pop = null;
        // This linear search by rid groups every hit on the same target under one popup entry.
        for (int i = 0; i < m_damagePopLs.Count; i++)
        {
            if (m_damagePopLs[i].rid == rid)
            {
                pop = m_damagePopLs[i];
                break;
            }
        }
        if (pop == null)
        {
            pop = new DamagePopInfo();
            pop.rid = rid;
            m_damagePopLs.Add(pop);
        }
        DamagePopInfoItem item = new DamagePopInfoItem();
        item.damage = damage;
        item.crit = false;
        // Steps count each target's hits from 1. For example, the third hit on rid 7 since the
        // last InitInputDamagePop gets step 3. These hits are never marked crit and always count
        // once.
        item.step = pop.damagesPop.Count + 1;
        item.times = 1;
        pop.damagesPop.Add(item);
    }

    /// <summary>Damage a real-time monster did to the local player rid.</summary>
    public void AddRTMonsterAttDamage(long rid, int damage)
    {
        if (damage > 0)
        {
            Add(m_rtMonsterAttDamage, rid, damage);
        }
    }

    public void AddKingStatueDamaged(long rid, int damage)
    {
        if (damage > 0)
        {
            Add(m_kingStatueDamage, rid, damage);
        }
    }

    public void AddAreaBossDamaged(RTObjectID id, int damage)
    {
        AddObjectDamage(m_areaBossDamage, id, damage);
    }

    public void AddCountryWarCreatureDamaged(RTObjectID id, int damage)
    {
        AddObjectDamage(m_countryWarCreatureDamage, id, damage);
    }

    public void AddNeedSyncAttr(AttrChangedInfo info)
    {
        if (info != null)
        {
            m_needSyncAttr.Add(info);
        }
    }

    public int GetDamagePopLsCount()
    {
        return m_damagePopLs.Count;
    }

    /// <summary>Moves the queued damage popups into an input message.</summary>
    public void InitInputDamagePop(List<DamagePopInfo> list)
    {
        if (list != null)
        {
            list.AddRange(m_damagePopLs);
        }
        // The queue is cleared even when list is null, so those popups are dropped, not kept for a
        // later input.
        m_damagePopLs.Clear();
    }

    /// <summary>Shows the damage popups another player's input carried.</summary>
    public void SyncDamagePop(SCChanllengeInput input)
    {
        if (input == null || RealTimePVPSys.Instance == null || RealTimePVPSys.Instance.m_data == null)
        {
            return;
        }
        // Targets that cannot be found, or that have no creature data, are skipped. Each hit of
        // the rest is shown as its own real-time PVP popup with no attacker.
        for (int i = 0; i < input.damagePotInfo.Count; i++)
        {
            DamagePopInfo info = input.damagePotInfo[i];
            Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(info.rid);
            if (target == null || target.m_creatureData == null)
            {
                continue;
            }
            for (int j = 0; j < info.damagesPop.Count; j++)
            {
                DamagePopInfoItem item = info.damagesPop[j];
                DamagePopup popup = ObjectPool.PopObject<DamagePopup>();
                popup.Init(item.damage, item.crit, target.m_creatureData is MonsterData, target.IsCollapse, false, 0, false,
                    false, false, null, true);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, target, popup);
            }
        }
    }

    public void SendSyncAttr()
    {
        if (m_needSyncAttr.Count == 0 || !InWar())
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeBuffChangedAttr = new CSChanllengeBuffChangedAttr();
        // The package gets the queued entries before the queue is cleared, so clearing does not
        // empty the package.
        body.chanllengeBuffChangedAttr.attrs.AddRange(m_needSyncAttr);
        m_needSyncAttr.Clear();
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR, body, (msg) => { });
    }

    public void SendDamageToSvr()
    {
        SendNormalAttackDamage(m_attDamage, CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE);
    }

    public void SendDamageToSvr_RTMonster()
    {
        SendNormalAttackDamage(m_rtMonsterAttDamage, CS_CMD.CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE);
    }

    public void SendDamagedToSvr_KingStatue()
    {
        if (m_kingStatueDamage.Count == 0 || !InWar())
        {
            return;
        }
        // Each statue rid is sent in a separate package with its summed damage.
        foreach (KeyValuePair<long, long> kvp in m_kingStatueDamage)
        {
            CSPackageBody body = new CSPackageBody();
            body.kingStatueDamage = new CSKingStatueDamage();
            body.kingStatueDamage.rid = kvp.Key;
            body.kingStatueDamage.damage = kvp.Value;
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_KING_STATUE_DAMAGE, body, (msg) => { });
        }
        m_kingStatueDamage.Clear();
    }

    public void SendDamagedToSvr_AreaBoss()
    {
        if (m_areaBossDamage.Count == 0 || !InWar())
        {
            return;
        }
        for (int i = 0; i < m_areaBossDamage.Count; i++)
        {
            ObjectDamage od = m_areaBossDamage[i];
            CSPackageBody body = new CSPackageBody();
            body.areaBossAddDamage = new CSAreaBossAddDamage();
            // When the resource id is missing, type and id are sent as 0 and only the server seq
            // identifies the boss.
            body.areaBossAddDamage.type = od.m_id.m_resID != null ? od.m_id.m_resID.type : 0;
            body.areaBossAddDamage.id = od.m_id.m_resID != null ? od.m_id.m_resID.id : 0;
            body.areaBossAddDamage.seq = od.m_id.m_svrSeq;
            body.areaBossAddDamage.damage = od.m_damage;
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_BOSS_ADD_DAMAGE, body, (msg) => { });
        }
        m_areaBossDamage.Clear();
    }

    public void SendDamagedToSvr_CountryWarCreature()
    {
        if (m_countryWarCreatureDamage.Count == 0 || !InWar())
        {
            return;
        }
        for (int i = 0; i < m_countryWarCreatureDamage.Count; i++)
        {
            ObjectDamage od = m_countryWarCreatureDamage[i];
            CSPackageBody body = new CSPackageBody();
            body.cwarAttackGuard = new CSCWarAttackGuard();
            body.cwarAttackGuard.type = od.m_id.m_resID != null ? od.m_id.m_resID.type : 0;
            body.cwarAttackGuard.id = od.m_id.m_resID != null ? od.m_id.m_resID.id : 0;
            body.cwarAttackGuard.seq = od.m_id.m_svrSeq;
            body.cwarAttackGuard.damage = od.m_damage;
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_LOGIC_CMD_CWAR_ATTACK_GUARD, body, (msg) => { });
        }
        m_countryWarCreatureDamage.Clear();
    }

    private void SendNormalAttackDamage(Dictionary<long, long> damages, CS_CMD cmd)
    {
        if (damages.Count == 0 || !InWar())
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeNormalAttackDamage = new CSChanllengeNormalAttackDamage();
        body.chanllengeNormalAttackDamage.skill = new PvpSkillInfo();
        // All damages in one package share the current client key, whichever skill input caused
        // them.
        body.chanllengeNormalAttackDamage.skill.key = m_clientKey;
        foreach (KeyValuePair<long, long> kvp in damages)
        {
            DamageInfo di = new DamageInfo();
            di.targetRid = kvp.Key;
            di.hpChanged = kvp.Value;
            // curHP is the target's HP as this client knows it at send time; it is left unset when
            // the target cannot be found.
            Creature target = RealTimePVPSys.Instance.m_data != null ? RealTimePVPSys.Instance.m_data.GetCreatureByRid(kvp.Key) : null;
            if (target != null && target.m_creatureData != null)
            {
                di.curHP = target.m_creatureData.m_currentHP;
            }
            body.chanllengeNormalAttackDamage.damages.Add(di);
        }
        // The totals are cleared before sending, so a failed send does not resend them.
        damages.Clear();
        RealTimePVPSys.Instance.SendMsgToPVPSrv(cmd, body, (msg) => { });
    }

    private static bool InWar()
    {
        return RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.m_isInWar;
    }

    private static void Add(Dictionary<long, long> dic, long key, long value)
    {
        // For a new key, TryGetValue leaves old at 0, so the first add just stores the value. For
        // example, adding 30 and then 12 for rid 5 stores 42.
        long old;
        dic.TryGetValue(key, out old);
        dic[key] = old + value;
    }

    private static void AddObjectDamage(List<ObjectDamage> list, RTObjectID id, int damage)
    {
        if (id == null || damage <= 0)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            RTObjectID cur = list[i].m_id;
            // A different RTObjectID instance still merges when server seq and resource match. For
            // example, hits of 100 and 50 on seq 3, type 2, id 10, passed as two separate id
            // objects, become one entry of 150.
            if (cur == id || (cur.m_svrSeq == id.m_svrSeq && SameRes(cur.m_resID, id.m_resID)))
            {
                list[i].m_damage += damage;
                return;
            }
        }
        ObjectDamage od = new ObjectDamage();
        od.m_id = id;
        od.m_damage = damage;
        list.Add(od);
    }

    private static bool SameRes(zenrelin.ResRTMonsterID a, zenrelin.ResRTMonsterID b)
    {
        if (a == null || b == null)
        {
            // Two null resource ids count as the same; a null and a non-null one do not.
            return a == b;
        }
        return a.type == b.type && a.id == b.id;
    }
}
