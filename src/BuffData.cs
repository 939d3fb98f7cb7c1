/*
 * Holds the runtime data of one applied buff: the carrier, target and source creatures, their
 * transforms, the CBuff definition, what caused it, and its own list of the buff's conditions.
 * Three constructors fill these fields from different inputs. Each constructor copies the CBuff's
 * conditions into m_conditions when a buff is given, so later checks read this per-instance list.
 * CheckisHPModified asks the buff system whether the HP-modified condition holds for a BuffData's
 * conditions and carrier.
 */
using zenrelin;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单个buff
/// </summary>
public class BuffData
{
    public Creature m_carrierCreature;
    public Creature m_targetCreature;//m_carrierCreature 施加对象
    public Creature m_fromCreature; //施加者
    /// <summary>
    /// The first constructor sets this to the carrier's transform; the other two take it directly
    /// as a parameter.
    /// </summary>
    public Transform m_currentTrans;
    /// <summary>
    /// Transform of the target creature; the third constructor leaves it null.
    /// </summary>
    public Transform m_parentTrans;
    public CBuff m_buff;
    public bool m_isBuffEffectStart;
    public bool m_isBufftextInit;
    public bool m_buffState;
    public BuffCauseType m_causeType;
    public int m_causeID;
    public bool m_isRTPVP;
    public float m_lastEffectValue = 1f;
    public float m_currentEffectValue = 1f;
    /// <summary>
    /// Per-instance list filled from the buff's mConditions; CheckisHPModified tests this list.
    /// </summary>
    public List<ResBuffCondition> m_conditions = new List<ResBuffCondition>();
    public float m_buffChangeValue = ConstantNumValue.Float0.m_value;
    public EnumCenterType m_centerType;
    public bool m_isPVPResurrect;
    /// <summary>
    /// Stays 0 until SetClientKey is called.
    /// </summary>
    public int m_clientKey;
    public bool m_noEffect;

    //存储buff数据
    public BuffData(Creature carrierCre, Creature targetCre, CBuff buff = null, Creature fromCreature = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0, bool isRTPVP = false, EnumCenterType centerType = EnumCenterType.ECT_FromCreature, int damageId = 0)
    {        
        m_carrierCreature = carrierCre;
        m_targetCreature = targetCre;
        // Without a source creature, the carrier counts as the one that applied the buff.
        if (fromCreature == null)
        {
            m_fromCreature = carrierCre;
        }
        else
        {
            m_fromCreature = fromCreature;
        }
        m_buff = buff;
        // Transforms are read only from creatures that are not null; otherwise they stay null.
        if (m_carrierCreature != null)
            m_currentTrans = m_carrierCreature.transform;
        if (m_targetCreature != null)
            m_parentTrans = m_targetCreature.transform;
        m_buffState = false;
        m_isBufftextInit = false;
        m_causeType = causeType;
        m_causeID = causeID;
        m_isRTPVP = isRTPVP;
        m_centerType = centerType;

        // m_conditions ends up with exactly the buff's conditions; without a buff it stays empty.
        if (m_buff != null)
        {
            m_conditions.Clear();

            m_conditions.AddRange(m_buff.mConditions);
        }
    }

    /// <summary>
    /// One creature serves as target, carrier and source at once, while the transform is passed in
    /// rather than read from a creature.
    /// </summary>
    public BuffData(Transform trans, Creature parentCreature = null, CBuff buff = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0, EnumCenterType centerType = EnumCenterType.ECT_FromCreature)
    {
        m_currentTrans = trans;
        m_targetCreature = parentCreature;
        if (parentCreature != null)
            m_parentTrans = parentCreature.transform;
        m_buff = buff;
        m_causeType = causeType;
        m_causeID = causeID;
        m_fromCreature = parentCreature;
        m_carrierCreature = parentCreature;
        m_centerType = centerType;

        if (m_buff != null)
        {
            m_conditions.Clear();

            m_conditions.AddRange(m_buff.mConditions);
        }
    }


    /// <summary>
    /// The carrier is also the target, m_parentTrans is not set, and the center type defaults to
    /// ECT_EffectCenter.
    /// </summary>
    public BuffData(Transform trans, Creature carCreature, Creature fromCreature, CBuff buff = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0, EnumCenterType centerType = EnumCenterType.ECT_EffectCenter)
    {
        m_carrierCreature = carCreature;
        m_currentTrans = trans;
        m_targetCreature = carCreature;
        m_fromCreature = fromCreature;
        m_buff = buff;
        m_causeID = causeID;
        m_causeType = causeType;
        m_centerType = centerType;
        if (m_buff != null)
        {
            m_conditions.Clear();

            m_conditions.AddRange(m_buff.mConditions);
        }
    }

    /// <summary>
    /// Tests the passed-in data, not this instance. Null data gives false; otherwise the buff
    /// system checks that data's conditions for the HP-modified type against its carrier.
    /// </summary>
    public bool CheckisHPModified(BuffData data)
    {
        if (data != null && CBuffSys.Instance.IsInCondition(data.m_conditions, (int)CBuffSys.BuffConditionType.BCT_HPModified, data.m_carrierCreature))
            return true;
        else
            return false;
    }

    public void SetClientKey(int clientKey)
    {
        m_clientKey = clientKey;
    }

    /// <summary>
    /// Held in m_centerType; the first two constructors default it to ECT_FromCreature.
    /// </summary>
    public enum EnumCenterType
    {
        ECT_FromCreature = 0,//释放者身上
        ECT_EffectCenter = 1,// fx中心点
        ECT_Damage = 2,// 伤害点
    }
}
