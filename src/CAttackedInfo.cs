/*
 * Builds the damage and hit data for one attack from the ResDamageList table and wraps it with
 * per-hit runtime context. CAttackedInfo.Init takes a CDamageInfo from ObjectPool and fills it
 * from the table entry for the same id, then sets the attack time window. CDamageInfo turns table
 * rows into ready values: formula results, scaled coefficients, four CHard inertia entries and a
 * TriggerBuff list. Clone and IsEqual let callers copy an attack into a pooled instance and match
 * attacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class CDamageInfo
{
    public int m_damageID;              //伤害ID
    public int m_formulaID;             //公式ID
    public int m_basicDamage;           //基础伤害
    public float m_damageCoef;          //伤害系数
    public float m_PABodyDamage;        //PA 伤害加成比例万分比
    public string m_hitFx = "";         //受击特效
    public int m_buffNum;               //被动技ID

    public int m_damageScopeType;       //伤害范围形状
    public float m_damageScopeParam1;   //伤害范围参数1
    public float m_damageScopeParam2;   //伤害范围参数2

    public int m_skillLevel;            //技能强化等级
    public float m_skillLevelCoef;      //技能强化效果累加比例

    public float mPauseFrameTime;       //BJ帧
    public bool m_backAttack;           //后攻击模式
    public float m_countryBorderCoef;   //仙人跳隐藏系数
    public List<string> m_hitSounds = new List<string>();    //受击音效

    public CHard m_smallHard = new CHard();     //小受击惯性
    public CHard m_middleHard = new CHard();    //中受击惯性
    public CHard m_largeHard = new CHard();     //大受击惯性
    public CHard m_PVPHard = new CHard();       //PVP受击惯性

    public List<TriggerBuff> mTriggerBuffList = new List<TriggerBuff>();   //触发BUFF

    public CDamageInfo() { }

    public CDamageInfo(int id, int level)
    {
        Init(id, level);
    }
    public void Init(int id, int level)
    {
        // When no entry exists for id, Init returns early and leaves every field at its current
        // value, including the default CHard objects and the lists from the field initializers.
        var resDamage = (zenrelin.ResDamage)ResourceSys.Instance.GetEntry<zenrelin.ResDamageList>(id);
        if (resDamage == null)
        {
            return;
        }

        m_damageID = id;
        m_hitFx = resDamage.Effect;
        // Empty sound names are skipped, so m_hitSounds gains only non-empty entries, which are
        // added after any entries already present.
        for (int i = 0; i < resDamage.Sound.Count; i++)
        {
            if (resDamage.Sound[i] != "")
            {
                m_hitSounds.Add(resDamage.Sound[i]);
            }
        }
        m_formulaID = resDamage.Formula;
        // Both formulas get the same three inputs: the skill level and the first two coefficients
        // of their param row, each scaled by Constants.VALUE_RATIO. param[0] gives the damage
        // coefficient.
        m_damageCoef = TortaDorTools.CalculateByFormulaID(resDamage.param[0].formula, new float[] { level, resDamage.param[0].coef[0] * Constants.VALUE_RATIO, resDamage.param[0].coef[1] * Constants.VALUE_RATIO });
        // param[1] gives the basic damage, and the int cast drops the fraction toward zero, so a
        // formula result of 152.9 becomes 152.
        m_basicDamage = (int)TortaDorTools.CalculateByFormulaID(resDamage.param[1].formula, new float[] { level, resDamage.param[1].coef[0] * Constants.VALUE_RATIO, resDamage.param[1].coef[1] * Constants.VALUE_RATIO });

        m_PABodyDamage = resDamage.PABodyDamage;
        m_skillLevel = level;
        m_skillLevelCoef = resDamage.param[1].coef[2] * Constants.VALUE_RATIO;

        m_smallHard = new CHard(resDamage.small);
        m_middleHard = new CHard(resDamage.middle);
        m_largeHard = new CHard(resDamage.large);
        m_PVPHard = new CHard(resDamage.PVP);
        // Back-attack mode is on only when Backbreaker is exactly 1; any other value, such as 2,
        // leaves it false.
        m_backAttack = resDamage.Backbreaker == 1;
        m_countryBorderCoef = resDamage.CountryBorderCoef * Constants.TIME_RATIO;
        for (int i = 0; i < resDamage.Buff.Count; i++)
        {
            zenrelin.ResDamageBuff item = resDamage.Buff[i];
            // Rows with id 0 are skipped as empty slots.
            if (item.id != 0)
            {
                mTriggerBuffList.Add(new TriggerBuff(item.id, item.maxNum));
            }
        }

        mPauseFrameTime = resDamage.pausetime * Constants.VALUE_RATIO;
        m_damageScopeType = resDamage.DamageScopeType;
        // Param1 is always scaled. Param2 is scaled only for scope type 3 and is otherwise kept
        // raw, so a Param2 of 90 stays 90 for any other type.
        m_damageScopeParam1 = resDamage.DamageScopeParam1 * Constants.VALUE_RATIO;
        if (m_damageScopeType == 3)//扇形
        {
            m_damageScopeParam2 = resDamage.DamageScopeParam2 * Constants.VALUE_RATIO;
        }
        else
        {
            m_damageScopeParam2 = resDamage.DamageScopeParam2;
        }
    }


    /// <summary>
    /// Hit inertia for one hit size. The resource constructor scales the value by
    /// Constants.VALUE_RATIO; the parameterless constructor leaves both fields at zero.
    /// </summary>
    public class CHard
    {
        public int m_hardType;          //类型
        public float m_hardValue;       //受击惯性值

        public CHard(zenrelin.ResHardRelatedShape resHard)
        {
            m_hardType = resHard.HardType;
            m_hardValue = resHard.HardValue * Constants.VALUE_RATIO;
        }
        public CHard() { }
    }

    /// <summary>
    /// A buff applied on hit, with its stack limit. CDamageInfo.Init adds only rows whose id is
    /// nonzero.
    /// </summary>
    public class TriggerBuff
    {
        public int m_id;            //buff的id
        public int m_maxNum;        //该buff最多可叠加次数

        public TriggerBuff(int id, int num)
        {
            m_id = id;
            m_maxNum = num;
        }
    }
}


/// <summary>
/// Per-hit attack record: the table-driven CDamageInfo plus runtime directions, the attacker and
/// the defenders, the skill id, and charge and speed multipliers that default to 1.
/// </summary>
public class CAttackedInfo
{
    public int m_attackedInfoid;                    //攻击信息ID', 
    public CDamageInfo m_attInfo;                   //伤害组
    public Vector2 m_attackTime;//攻击判定实际 起始时间  和 攻击判定持续时间', 
    public Vector3 m_attackDir;//攻击方向', 即人物当前朝向
    public float m_attackAngle;
    public Vector3 m_dirFromAttToDefenser;//攻击者指向防御者的方向
    public Vector3 m_adsorptionDir;                 //击飞方向', 
    public float m_SkillStartPlayTime;
    public CreatureData m_AttackerCreatureData;
    public List<CreatureData> m_DefenserCreatureDataList = new List<CreatureData>();
    public int m_repeatTime;
    public Transform m_rotateTran;
    public int m_skillId;
    public bool m_isChargeSkillDamage;
    public float m_chargeSkillDamagePercent = 1f;
    public Creature m_AttackerCreature = null;
    public string m_key = "";
    public float m_attackSpeedAdd = 1f;
    public CAttackedInfo(int id, List<int> time, int level, int repeatTime = 0)
    {
        Init(id, time, level, repeatTime);
    }

    public CAttackedInfo()
    {

    }

    /// <summary>
    /// Copies every field except m_rotateTran into an instance taken from ObjectPool. Reference
    /// fields such as m_attInfo, the attacker and the defender list are shared with the source, not
    /// duplicated.
    /// </summary>
    public CAttackedInfo Clone()
    {
        CAttackedInfo temp = ObjectPool.PopObject<CAttackedInfo>();
        temp.m_attackedInfoid = this.m_attackedInfoid;
        temp.m_attInfo = this.m_attInfo;
        temp.m_attackTime = this.m_attackTime;
        temp.m_attackDir = this.m_attackDir;
        temp.m_attackAngle = this.m_attackAngle;
        temp.m_dirFromAttToDefenser = this.m_dirFromAttToDefenser;
        temp.m_adsorptionDir = this.m_adsorptionDir;
        temp.m_SkillStartPlayTime = m_SkillStartPlayTime;
        temp.m_AttackerCreatureData = this.m_AttackerCreatureData;
        temp.m_DefenserCreatureDataList = this.m_DefenserCreatureDataList;
        temp.m_repeatTime = this.m_repeatTime;
        temp.m_isChargeSkillDamage = this.m_isChargeSkillDamage;
        temp.m_chargeSkillDamagePercent = this.m_chargeSkillDamagePercent;
        temp.m_AttackerCreature = this.m_AttackerCreature;
        // IsEqual compares m_skillId, so a clone without it would not match its source.
        temp.m_skillId = this.m_skillId;//非常重要
        temp.m_key = this.m_key;
        temp.m_attackSpeedAdd = this.m_attackSpeedAdd;

        return temp;

    }

    public void Init(int id, List<int> time, int level, int repeatTime = 0)
    {
        m_attackedInfoid = id;
        // Each Init pops a new CDamageInfo. The attack window is the time list turned into a
        // Vector2 by TortaDorTools.ListToVect2 and then scaled by Constants.TIME_RATIO.
        m_attInfo = ObjectPool.PopObject<CDamageInfo>();
        m_attInfo.Init(id, level);
        m_attackTime = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;
        // A repeatTime of 0 leaves m_repeatTime unchanged, so the default argument never
        // overwrites a count that was set earlier.
        if (repeatTime != 0)
        {
            m_repeatTime = repeatTime;
        }
    }

    /// <summary>
    /// Matches on attack id, skill id and repeat count only. Directions, attacker and timing are
    /// ignored, and a null argument gives false.
    /// </summary>
    public bool IsEqual(CAttackedInfo temp)
    {
        if (temp != null && m_attackedInfoid == temp.m_attackedInfoid && this.m_skillId == temp.m_skillId && m_repeatTime == temp.m_repeatTime)
        {
            return true;
        }

        return false;
    }
}
