using UnityEngine;

/// <summary>
/// Works out the damage of one hit (a CAttackedInfo) on a creature and posts its damage popup
/// (EEventType.UI_Msg_UpdateDamagePopup). The damage itself is applied by the caller.
///
/// Rules used here:
/// - a hit is dodged with chance dodge / (dodge + hit + 100), at most 50%; a dodged hit shows a
///   miss popup and deals 0;
/// - base damage = (attack * damage coef (1 when 0) + basic damage) * (1 + skill level coef),
///   times the charge percent for a charged skill;
/// - defence (physical, or magic for a player whose weapon deals magic damage) scales it by
///   attack / (attack + defence);
/// - a crit (chance crit / (crit + parry + 100) + crit rate, at most 80%) multiplies by
///   1.5 + crit value rate;
/// - the attacker's buff damage bonus and the defender's taken-damage bonus multiply it;
/// - at least 1 damage.
/// </summary>
public class CAttackDamageCaculate
{
    private static CAttackDamageCaculate s_instance;

    public static CAttackDamageCaculate Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CAttackDamageCaculate();
            }
            return s_instance;
        }
    }

    public int CalculateDamageValue(CAttackedInfo info, Creature defender)
    {
        DamagePopup popup = null;
        return CalculateDamageValue(info, defender, ref popup, false, false);
    }

    public int CalculateDamageValue(CAttackedInfo info, Creature defender, bool isRTPvp)
    {
        DamagePopup popup = null;
        return CalculateDamageValue(info, defender, ref popup, isRTPvp, false);
    }

    public int CalculateDamageValue(CAttackedInfo info, Creature defender, ref DamagePopup popup, bool isRTPvp)
    {
        return CalculateDamageValue(info, defender, ref popup, isRTPvp, false);
    }

    /// <param name="isRTPvp">The hit happens in real-time PVP (passed on to the popup).</param>
    /// <param name="isElude">A world boss eludes the hit: the popup shows it as immune.</param>
    public int CalculateDamageValue(CAttackedInfo info, Creature defender, ref DamagePopup popup, bool isRTPvp, bool isElude)
    {
        if (info == null || defender == null || defender.m_creatureData == null)
        {
            return -1;
        }
        CreatureData att = info.m_AttackerCreatureData;
        CreatureData def = defender.m_creatureData;
        if (att == null)
        {
            return -1;
        }

        bool isCrit = false;
        int damage;
        float dodge = Mathf.Max(0f, def.m_dodge);
        float dodgeChance = Mathf.Min(0.5f, dodge / (dodge + Mathf.Max(0f, att.m_hit) + 100f));
        if (!isElude && Random.Range(0f, 1f) < dodgeChance)
        {
            damage = 0;
        }
        else
        {
            float attack = Mathf.Max(0f, att.m_physicalAttack);
            float coef = 1f;
            float basic = 0f;
            float levelCoef = 0f;
            if (info.m_attInfo != null)
            {
                coef = info.m_attInfo.m_damageCoef != 0f ? info.m_attInfo.m_damageCoef : 1f;
                basic = info.m_attInfo.m_basicDamage;
                levelCoef = info.m_attInfo.m_skillLevelCoef;
            }
            float value = (attack * coef + basic) * (1f + levelCoef);
            if (info.m_isChargeSkillDamage)
            {
                value *= info.m_chargeSkillDamagePercent;
            }

            bool magic = att is PlayerData && EquipSys.Instance != null
                && EquipSys.Instance.GetCurrentDamageType() == (int)EnumPlayerDamageType.Magic;
            float defence = Mathf.Max(0f, magic ? def.m_magicDefense : def.m_physicalDefense);
            if (attack + defence > 0f)
            {
                value *= attack / (attack + defence);
            }

            float crit = Mathf.Max(0f, att.m_crit);
            float critChance = Mathf.Min(0.8f, crit / (crit + Mathf.Max(0f, def.m_parry) + 100f) + att.m_critRate);
            if (Random.Range(0f, 1f) < critChance)
            {
                isCrit = true;
                value *= 1.5f + att.m_critValueRate;
            }

            value *= Mathf.Max(0f, 1f + att.m_buffDamageAdd);
            value *= Mathf.Max(0f, 1f + def.m_buffAttackedDamageAdd);
            damage = Mathf.Max(1, Mathf.RoundToInt(value));
        }

        popup = ObjectPool.PopObject<DamagePopup>();
        popup.Init(damage, isCrit, def is MonsterData, defender.IsCollapse, false, isElude ? 1 : 0, defender is CCardCreture,
            false, false, info.m_AttackerCreature, isRTPvp);
        popup.m_isBackAttack = info.m_attInfo != null && info.m_attInfo.m_backAttack;
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, defender, popup);
        return damage;
    }
}
