/*
 * Keeps a creature's combat attributes in ActorAttribute's two-key table: each attribute type has
 * several value layers (Original, OriginalScale, equipment, buffs and more) plus a computed Total.
 * The row keyed by MaxAttributeType holds no stat; it is a per-attribute flag, where 1 means that
 * attribute is kept as double and anything else means float. SetValue, Refresh, CopyData and the
 * add/subtract helpers check this flag first. A write normally goes through SetValue, which stores
 * one layer, rebuilds Total through Refresh and reports real changes to RealTimePVPSys. The m_
 * properties, by contrast, read and write Total directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreatureData : ActorAttribute
{
    /// <summary>
    /// Level is kept in hmr's m_value rather than in the attribute table, so it has no layers and
    /// SetValue and Refresh never touch it; subclasses may override where it lives.
    /// </summary>
    public virtual int m_level { get { return hmr.m_value; } set { hmr.m_value = value; } }

    private string _m_name;

    public string m_name
    {
        get { return _m_name; }
        set
        {
            // Unity rich-text copy of the name in a fixed color. It is rebuilt only in this
            // setter, so writing _m_name_cedfe7 directly leaves the two out of step.
            _m_name_cedfe7 = "<color=#cedfe7>" + value + "</color>";
            _m_name = value;
        }
    }

    public string _m_name_cedfe7;

    protected EvalueInit hmr = new EvalueInit(1);

    public List<PSkillSys.PSkillTree> m_skill_tree_list;
    /// <summary>
    /// Defaults to Shape_Small; MonsterData overwrites it from its table row and RTPVPPlayerData
    /// sets 5, the PlayerModel value.
    /// </summary>
    public int m_shape = 1;

    // Shape tiers, in the order Creature.CreatuerShape compares them (above the third is large).
    public const int Shape_Small = 1;
    public const int Shape_Middle = 2;
    public const int Shape_Large = 3;
    /// <summary>
    /// Values from 4 upward name model kinds rather than sizes.
    /// </summary>
    public const int WorldBossModel = 4;
    public const int PlayerModel = 5;
    public const int SuperLarge = 6;

    /// <summary>
    /// The flags are written before the loop so that the loop's SetValue calls already take the
    /// double path for the flagged attributes.
    /// </summary>
    public CreatureData()
    {
        // Column 0 of the flag row and CurrentHP are marked 1, so those attributes are stored and
        // refreshed as double.
        SetIntAttribute((int)CreatureAttributeType.MaxAttributeType, 0, 1);//AllDouble
        SetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)CreatureAttributeType.CurrentHP, 1);//AllDouble

        // TotalScale multiplies the whole Total formula, and a TotalScale of 0 would make that
        // Total 0, so every attribute type below MaxAttributeType starts at 1. Each SetValue here
        // also runs Refresh, so every Total is computed once during construction.
        for (int i = 0; i < (int)CreatureAttributeType.MaxAttributeType; i++)
        {
            SetValue((CreatureAttributeType)i, CreatureAttributeValueType.TotalScale, 1, AttrChangeType.None);
        }
    }

    #region property

    /// <summary>
    /// Current HP is flagged double in the constructor and read back truncated to long, so a stored
    /// 99.9 reads as 99.
    /// </summary>
    public long m_currentHP { get { return (long)GetDoubleAttributeValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    /// <summary>
    /// Like the other property setters, this writes Total directly and skips Refresh. A later
    /// SetValue, AddAttrValue or MinusAttrValue on any other layer of MaxHP rebuilds Total from the
    /// layers and discards a value written this way.
    /// </summary>
    public double m_maxHP { get { return GetDoubleAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_physicalAttack { get { return GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_physicalDefense { get { return GetFloatAttributeValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    /// <summary>
    /// Read-only; buff tenacity changes only through SetValue or the add/subtract helpers.
    /// </summary>
    public float m_buffTenacity { get { return GetFloatAttributeValue(CreatureAttributeType.BuffTenacity, CreatureAttributeValueType.Total); } }

    public float m_moveSpeed { get { return GetFloatAttributeValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_magicDefense { get { return GetFloatAttributeValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_crit { get { return GetFloatAttributeValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_parry { get { return GetFloatAttributeValue(CreatureAttributeType.Parry, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.Parry, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_bloodReturnCoef { get { return GetFloatAttributeValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_hit { get { return GetFloatAttributeValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_cardBuffDamage { get { return GetFloatAttributeValue(CreatureAttributeType.CardBuffDamage, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.CardBuffDamage, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_dodge { get { return GetFloatAttributeValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_moveSpeedAdd { get { return GetFloatAttributeValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_buffAddHitRate { get { return GetFloatAttributeValue(CreatureAttributeType.BuffAddHitRate, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.BuffAddHitRate, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_dodgeRate { get { return GetFloatAttributeValue(CreatureAttributeType.DodgeRate, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.DodgeRate, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_critRate { get { return GetFloatAttributeValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_critValueRate { get { return GetFloatAttributeValue(CreatureAttributeType.CritValueRate, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.CritValueRate, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_buffAttackedDamageAdd { get { return GetFloatAttributeValue(CreatureAttributeType.BuffAttackedDamageAdd, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.BuffAttackedDamageAdd, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_buffDamageAdd { get { return GetFloatAttributeValue(CreatureAttributeType.BuffDamageAdd, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.BuffDamageAdd, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_shieldValue { get { return GetFloatAttributeValue(CreatureAttributeType.ShieldValue, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.ShieldValue, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_paBodyDamage { get { return GetFloatAttributeValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    public float m_attackSpeedAdd { get { return GetFloatAttributeValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Total); } set { SetValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Total, value, AttrChangeType.None); } }

    #endregion property

    #region update

    /// <summary>
    /// Plain enum-to-int wrapper. Unlike SetValue, it does not consult the double flag, so the
    /// caller chooses the float or double reader.
    /// </summary>
    public double GetDoubleAttributeValue(CreatureAttributeType type, CreatureAttributeValueType valueType = CreatureAttributeValueType.Total)
    {
        return GetDoubleAttribute((int)type, (int)valueType);
    }

    public float GetFloatAttributeValue(CreatureAttributeType type, CreatureAttributeValueType valueType = CreatureAttributeValueType.Total)
    {
        return GetFloatAttribute((int)type, (int)valueType);
    }

    /// <summary>
    /// Recomputes only the Total of one attribute, choosing the double or float formula by the
    /// attribute's flag; the two formulas match term for term.
    /// </summary>
    public void Refresh(CreatureAttributeType type)
    {
        if (GetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1)
        {
            RefreshDoubelTotal(type);
        }
        else
        {
            RefreshFloatTotal(type);
        }
    }

    /// <summary>
    /// Total = (Original * (1 + OriginalScale) + sum of additive layers) * TotalScale * (1 +
    /// ExtraRate). For example, Original 100, OriginalScale 0.2, Equip 30, TotalScale 1, ExtraRate
    /// 0.1 gives (120 + 30) * 1 * 1.1 = 165. BuffEffect is in the sum: the buffs' layer, which
    /// GetFloatStaticData and CBuffSys take back out for the value without buffs. Any layer added to
    /// the enum has to be added here and in RefreshDoubelTotal too.
    /// </summary>
    private void RefreshFloatTotal(CreatureAttributeType type)
    {
        var total = (
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.Original) * (ConstantNumValue.Float1.m_value + GetFloatAttribute((int)type, (int)CreatureAttributeValueType.OriginalScale)) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.BuffEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.EquipEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.CardEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.PkLabelEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.Set) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.Refine) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.HolidayEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.YellowEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.tankfleetAttributeEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.holidayactivityAttributeEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.MonthCardEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.Knight) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.NewZombieInvasion) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.DressEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.BuildEffect) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.PieceCard) +
            GetFloatAttribute((int)type, (int)CreatureAttributeValueType.Talent)
            ) * GetFloatAttribute((int)type, (int)CreatureAttributeValueType.TotalScale) * (ConstantNumValue.Float1.m_value + GetFloatAttribute((int)type, (int)CreatureAttributeValueType.ExtraRate));
        SetFloatAttribute((int)type, (int)CreatureAttributeValueType.Total, total);
    }

    /// <summary>
    /// Double counterpart of RefreshFloatTotal, used for flagged attributes such as CurrentHP;
    /// computing in double keeps more digits for large values than float would.
    /// </summary>
    private void RefreshDoubelTotal(CreatureAttributeType type)
    {
        var total = (
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Original) * (ConstantNumValue.Float1.m_value + GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.OriginalScale)) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.BuffEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.EquipEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.CardEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.PkLabelEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Set) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Refine) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.HolidayEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.YellowEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.tankfleetAttributeEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.holidayactivityAttributeEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.MonthCardEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Knight) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.NewZombieInvasion) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.DressEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.BuildEffect) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.PieceCard) +
            GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Talent)
            ) * GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.TotalScale) * (ConstantNumValue.Float1.m_value + GetDoubleAttribute((int)type, (int)CreatureAttributeValueType.ExtraRate));
        SetDoubleAttribute((int)type, (int)CreatureAttributeValueType.Total, total);
    }

    /// <summary>
    /// Value without buffs: Total minus the BuffEffect layer as stored, not as scaled by TotalScale
    /// and ExtraRate. With TotalScale 1 and ExtraRate 0, a Total of 150 that includes BuffEffect 20
    /// gives 130.
    /// </summary>
    public double GetDoubleStaticData(CreatureAttributeType type)
    {
        return (GetDoubleAttributeValue(type, CreatureAttributeValueType.Total)
                                  - GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect));
    }

    public float GetFloatStaticData(CreatureAttributeType type)
    {
        return (GetFloatAttributeValue(type, CreatureAttributeValueType.Total)
                                  - GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect));
    }

    public double GetDoubleTotal(CreatureAttributeType type)
    {
        return GetDoubleAttributeValue(type, CreatureAttributeValueType.Total);
    }

    public float GetFloatTotal(CreatureAttributeType type)
    {
        return GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
    }

    /// <summary>
    /// True when the attribute's flag equals 1, meaning SetValue, Refresh and CopyData handle it as
    /// double.
    /// </summary>
    public bool CheckIsDouble(CreatureAttributeType type)
    {
        return GetFloatAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1;
    }

    /// <summary>
    /// Copies every value layer of one attribute, from index 0 up to and including Total, so the
    /// source's computed Total comes across and no Refresh runs. Layers numbered above Total are
    /// not copied. The float or double choice follows this object's flag, not the source's.
    /// </summary>
    public void CopyData(CreatureData scrcData, CreatureAttributeType type)
    {
        for (int i = 0; i <= (int)CreatureAttributeValueType.Total; ++i)
        {
            if (GetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1)
            {
                SetDoubleAttribute((int)type, i, scrcData.GetDoubleAttribute((int)type, i));
            }
            else
            {
                SetFloatAttribute((int)type, i, scrcData.GetFloatAttribute((int)type, i));
            }
        }
    }

    #region setvalue

    public void SetValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType = AttrChangeType.None,
        int changeID = 0, long attackerRid = 0, long attackedRid = 0, bool refreshValue = true)
    {
        // The value is read before and after the write so the PvP report carries the real change.
        // On the float path the value is narrowed to float first, so afterValue can differ from
        // the argument.
        var beforeValue = value;
        var afterValue = value;
        if (GetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1)
        {
            beforeValue = GetDoubleAttributeValue(type, valueType);
            SetDoubleAttribute((int)type, (int)valueType, value);
            afterValue = GetDoubleAttributeValue(type, valueType);
        }
        else
        {
            beforeValue = GetFloatAttributeValue(type, valueType);
            SetFloatAttribute((int)type, (int)valueType, (float)value);
            afterValue = GetFloatAttributeValue(type, valueType);
        }

        // Writing Total itself skips Refresh, because the formula would otherwise overwrite the
        // value just written. With refreshValue false, Total stays stale until Refresh runs for
        // that type.
        if (CreatureAttributeValueType.Total != valueType && refreshValue)
        {
            Refresh(type);
        }

        // The report fires only when RealTimePVPSys exists, CheckPvpToEnemy accepts the attacker
        // and change type, and the stored value actually changed, so writing the same value twice
        // reports once.
        if (RealTimePVPSys.Instance != null
            && RealTimePVPSys.Instance.CheckPvpToEnemy(attackerRid, changeType)
            && afterValue != beforeValue)
        {
            // Sends the delta and the new value of the layer written, not of Total: moving
            // EquipEffect from 10 to 25 reports 15 and 25.
            RealTimePVPSys.Instance.OnAttrChanged(type, valueType, afterValue - beforeValue, afterValue, changeType, changeID, attackerRid, attackedRid);
        }
    }

    /// <summary>
    /// Reads the current layer, subtracts and writes back through SetValue, so the change triggers
    /// Refresh and the PvP report like any other write. No lower bound is applied: a CurrentHP
    /// Total of 100 minus 130 stores -30.
    /// </summary>
    public void MinusAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType = AttrChangeType.None,
        int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        if (GetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1)
        {
            var newValue = GetDoubleAttribute((int)type, (int)valueType) - value;
            SetValue(type, valueType, newValue, changeType, changeID, attackerRid, attackedRid);
        }
        else
        {
            var newValue = GetFloatAttribute((int)type, (int)valueType) - (float)value;
            SetValue(type, valueType, newValue, changeType, changeID, attackerRid, attackedRid);
        }
    }

    /// <summary>
    /// The same read-modify-write as MinusAttrValue, with addition; on the float path the argument
    /// is cast to float before adding.
    /// </summary>
    public void AddAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType = AttrChangeType.None,
        int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        if (GetIntAttribute((int)CreatureAttributeType.MaxAttributeType, (int)type) == 1)
        {
            var newValue = GetDoubleAttribute((int)type, (int)valueType) + value;
            SetValue(type, valueType, newValue, changeType, changeID, attackerRid, attackedRid);
        }
        else
        {
            var newValue = GetFloatAttribute((int)type, (int)valueType) + (float)value;
            SetValue(type, valueType, newValue, changeType, changeID, attackerRid, attackedRid);
        }
    }

    #endregion setvalue

    #endregion update
}
