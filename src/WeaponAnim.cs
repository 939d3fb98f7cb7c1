/*
 * Holds a weapon animation state over a skill window, with its start in m_time.x and its end in
 * m_time.y, both scaled by Constants.TIME_RATIO. Clone copies the window, the state and the skill
 * start time into a pooled instance.
 */
using UnityEngine;
using zenrelin;

public class WeaponAnim
{
    public Vector2 m_time = Vector2.zero;
    public int m_state;
    public float m_SkillStartPlayTime;

    public WeaponAnim(ResSkillDisplayWeaponAnim weaponAnim)
    {
        Init(weaponAnim);
    }

    public WeaponAnim()
    {
    }

    public WeaponAnim Clone()
    {
        WeaponAnim temp = ObjectPool.PopObject<WeaponAnim>();
        temp.m_time = this.m_time;
        temp.m_state = this.m_state;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        return temp;
    }

    public void Init(ResSkillDisplayWeaponAnim weaponAnim)
    {
        m_time.x = weaponAnim.StartTime * Constants.TIME_RATIO;
        m_time.y = weaponAnim.EndTime * Constants.TIME_RATIO;
        // State is copied as given, with no scaling.
        m_state = weaponAnim.State;
    }
}
