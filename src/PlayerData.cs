/*
 * Holds a player's combat data on top of CreatureData. Each attribute has separate layers
 * (Original, Equip, Total) that are read and written through the base class's Get and SetValue
 * calls. Setting the level reloads the Original layer from that level's ResPlayer table row, and
 * InitData then fills current HP and resets rage and the gold multiplier. CompareUpdate collects
 * the attributes that differ from another PlayerData into a named change list. UpdateAttrData
 * applies a received list of name/value pairs, while GetAreaObject and DeepClone copy stored
 * values out to other objects.
 */
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// 角色数据类
/// </summary>
public class PlayerData : CreatureData
{
    //当前经验值
    public int m_currentExp;

    public CPlayer m_player;

    //角色怒气值比例
    public Rage m_rage = new Rage();

    //国家
    public int m_country;

    //是否需要更新角色基础属性
    public bool m_needUpdateBaseValue = true;

    //经验升级的上限
    public int m_upgradeExp = 10000;

    //内部等级，为了减少timer事件的浮动误差
    EvalueInit _m_level = new EvalueInit(1);

    //怪物掉落金钱的倍数
    public float m_dropGoldCoef = 1.0f;

    /// <summary>
    /// 角色等级
    /// </summary>
    public override int m_level
    {
        get { return _m_level.m_value; }
        set
        {
            // Every level assignment, including the one in the constructor, immediately reloads
            // table values through UpdateBasicValue with the cut-scene flag off.
            _m_level.m_value = value;

            //更新基本值
            UpdateBasicValue();
        }
    }

