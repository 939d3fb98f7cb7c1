/*
 * Holds a camera shake for a skill: a time window built from a two-int list and scaled by
 * Constants.TIME_RATIO, and a strength value.
 */
using UnityEngine;
using System.Collections.Generic;


//震动情景
public class ShakeCamera
{
    public float m_SkillStartPlayTime;
    public Vector2 m_time;
    public float m_value;

    public ShakeCamera(List<int> time, int value)
    {
        Init(time, value);
    }

    public ShakeCamera()
    {
    }

    public ShakeCamera Clone()
    {
        ShakeCamera temp = ObjectPool.PopObject<ShakeCamera>();
        temp.m_time = this.m_time;
        temp.m_value = this.m_value;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        return temp;
    }

    public void Init(List<int> time, int value)
    {
        m_time = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;
        // Divides in float by 1000, so a table value of 2500 gives a strength of 2.5.
        m_value = value * 1f / 1000f;
    }
}
