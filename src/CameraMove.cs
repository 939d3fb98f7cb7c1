/*
 * Holds a camera move window for a skill, with its start in m_time.x and its end in m_time.y, both
 * scaled by Constants.TIME_RATIO, and a distance lerp factor taken from the resource Range.
 */
using UnityEngine;
using zenrelin;

public class CameraMove
{
    public Vector2 m_time = Vector2.zero;
    public float m_distanceLerp;
    public float m_SkillStartPlayTime;
    public bool m_hasMove;

    public CameraMove(ResSkillDisplayCameraMove cameraMove)
    {
        Init(cameraMove);
    }

    public CameraMove()
    {

    }

    public CameraMove Clone()
    {
        CameraMove temp = ObjectPool.PopObject<CameraMove>();
        temp.m_time = this.m_time;
        temp.m_distanceLerp = this.m_distanceLerp;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        temp.m_hasMove = this.m_hasMove;
        return temp;
    }

    public void Init(ResSkillDisplayCameraMove cameraMove)
    {
        m_time.x = cameraMove.StartTime * Constants.TIME_RATIO;
        m_time.y = cameraMove.EndTime * Constants.TIME_RATIO;
        // Range is scaled by Constants.VALUE_RATIO. Init does not touch m_hasMove; only Clone
        // copies it.
        m_distanceLerp = cameraMove.Range * Constants.VALUE_RATIO;
    }
}
