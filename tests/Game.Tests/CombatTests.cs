using Xunit;

/// <summary>
/// Combat stats: AttrData (each stat kept scrambled in an EvalueInit) adds, subtracts and scales
/// field by field into a new object, truncating toward zero.
/// </summary>
public class CombatTests
{
    static AttrData Stats(int hp, int attack, int defense, int crit)
    {
        AttrData d = new AttrData();
        d.m_maxHP = hp;
        d.m_attack = attack;
        d.m_defense = defense;
        d.m_crit = crit;
        return d;
    }

    [Fact]
    public void StatsAddSubtractAndScaleIntoANewObjectTruncatingTowardZero()
    {
        AttrData body = Stats(1000, 15, 40, 0);
        AttrData sword = Stats(0, 120, 0, 25);

        AttrData total = body + sword;
        AttrData halved = (body - sword) * 0.5f;

        Assert.Equal(new[] { 1000, 135, 40, 25 }, new[] { total.m_maxHP, total.m_attack, total.m_defense, total.m_crit });
        Assert.Equal(new[] { 500, -52, 20, -12 }, new[] { halved.m_maxHP, halved.m_attack, halved.m_defense, halved.m_crit });
        Assert.Equal(15, body.m_attack);
        Assert.Equal(25, sword.m_crit);
    }
}
