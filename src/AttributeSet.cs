/// <summary>
/// Stores fifteen integer character attributes in one array indexed by AttributeTpye, with one
/// named property per attribute that reads or writes its own slot, next to the separate combat and
/// count fields.
/// </summary>
public class AttributeSet {
    
    public int combat;//战斗力
    public int count;

    /// <summary>
    /// Sized by AttributeTpye.Count, so slots 0 to 14 exist, and any index cast from a member at or
    /// above Count would throw IndexOutOfRangeException.
    /// </summary>
    private int[] m_values = new int[(int)AttributeTpye.Count];

    /// <summary>
    /// Zeros every attribute slot; combat and count are separate fields and keep their values.
    /// </summary>
    public void Clear() {
        for (int i = 0; i < m_values.Length; i++) {
            m_values[i] = 0;
        }
    }

    /// <summary>
    /// Returns the backing array itself, so writing Values[2] changes hp, and a later Clear is seen
    /// by whoever holds the array.
    /// </summary>
    public int[] Values {
        get {
            return m_values;
        }
    }

    // 一级属性
    public enum AttributeTpye {
        /// <summary>
        /// Each member's number is its slot in m_values; Count must stay last and equal the number
        /// of attributes, so a new attribute goes before Count and Count rises by one.
        /// </summary>
        attack = 0,
        crit =1,
        hp =2,
        defense = 3,
        magicDefense = 4,
        hit = 5,
        dodge = 6,
        addDamage = 7,
        reduceDamage = 8,
        attackSpeedAdd = 9,
        critRate = 10,
        dodgeRate = 11,
        hitRate = 12,
        bloodReturnCoef = 13,
        moveSpeedAdd = 14,
        Count = 15,
    }


    /// <summary>
    /// Every property below follows one pattern: its enum member cast to int is the index, so
    /// attack is m_values[0] and moveSpeedAdd is m_values[14].
    /// </summary>
    public int attack {
        get {
            return m_values[(int)AttributeTpye.attack];
        }
        set {
            m_values[(int)AttributeTpye.attack] = value;
        }
    }

    public int crit {
        get {
            return m_values[(int)AttributeTpye.crit];
        }
        set {
            m_values[(int)AttributeTpye.crit] = value;
        }
    }

    public int hp {
        get {
            return m_values[(int)AttributeTpye.hp];
        }
        set {
            m_values[(int)AttributeTpye.hp] = value;
        }
    }

    //防御
    public int defense {
        get {
            return m_values[(int)AttributeTpye.defense];
        }
        set {
            m_values[(int)AttributeTpye.defense] = value;
        }
    }

    public int magicDefense {
        get {
            return m_values[(int)AttributeTpye.magicDefense];
        }
        set {
            m_values[(int)AttributeTpye.magicDefense] = value;
        }
    }

    public int hit {
        get {
            return m_values[(int)AttributeTpye.hit];
        }
        set {
            m_values[(int)AttributeTpye.hit] = value;
        }
    }

    public int dodge {
        get {
            return m_values[(int)AttributeTpye.dodge];
        }
        set {
            m_values[(int)AttributeTpye.dodge] = value;
        }
    }

    public int addDamage {
        get {
            return m_values[(int)AttributeTpye.addDamage];
        }
        set {
            m_values[(int)AttributeTpye.addDamage] = value;
        }
    }

    public int reduceDamage {
        get {
            return m_values[(int)AttributeTpye.reduceDamage];
        }
        set {
            m_values[(int)AttributeTpye.reduceDamage] = value;
        }
    }
    public int attackSpeedAdd {
        get {
            return m_values[(int)AttributeTpye.attackSpeedAdd];
        }
        set {
            m_values[(int)AttributeTpye.attackSpeedAdd] = value;
        }
    }
    
    public int critRate {
        get {
            return m_values[(int)AttributeTpye.critRate];
        }
        set {
            m_values[(int)AttributeTpye.critRate] = value;
        }
    }
    public int dodgeRate {
        get {
            return m_values[(int)AttributeTpye.dodgeRate];
        }
        set {
            m_values[(int)AttributeTpye.dodgeRate] = value;
        }
    }
    public int hitRate {
        get {
            return m_values[(int)AttributeTpye.hitRate];
        }
        set {
            m_values[(int)AttributeTpye.hitRate] = value;
        }
    }
    public int bloodReturnCoef {
        get {
            return m_values[(int)AttributeTpye.bloodReturnCoef];
        }
        set {
            m_values[(int)AttributeTpye.bloodReturnCoef] = value;
        }
    }

    public int moveSpeedAdd {
        get {
            return m_values[(int)AttributeTpye.moveSpeedAdd];
        }
        set {
            m_values[(int)AttributeTpye.moveSpeedAdd] = value;
        }
    }

}
