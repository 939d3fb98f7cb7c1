/*
 * Holds a position move for a skill: a target type plus start and end times read from
 * ResSkillPositionMove. Clone copies the target type and both times into an instance taken from
 * ObjectPool.
 */
using UnityEngine;
using zenrelin;

public class PositionMove
{
    public int m_targetType;
    public float m_skillStartPlayTime;
    public float m_startTime;
    public float m_endTime;

    public PositionMove(ResSkillPositionMove posMove)
    {
        Init(posMove);
    }

    public PositionMove()
    {

    }

    public PositionMove Clone()
    {
        PositionMove temp = ObjectPool.PopObject<PositionMove>();
        temp.m_targetType = m_targetType;
        temp.m_startTime = m_startTime;
        temp.m_endTime = m_endTime;
        return temp;
    }

    public void Init(ResSkillPositionMove posMove)
    {
        // Type is copied into m_targetType as given, with no scaling.
        m_targetType = posMove.Type;
        // These times are scaled by TIME_RATIO, as in the other event classes.
        m_startTime = posMove.StartTime * Constants.TIME_RATIO;
        m_endTime = posMove.EndTime * Constants.TIME_RATIO;
    }
}
