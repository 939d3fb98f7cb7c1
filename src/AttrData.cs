/// <summary>
/// Groups eight integer character stats, each kept in an EvalueInit wrapper behind a plain int
/// property, and adds component-wise +, - and float * operators. Every operator starts from the
/// copy constructor, so neither operand changes and the result owns new wrappers. Because of this,
/// expressions such as a + b - c can be chained without side effects on a, b or c.
/// </summary>
public class AttrData
{
    /// <summary>
    /// Each stat field gets its own wrapper when the object is built. The property reads and writes
    /// that wrapper's m_value, so the wrapper object itself is never replaced.
    /// </summary>
    private EvalueInit _m_maxHP = new EvalueInit(0);
    public int m_maxHP
    {
        get { return _m_maxHP.m_value; }
        set { _m_maxHP.m_value = value; }
    }
    private EvalueInit _m_attack = new EvalueInit(0);
    public int m_attack
    {
        get { return _m_attack.m_value; }
        set { _m_attack.m_value = value; }
    }
    private EvalueInit _m_defense = new EvalueInit(0);
    public int m_defense
    {
        get { return _m_defense.m_value; }
        set { _m_defense.m_value = value; }
    }
    private EvalueInit _m_magicDefense = new EvalueInit(0);
    public int m_magicDefense
    {
        get { return _m_magicDefense.m_value; }
        set { _m_magicDefense.m_value = value; }
    }
    private EvalueInit _m_crit = new EvalueInit(0);
    public int m_crit
    {
        get { return _m_crit.m_value; }
        set { _m_crit.m_value = value; }
    }
    private EvalueInit _m_hit = new EvalueInit(0);
    public int m_hit
    {
        get { return _m_hit.m_value; }
        set { _m_hit.m_value = value; }
    }
    private EvalueInit _m_dodge = new EvalueInit(0);
    public int m_dodge
    {
        get { return _m_dodge.m_value; }
        set { _m_dodge.m_value = value; }
    }
    private EvalueInit _m_score = new EvalueInit(0);
    public int m_score
    {
        get { return _m_score.m_value; }
        set { _m_score.m_value = value; }
    }

    public AttrData()
    {
    }

    /// <summary>
    /// Copies values, not wrappers. The new object's field initialisers have already created its
    /// own EvalueInit instances, so later changes to either object do not reach the other. A null
    /// copy throws NullReferenceException on the first read.
    /// </summary>
    public AttrData(AttrData copy)
    {
        this.m_maxHP = copy.m_maxHP;
        this.m_attack = copy.m_attack;
        this.m_dodge = copy.m_dodge;
        this.m_crit = copy.m_crit;
        this.m_defense = copy.m_defense;
        this.m_hit = copy.m_hit;
        this.m_magicDefense = copy.m_magicDefense;
        this.m_score = copy.m_score;
    }

    public static AttrData operator +(AttrData lhs, AttrData rhs)
    {
        AttrData newData = new AttrData(lhs);
        // These are plain int additions, so in the default unchecked context a sum past
        // int.MaxValue wraps to a negative number. The same holds for the subtractions in operator
        // -.
        newData.m_maxHP += rhs.m_maxHP;
        newData.m_attack += rhs.m_attack;
        newData.m_dodge += rhs.m_dodge;
        newData.m_crit += rhs.m_crit;
        newData.m_defense += rhs.m_defense;
        newData.m_hit += rhs.m_hit;
        newData.m_magicDefense += rhs.m_magicDefense;
        newData.m_score += rhs.m_score;
        return newData;
    }

    public static AttrData operator -(AttrData lhs, AttrData rhs)
    {
        AttrData newData = new AttrData(lhs);
        newData.m_maxHP -= rhs.m_maxHP;
        newData.m_attack -= rhs.m_attack;
        newData.m_dodge -= rhs.m_dodge;
        newData.m_crit -= rhs.m_crit;
        newData.m_defense -= rhs.m_defense;
        newData.m_hit -= rhs.m_hit;
        newData.m_magicDefense -= rhs.m_magicDefense;
        newData.m_score -= rhs.m_score;
        return newData;
    }

    /// <summary>
    /// Each stat is multiplied as a float and the cast truncates toward zero: attack 15 × 0.5f =
    /// 7.5 gives 7, and maxHP -3 × 0.5f = -1.5 gives -1. Float keeps only about 7 significant
    /// digits, so very large stats also lose precision before the cast.
    /// </summary>
    public static AttrData operator *(AttrData lhs, float obj)
    {
        AttrData newData = new AttrData(lhs);
        newData.m_maxHP = (int)(newData.m_maxHP * obj);
        newData.m_attack = (int)(newData.m_attack * obj);
        newData.m_dodge = (int)(newData.m_dodge * obj);
        newData.m_crit = (int)(newData.m_crit * obj);
        newData.m_defense = (int)(newData.m_defense * obj);
        newData.m_hit = (int)(newData.m_hit * obj);
        newData.m_magicDefense = (int)(newData.m_magicDefense * obj);
        newData.m_score = (int)(newData.m_score * obj);
        return newData;
    }
}