    /// <summary>
    /// 最大怒气值
    /// </summary>
    public float m_maxAnger
    {
        // Reads the Total layer, not the Original value that UpdateBasicValue copies from the
        // table's maxanger column.
        get { return GetFloatAttributeValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.Total); }
    }

    /// <summary>
    /// Only the shape is set here: m_level is never assigned, so no table row is loaded and the
    /// Original attributes stay unset.
    /// </summary>
    public PlayerData()
    {
        m_shape = (int)POWER_RANGE_SHAPE.FAN_SHAPE;
    }

    public PlayerData(string name, int level, bool isCutScene = false, int country = 0)
    {
        //该角色名字
        m_name = name;

        // The setter already runs UpdateBasicValue(false), so the explicit call below makes a
        // second pass. With isCutScene true, that second pass is the one that scales MaxHP.
        m_level = level;

        // On this second pass the HP increase computed inside is zero, because Original MaxHP
        // already equals the row's maxHP. The border branch therefore adds nothing extra to
        // current HP.
        UpdateBasicValue(isCutScene);

        m_shape = (int)POWER_RANGE_SHAPE.FAN_SHAPE;

        //国家，王城追杀玩家国家职业
        m_country = country;
    }

    /// <summary>
    /// 在玩家基本属性基础上初始化相关数值
    /// </summary>
    public void InitData()
    {
        // In real-time PVP, current HP is left as it is instead of being refilled to the maximum.
        if (GameState.GetGameType() != GameType.TYPE_RTPVP)
        {
            //初始化当前血量
            m_currentHP = (long)m_maxHP;
        }
        //怪物掉落金钱的倍数
        m_dropGoldCoef = 1.0f;

        //怒气初始值设置
        m_rage.InitData();
    }

    /// <summary>
    /// 更新配置表对应属性
    /// </summary>
    /// <param name="isCutScene"></param>
    void UpdateBasicValue(bool isCutScene = false)
    {
        // With this flag false, a level change only stores the new level. The table attributes and
        // m_upgradeExp keep their old values.
        if (!m_needUpdateBaseValue)
        {
            return;
        }
        // The table row is looked up by the current level. If no row exists, everything is left
        // unchanged and m_upgradeExp stays at its previous value (10000 initially).
        ResPlayer resPlayer = ResourceSys.Instance.GetEntry<ResPlayerList>(m_level) as ResPlayer;
        if (resPlayer == null)
        {
            return;
        }

        m_upgradeExp = resPlayer.exp;

        // This is the increase in maximum HP, taken before Original is overwritten. For example, a
        // stored Original of 800 and a row value of 1000 give 200.
        int maxHP = (resPlayer.maxHP - (int)GetDoubleAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original));

        SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, resPlayer.maxHP, AttrChangeType.None);

        if (isCutScene)
        {
            // Cut scenes overwrite the value just written with the row's maxHP multiplied by
            // ConstantNumValue.Int100.
            SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, resPlayer.maxHP * ConstantNumValue.Int100.m_value, AttrChangeType.None);
        }

        //满血状态
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // At a country border, current HP only grows by the max-HP increase, so damage already
            // taken is kept rather than refilled.
            m_currentHP += maxHP;
        }
        else
        {
            // Otherwise current HP is refilled from Original MaxHP after any cut-scene scaling and
            // is truncated to int.
            m_currentHP = (int)GetDoubleAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original);
        }

        SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, resPlayer.attack, AttrChangeType.None);
        SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Original, resPlayer.defense, AttrChangeType.None);
        SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Original, resPlayer.magicDefense, AttrChangeType.None);
        SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Original, resPlayer.hit, AttrChangeType.None);
        SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Original, resPlayer.dodge, AttrChangeType.None);
        SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Original, resPlayer.crit, AttrChangeType.None);
        SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.Original, resPlayer.maxanger, AttrChangeType.None);
        SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Original, resPlayer.moveSpeed, AttrChangeType.None);
        // Unlike the table columns above, the regen coefficient and the multipliers below are
        // reset to ConstantNumValue.Float1 on every reload.
        SetValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Original, ConstantNumValue.Float1.m_value, AttrChangeType.None);
        
        SetValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Original, ConstantNumValue.Float1.m_value, AttrChangeType.None);

        SetValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Original, ConstantNumValue.Float1.m_value, AttrChangeType.None);

        //暴击伤害倍数
        SetValue(CreatureAttributeType.CritValueRate, CreatureAttributeValueType.Original, ConstantNumValue.Float1.m_value, AttrChangeType.None);
    }

    /// <summary>
    ///  增加怪物掉落的金钱
    /// </summary>
    /// <param name="coef"></param>
    public void AddDropGoldCoef(float coef)
    {
        // Coefficients compound instead of adding: starting from 1.0, adding 0.2 twice gives 1.2
        // and then 1.44. InitData resets the value to 1.0.
        m_dropGoldCoef = m_dropGoldCoef * (1.0f + coef);
    }

    /// <summary>
    /// 增加怒气值
    /// </summary>
    /// <param name="m_creatureData"></param>
    /// <param name="damage"></param>
    /// <param name="critValue"></param>
    public void DealRage(CreatureData m_creatureData, float damage, float critValue)
    {
        m_rage.DealRage(m_creatureData, damage, critValue);
    }

    /// <summary>
    /// 快速攻击时增加100怒气
    /// </summary>
    public void DealRageWhenQte()
    {
        m_rage.DealRageWhenQTE();
    }

    /// <summary>
    /// 深拷贝effect，给竞技场用
    /// </summary>
    /// <param name="playerData"></param>
    public void DeepClone(PlayerData playerData)
    {
        // The level is written straight into the backing field, bypassing the setter. As a result
        // the target's UpdateBasicValue does not run and does not overwrite the copied values.
        playerData._m_level.m_value = this._m_level.m_value;

        for (int i = 0; i < (int)CreatureAttributeType.MaxNum; i++)
        {
            // This loops over every attribute index below MaxNum. The flag read at (MaxNum, i)
            // selects between double and float storage, using the same test as
            // CompareCreatureValue. The value is then written into the target's Total layer.
            if (GetIntAttribute((int)CreatureAttributeType.MaxNum, i) == 1)
            {
                // The values are written into playerData.
                playerData.SetValue((CreatureAttributeType)i, CreatureAttributeValueType.Total, GetDoubleAttribute(i, (int)CreatureAttributeType.MaxNum));
            }
            else
            {
                playerData.SetValue((CreatureAttributeType)i, CreatureAttributeValueType.Total, GetFloatAttribute(i, (int)CreatureAttributeType.MaxNum));
            }
        }
    }

    /// <summary>
    /// Compares fourteen named attributes. Only those whose value here differs from playerData are
    /// added, each carrying this instance's value. If all of them match, the returned change list
    /// is empty.
    /// </summary>
    public CSAreaUpdateFight CompareUpdate(PlayerData playerData)
    {
        CSAreaUpdateFight attrChanges = new CSAreaUpdateFight();

        CompareCreatureValue(CreatureAttributeType.MaxHP, playerData, "m_maxHP", attrChanges);
        CompareCreatureValue(CreatureAttributeType.PhysicalDefense, playerData, "m_physicalDefense", attrChanges);
        CompareCreatureValue(CreatureAttributeType.MagicDefense, playerData, "m_magicDefense", attrChanges);
        CompareCreatureValue(CreatureAttributeType.PhysicalAttack, playerData, "m_physicalAttack", attrChanges);
        CompareCreatureValue(CreatureAttributeType.Dodge, playerData, "m_dodge", attrChanges);
        CompareCreatureValue(CreatureAttributeType.Parry, playerData, "m_parry", attrChanges);
        CompareCreatureValue(CreatureAttributeType.BuffDamageAdd, playerData, "m_buffDamageAttack", attrChanges);
        CompareCreatureValue(CreatureAttributeType.BuffAttackedDamageAdd, playerData, "m_buffAttackedDamage", attrChanges);
        CompareCreatureValue(CreatureAttributeType.CritRate, playerData, "m_critRate", attrChanges);
        CompareCreatureValue(CreatureAttributeType.DodgeRate, playerData, "m_dodgeRate", attrChanges);
        CompareCreatureValue(CreatureAttributeType.PaBodyDamage, playerData, "m_paBodyDamage", attrChanges);
        CompareCreatureValue(CreatureAttributeType.ShieldValue, playerData, "m_shieldValue", attrChanges);
        CompareCreatureValue(CreatureAttributeType.MoveSpeedAdd, playerData, "m_moveSpeedAdd", attrChanges);
        CompareCreatureValue(CreatureAttributeType.AttackSpeedAdd, playerData, "m_attackSpeedAdd", attrChanges);

        return attrChanges;
    }

    public void UpdateAttrData(SCAreaUpdateFight attrData)
    {
        // Keys and values are paired by index, so values must hold at least as many entries as
        // keys. Unrecognised key names are skipped.
        for (int i = 0; i < attrData.keys.Count; i++)
        {
            switch (attrData.keys[i])
            {
                case "m_maxHP":
                    // MaxHP keeps full double precision, while every other value is narrowed to
                    // float before SetAttrValue widens it back to double.
                    SetAttrValue(CreatureAttributeType.MaxHP, attrData.values[i]);
                    break;
                case "m_physicalDefense":
                    SetAttrValue(CreatureAttributeType.PhysicalDefense, (float)attrData.values[i]);
                    break;
                case "m_magicDefense":
                    SetAttrValue(CreatureAttributeType.MagicDefense, (float)attrData.values[i]);
                    break;
                case "m_physicalAttack":
                    SetAttrValue(CreatureAttributeType.PhysicalAttack, (float)attrData.values[i]);
                    break;
                case "m_hit":
                    SetAttrValue(CreatureAttributeType.Hit, (float)attrData.values[i]);
                    break;
                case "m_dodge":
                    SetAttrValue(CreatureAttributeType.Dodge, (float)attrData.values[i]);
                    break;
                case "m_crit":
                    SetAttrValue(CreatureAttributeType.Crit, (float)attrData.values[i]);
                    break;
                case "m_parry":
                    SetAttrValue(CreatureAttributeType.Parry, (float)attrData.values[i]);
                    break;
                case "m_buffDamageAttack":
                    SetAttrValue(CreatureAttributeType.BuffDamageAdd, (float)attrData.values[i]);
                    break;
                case "m_buffAttackedDamage":
                    SetAttrValue(CreatureAttributeType.BuffAttackedDamageAdd, (float)attrData.values[i]);
                    break;
                case "m_critRate":
                    SetAttrValue(CreatureAttributeType.CritRate, (float)attrData.values[i]);
                    break;
                case "m_dodgeRate":
                    SetAttrValue(CreatureAttributeType.DodgeRate, (float)attrData.values[i]);
                    break;
                case "m_paBodyDamage":
                    SetAttrValue(CreatureAttributeType.PaBodyDamage, (float)attrData.values[i]);
                    break;
                case "m_shieldValue":
                    SetAttrValue(CreatureAttributeType.ShieldValue, (float)attrData.values[i]);
                    break;
                case "m_moveSpeedAdd":
                    SetAttrValue(CreatureAttributeType.MoveSpeedAdd, (float)attrData.values[i]);
                    break;
                case "m_attackSpeedAdd":
                    SetAttrValue(CreatureAttributeType.AttackSpeedAdd, (float)attrData.values[i]);
                    break;
                case "m_buffAddHitRate":
                    SetAttrValue(CreatureAttributeType.BuffAddHitRate, (float)attrData.values[i]);
                    break;
            }
        }
    }

    public AreaObject GetAreaObject()
    {
        AreaObject areaObject = new AreaObject();

        // Snapshots the current stored values through the static-data getters: HP as double,
        // everything else as float.
        areaObject.m_maxHP = GetDoubleStaticData(CreatureAttributeType.MaxHP);
        areaObject.m_currentHP = GetDoubleStaticData(CreatureAttributeType.CurrentHP);
        areaObject.m_attackSpeedAdd = GetFloatStaticData(CreatureAttributeType.AttackSpeedAdd);
        areaObject.m_buffAttackedDamage = GetFloatStaticData(CreatureAttributeType.BuffAttackedDamageAdd);
        areaObject.m_critRate = GetFloatStaticData(CreatureAttributeType.CritRate);
        areaObject.m_dodge = GetFloatStaticData(CreatureAttributeType.Dodge);
        areaObject.m_dodgeRate = GetFloatStaticData(CreatureAttributeType.DodgeRate);
        areaObject.m_magicDefense = GetFloatStaticData(CreatureAttributeType.MagicDefense);
        areaObject.m_moveSpeedAdd = GetFloatStaticData(CreatureAttributeType.MoveSpeedAdd);
        areaObject.m_paBodyDamage = GetFloatStaticData(CreatureAttributeType.PaBodyDamage);
        areaObject.m_parry = GetFloatStaticData(CreatureAttributeType.Parry);
        areaObject.m_physicalDefense = GetFloatStaticData(CreatureAttributeType.PhysicalDefense);
        areaObject.m_shieldValue = GetFloatStaticData(CreatureAttributeType.ShieldValue);
        areaObject.m_speed = GetFloatStaticData(CreatureAttributeType.MoveSpeed);
        areaObject.m_physicalAttack = GetFloatStaticData(CreatureAttributeType.PhysicalAttack);

        return areaObject;
    }

    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="afterValue"></param>
    public void SetAttrValue(CreatureAttributeType type, double afterValue)
    {
        //在竞技场展示英雄类数据时，要清除卡牌额外增加的buff中加成的数值，所以将'Original'部分的数据也置为0
        SetValue(type, CreatureAttributeValueType.Original, ConstantNumValue.Double0.m_value, AttrChangeType.None);
        // After this call the attribute's Original layer is 0 and the Equip layer carries the
        // whole received value.
        SetValue(type, CreatureAttributeValueType.Equip, afterValue, AttrChangeType.None);
    }

    void CompareCreatureValue(CreatureAttributeType type, CreatureData dst, string keyStr, CSAreaUpdateFight changes)
    {
        // The flag at (MaxNum, type) equal to 1 means the attribute is stored as a double. In
        // either branch the comparison is exact, so even a tiny difference adds an entry.
        if (GetIntAttribute((int)CreatureAttributeType.MaxNum, (int)type) == 1)
        {
            if (dst.GetDoubleAttributeValue(type) != GetDoubleAttributeValue(type))
            {
                changes.keys.Add(keyStr);
                changes.values.Add(GetDoubleAttributeValue(type));
            }
        }
        else
        {
            if (dst.GetFloatAttributeValue(type) != GetFloatAttributeValue(type))
            {
                changes.keys.Add(keyStr);
                changes.values.Add(GetFloatAttributeValue(type));
            }
        }
    }
}
