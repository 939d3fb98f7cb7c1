/*
 * Holds a weapon animation cue for a skill: name, start time, and repeat and charge-skill flags.
 * Clone copies all five fields into an instance taken from ObjectPool.
 */
using UnityEngine;


public class SkillWeaponAnim
{
    public string m_animName = "";
    public float m_startTime;
    public float m_skillStartPlayTime;
    public bool m_isRepeat;
    public bool m_isChargeSkill;

    public SkillWeaponAnim(string name, float time, bool chargeSkill = false)
    {
        Init(name, time, chargeSkill);
    }

    public SkillWeaponAnim()
    {
    }

    public SkillWeaponAnim Clone()
    {
        SkillWeaponAnim temp = ObjectPool.PopObject<SkillWeaponAnim>();
        temp.m_animName = this.m_animName;
        temp.m_startTime = this.m_startTime;
        temp.m_skillStartPlayTime = m_skillStartPlayTime;
        temp.m_isRepeat = this.m_isRepeat;
        temp.m_isChargeSkill = this.m_isChargeSkill;
        return temp;
    }

    public void Init(string name, float time, bool chargeSkill = false)
    {
        m_animName = name;
        // Only the start time is scaled by Constants.TIME_RATIO. Init does not set m_isRepeat, so
        // it keeps its current value.
        m_startTime = time * Constants.TIME_RATIO;
        m_isChargeSkill = chargeSkill;
    }
}
