/*
 * Describes an enemy summon during a skill: id, start time and position, spawn interval, spawn
 * type and cap. The resource constructor scales both times by Constants.TIME_RATIO. Clone copies
 * every field, including the two Creature references, into a pooled instance.
 */
using zenrelin;

public class CallEnemy
{
    public int m_id;
    public float m_startTime;
    public int m_startPos;
    public float m_skillStartPlayTime;
    public Creature m_parentCreature;
    public Creature m_currentCreature;      //本次生成的目标
    public float m_duration;                //每一秒内出一个敌军
    public int m_type;              //1时间生怪物 2 HP 减掉的百分比（现在是70%） 生怪物 3,时间生怪物+HP
    public int m_maxNum;            //当第二类生怪 的时候，最大生成数


    public CallEnemy(ResSkillCallEnemy callEnemy)
    {
        Init(callEnemy);
    }

    /// <summary>
    /// Sets only id, position and duration, and stores duration unscaled. Start time, type and max
    /// count stay zero.
    /// </summary>
    public CallEnemy(int id, int pos, float duration)
    {
        m_id = id;
        m_startPos = pos;
        m_duration = duration;
    }

    public CallEnemy()
    {
    }

    public CallEnemy Clone()
    {
        CallEnemy temp = ObjectPool.PopObject<CallEnemy>();
        temp.m_id = this.m_id;
        temp.m_startTime = this.m_startTime;
        temp.m_startPos = this.m_startPos;
        temp.m_skillStartPlayTime = this.m_skillStartPlayTime;
        temp.m_parentCreature = this.m_parentCreature;
        temp.m_currentCreature = this.m_currentCreature;
        temp.m_duration = this.m_duration;
        temp.m_type = this.m_type;
        temp.m_maxNum = this.m_maxNum;
        return temp;
    }

    public void Init(ResSkillCallEnemy callEnemy)
    {
        m_id = callEnemy.id;
        m_startTime = callEnemy.startTime * Constants.TIME_RATIO;
        m_startPos = callEnemy.startPos;
        m_duration = callEnemy.duration * Constants.TIME_RATIO;
        m_type = callEnemy.type;
        m_maxNum = callEnemy.maxNum;
    }
}
