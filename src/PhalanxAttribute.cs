/*
 * Holds the seven combat bonuses that a formation (phalanx) grants. They are recomputed from the
 * formation config for a level id, plus a share of each enabled card placed in an open slot. Each
 * value sits in an EvalueInit wrapper and is reached through an int property. The parameterless
 * constructor and RefreshAttr() read the current level from PhalanxSys. They fall back to id 0
 * when the player is not eligible.
 */
using UnityEngine;

public class PhalanxAttribute
{
    private EvalueInit _m_hp = new EvalueInit(0);
    public int hp
    {
        get
        {
            return _m_hp.m_value;
        }
        set
        {
            _m_hp.m_value = value;
        }
    }
    private EvalueInit _m_attack = new EvalueInit(0);
    public int attack
    {
        get
        {
            return _m_attack.m_value;
        }
        set
        {
            _m_attack.m_value = value;
        }
    }
    private EvalueInit _m_defense = new EvalueInit(0);
    public int defense
    {
        get
        {
            return _m_defense.m_value;
        }
        set
        {
            _m_defense.m_value = value;
        }
    }
    private EvalueInit _m_magicDefense = new EvalueInit(0);
    public int magicDefense
    {
        get
        {
            return _m_magicDefense.m_value;
        }
        set
        {
            _m_magicDefense.m_value = value;
        }
    }
    private EvalueInit _m_crit = new EvalueInit(0);
    public int crit
    {
        get
        {
            return _m_crit.m_value;
        }
        set
        {
            _m_crit.m_value = value;
        }
    }
    private EvalueInit _m_hit = new EvalueInit(0);
    public int hit
    {
        get
        {
            return _m_hit.m_value;
        }
        set
        {
            _m_hit.m_value = value;
        }
    }
    private EvalueInit _m_dodge = new EvalueInit(0);
    public int dodge
    {
        get
        {
            return _m_dodge.m_value;
        }
        set
        {
            _m_dodge.m_value = value;
        }
    }

    public PhalanxAttribute()
    {
        RefreshAttr();
    }

    public PhalanxAttribute(int phalanxID)
    {
        RefreshAttr(phalanxID);
    }


    /// <summary>
    /// Callers refresh through this overload when the formation level or slots change. It passes
    /// the current level, or 0 when ineligible.
    /// </summary>
    public void RefreshAttr()
    {
        int phalanxID;
        if (!PhalanxSys.Instance.IsEligible())
        {
            phalanxID = 0;
        }
        else
        {
            phalanxID = PhalanxSys.Instance.GetCurPhalanxLevel();
        }
        RefreshAttr(phalanxID);
    }

    public void RefreshAttr(int phalanxID)
    {
        // Every value is zeroed first, so a repeated refresh does not stack onto old totals. With
        // no config found, only card shares remain.
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;

        zenrelin.ResPhalanx resConfig = PhalanxSys.GetPhalanxConfig(phalanxID);
        if (resConfig != null)
        {
            // The config attr array is ordered attack, hp, defense, magic defense, crit, hit,
            // dodge, not in the order the properties are declared.
            hp = resConfig.attr[1];
            attack = resConfig.attr[0];
            defense = resConfig.attr[2];
            magicDefense = resConfig.attr[3];
            crit = resConfig.attr[4];
            hit = resConfig.attr[5];
            dodge = resConfig.attr[6];
        }
        int opened = PhalanxSys.Instance.GetCurPhalanxPosCount();
        for (int i = 0; i < opened; i++)
        {
            // Slots are numbered from 1 up to the open count, while the loop index starts at 0.
            tortador.phalanxSpace posData = PhalanxSys.Instance.GetPhalanxPos(i + 1);
            // Empty slots, and slots whose card id is 0, add nothing.
            if (posData == null || posData.card == null || posData.card.id == 0) { continue; }
            // Only a card that CCardSys returns as enabled contributes. The slot's own level picks
            // the addition rate.
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(posData.card.id);
            if (card == null) { continue; }
            zenrelin.ResPhalanxSpace posCfg = PhalanxSys.GetPhalanxPosConfig(posData.level);
            if (posCfg != null)
            {
                // The addition is read in thousandths. A card with 2000 total HP in a slot with
                // addition 150 gives 2000*150*0.001 = 300. Each stat is truncated on its own
                // before being added.
                hp += (int)(card.m_maxHP.m_totalValue * posCfg.addition * 0.001f);
                attack += (int)(card.m_attack.m_totalValue * posCfg.addition * 0.001f);
                defense += (int)(card.m_defense.m_totalValue * posCfg.addition * 0.001f);
                magicDefense += (int)(card.m_magicDefense.m_totalValue * posCfg.addition * 0.001f);
                crit += (int)(card.m_crit.m_totalValue * posCfg.addition * 0.001f);
                hit += (int)(card.m_hit.m_totalValue * posCfg.addition * 0.001f);
                dodge += (int)(card.m_dodge.m_totalValue * posCfg.addition * 0.001f);
            }
        }
    }

}
