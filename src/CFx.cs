/*
 * Describes one effect played during a skill: its name, its time window scaled by
 * Constants.TIME_RATIO, its position, its attach bone and its flags, plus the buff ids it can
 * trigger. Both constructors go through Init, which turns 0/1 integer flags into bools.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CFx
{
    public string m_fxName = "";
    public Vector2 m_time;
    public int m_position;
    public bool m_isRepeat;
    public float m_SkillStartPlayTime;
    public int m_isDisappear;                   //是否随着动作结束而消失
    public List<int> m_triggerBuffIdList = new List<int>();
    public bool m_isThroughResist;              //不受抗性影响，将继承自弹道
    public bool m_isChargeSkillFx;
    public string m_boneName = "";//挂接点名字   2016.12.7 add
    public bool m_isRemove = false;

    public CFx(string fxName, List<int> time, int pos, int isRepeat,int isDisappear, List<int> buffList, int throughResist, bool isChargeSkillFx = false, string boneName = "", int isRemove = 0)
    {
        Init(fxName, time, pos, isRepeat, isDisappear, buffList, throughResist, isChargeSkillFx, boneName,isRemove);
    }

    public CFx()
    {
    }

    /// <summary>
    /// Builds a new CFx directly rather than taking one from ObjectPool. m_triggerBuffIdList is the
    /// same list object as the source's, so a change to it shows in both.
    /// </summary>
    public CFx Clone()
    {
        return new CFx()
        {
            m_fxName = this.m_fxName,
            m_time = this.m_time,
            m_position = this.m_position,
            m_isRepeat = this.m_isRepeat,
            m_SkillStartPlayTime = this.m_SkillStartPlayTime,
            m_isDisappear = this.m_isDisappear,
            m_triggerBuffIdList = this.m_triggerBuffIdList,
            m_isThroughResist = this.m_isThroughResist,
            m_isChargeSkillFx = this.m_isChargeSkillFx,
            m_boneName = this.m_boneName,
            m_isRemove = this.m_isRemove
        };
    }

    /// <summary>
    /// isRepeat, throughResist and isRemove become true only when they are exactly 1. isDisappear
    /// stays an int, and buffList is stored by reference.
    /// </summary>
    public void Init(string fxName, List<int> time, int pos, int isRepeat,int isDisappear, List<int> buffList, int throughResist, bool isChargeSkillFx = false, string boneName = "", int isRemove = 0 )
    {
        m_fxName = fxName;
        m_time = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;
        m_position = pos;
        m_isRepeat = isRepeat == 1;
        m_isDisappear = isDisappear;
        m_triggerBuffIdList = buffList;
        m_isThroughResist = throughResist == 1;
        m_isChargeSkillFx = isChargeSkillFx;
        m_boneName = boneName;
        m_isRemove = isRemove == 1;
    }
}
