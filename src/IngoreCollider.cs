/*
 * Holds a window during which collision is ignored for a skill. Init scales the resource start and
 * end times by Constants.TIME_RATIO, and Clone copies those two times into an instance taken from
 * ObjectPool.
 */
using zenrelin;

public class IngoreCollider
{
    public float m_ingoreStarTime;
    public float m_ingoreEndTime;
    public float m_skillStartPlayTime;

    public IngoreCollider(ResIngoneCollider ingone)
    {
        Init(ingone);
    }

    public IngoreCollider()
    {

    }

    public IngoreCollider Clone()
    {
        IngoreCollider temp = ObjectPool.PopObject<IngoreCollider>();
        temp.m_ingoreStarTime = this.m_ingoreStarTime;
        temp.m_ingoreEndTime = this.m_ingoreEndTime;
        return temp;
    }

    public void Init(ResIngoneCollider ingone)
    {
        m_ingoreStarTime = ingone.startTime * Constants.TIME_RATIO;
        m_ingoreEndTime = ingone.endTime * Constants.TIME_RATIO;
    }
}
