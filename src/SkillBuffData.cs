/*
 * Pairs a creature with a skill ID, both set only by the constructor.
 */
using zenrelin;

public class SkillBuffData
{
    Creature m_creature;
    int m_skillId;

    public SkillBuffData(Creature cre, int id)
    {
        m_creature = cre;
        m_skillId = id;
    }
}
