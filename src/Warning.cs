/*
 * Holds a warning marker shown during a skill: target, type, two scales, and a start and end time.
 * Init scales the sizes by Constants.VALUE_RATIO and the times by Constants.TIME_RATIO. Clone
 * copies all seven fields into a pooled instance.
 */
using UnityEngine;
using zenrelin;

public class Warning
{
    public int m_warningTarget;
    public int m_warningType;
    public float m_scaleX;
    public float m_scaleY;
    public float m_warningStartTime;
    public float m_warningEndTime;
    public float m_skillStartPlayTime;

    public Warning(ResSkillWarning skillWarning)
    {
        Init(skillWarning);
    }

    public Warning()
    {

    }

    public Warning Clone()
    {
        Warning temp = ObjectPool.PopObject<Warning>();
        temp.m_warningTarget = m_warningTarget;
        temp.m_warningType = m_warningType;
        temp.m_scaleX = m_scaleX;
        temp.m_scaleY = m_scaleY;
        temp.m_warningStartTime = m_warningStartTime;
        temp.m_warningEndTime = m_warningEndTime;
        temp.m_skillStartPlayTime = m_skillStartPlayTime;
        return temp;
    }

    public void Init(ResSkillWarning skillWarning)
    {
        m_warningTarget = skillWarning.Target;
        m_warningType = skillWarning.Type;
        m_scaleX = skillWarning.ScaleX * Constants.VALUE_RATIO;
        // m_scaleY is filled from the resource ScaleZ, not from a Y value.
        m_scaleY = skillWarning.ScaleZ * Constants.VALUE_RATIO;
        m_warningStartTime = skillWarning.StartTime * Constants.TIME_RATIO;
        m_warningEndTime = skillWarning.EndTime * Constants.TIME_RATIO;
    }
}
