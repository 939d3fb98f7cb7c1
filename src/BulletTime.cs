/*
 * Holds a bullet-time window for a skill, with its start in m_time.x and its end in m_time.y, both
 * scaled by Constants.TIME_RATIO, plus a time scale derived from the same resource. Clone copies
 * all three fields into an instance taken from ObjectPool.
 */
using UnityEngine;
using zenrelin;

public class BulletTime
{
    public Vector2 m_time = Vector2.zero;
    public float m_timeScale = 1f;
    public float m_SkillStartPlayTime;

    public BulletTime(ResSkillDisplayBulletTime bulletTime)
    {
        Init(bulletTime);
    }

    public BulletTime()
    {

    }

    public BulletTime Clone()
    {
        BulletTime temp = ObjectPool.PopObject<BulletTime>();
        temp.m_time = this.m_time;
        temp.m_timeScale = this.m_timeScale;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        return temp;
    }

    public void Init(ResSkillDisplayBulletTime bulletTime)
    {
        m_time.x = bulletTime.Start * Constants.TIME_RATIO;
        m_time.y = bulletTime.End * Constants.TIME_RATIO;
        // The ratio uses the raw values, so Start 100, End 400 and Last 600 give 0.5. A Last of 0
        // gives an infinite or NaN scale.
        m_timeScale = (bulletTime.End - bulletTime.Start) * 1f / bulletTime.Last;
    }
}
