/*
 * Describes one constellation at one level. It pairs a fixed table row with an upgrade row that
 * holds the sum of every per-level bonus from level 0 up to the current level. CreateInstance
 * builds that running sum from the resource tables, and LvUp extends the same sum in place, so
 * both must add the same fields in the same way. The stat properties scale the sums by spiritc and
 * truncate to int, and getConstellationStr turns the positive results into display lines.
 */
using System.Collections.Generic;
using zenrelin;

public class Constellation
{
    /// <summary>
    /// Static per-constellation row: name and art, plus the spiritc and expc factors applied to the
    /// level data.
    /// </summary>
    private ResConstellation _base_info;
    /// <summary>
    /// Owned, mutable accumulator. Its ID field is reused as the current level, and its stat fields
    /// hold totals across all reached levels, not one level's bonus.
    /// </summary>
    private ResConstellationModel _upGrade;


    public int ID
    {
        get { return _base_info.ID; }
    }
    /// <summary>
    /// Reads the level kept in the accumulator's ID, which is only written when the table entry for
    /// the target level exists.
    /// </summary>
    public int level
    {
        get { return _upGrade.ID; }
    }

    public string name
    {
        get { return _base_info.name; }
    }

    public int quality
    {
        get { return _base_info.quality; }
    }

    public string model
    {
        get { return _base_info.model; }
    }

    public string icon
    {
        get { return _base_info.icon; }
    }

    public List<ResCostItem> cost
    {
        get { return _upGrade.cost;}
    }

    /// <summary>
    /// Each scaled stat truncates toward zero, so spiritc 1.5 with a summed maxHP of 101 gives
    /// 151.5, returned as 151.
    /// </summary>
    public int maxHP
    {
        get { return (int)(_base_info.spiritc * _upGrade.maxHP);}
    }
    public int attack
    {
        get { return (int)(_base_info.spiritc*_upGrade.attack);}
    }
    public int defense
    {
        get { return (int)(_base_info.spiritc*_upGrade.defense);}
    }
    public int magicDefense
    {
        get { return (int)(_base_info.spiritc*_upGrade.magicDefense);}
    }
    public int crit
    {
        get { return (int)(_base_info.spiritc * _upGrade.crit); }
    }
    public int hit
    {
        get { return (int)(_base_info.spiritc * _upGrade.hit); }
    }
    public int dodge
    {
        get { return (int)(_base_info.spiritc*_upGrade.dodge); }
    }
    /// <summary>
    /// Experience for this level is scaled by expc, while expper below comes unscaled from the
    /// level entry.
    /// </summary>
    public float expupgrade
    {
        get { return _base_info.expc * _upGrade.expupgrade; }
    }
    public float expper
    {
        get { return _upGrade.expper; }
    }
    public int score
    {
        get { return (int)(_upGrade.score * _base_info.spiritc);}
    }

    public Constellation(ResConstellation base_info, ResConstellationModel upGrade)
    {
        _base_info = base_info;
        _upGrade = upGrade;
    }

    /// <summary>
    /// Returns null when no table row has this id. Otherwise it sums entries 0 through level
    /// inclusive and skips any missing entry, so level 2 adds the bonuses of entries 0, 1 and 2.
    /// </summary>
    public static Constellation CreateInstance(int id, int level)
    {
        ResConstellation base_info = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationList>(id) as ResConstellation;
        if(base_info == null)
        {
            return null;
        }

        //玩家能获得的属性
        ResConstellationModel upGrade = new ResConstellationModel();
        ResConstellationModel noUse = null;
        for(int i = 0; i <= level; ++i)
        {
            noUse = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationModelList>(i) as ResConstellationModel;
            if (noUse != null)
            {
                upGrade.maxHP += noUse.maxHP;
                upGrade.attack += noUse.attack;
                upGrade.defense += noUse.defense;
                upGrade.magicDefense += noUse.magicDefense;
                upGrade.crit += noUse.crit;
                upGrade.hit += noUse.hit;
                upGrade.dodge += noUse.dodge;
                upGrade.score += noUse.score;
                // Experience values and cost are not summed. They come only from the final entry,
                // and cost is cleared first so it lists exactly that entry's items.
                if(i == level)
                {
                    upGrade.ID = i;
                    upGrade.expupgrade = noUse.expupgrade;
                    upGrade.expper = noUse.expper;
                    upGrade.cost.Clear();
                    for (int j = 0; j < noUse.cost.Count;++j )
                    {
                        upGrade.cost.Add(noUse.cost[j]);
                    }
                }
            }
        }

        return new Constellation(base_info, upGrade);
    }

    /// <summary>
    /// Does nothing unless lv is above the current level. It adds entries level+1 through lv to the
    /// existing sums, so CreateInstance(id, 3) followed by LvUp(5) matches CreateInstance(id, 5)
    /// when every entry exists.
    /// </summary>
    public void LvUp(int lv)
    {
        if(level>=lv)
        {
            return;
        }

        ResConstellationModel noUse = null;
        for (int i = level+1; i <= lv; ++i)
        {
            noUse = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationModelList>(i) as ResConstellationModel;
            if (noUse != null)
            {
                _upGrade.maxHP += noUse.maxHP;
                _upGrade.attack += noUse.attack;
                _upGrade.defense += noUse.defense;
                _upGrade.magicDefense += noUse.magicDefense;
                _upGrade.crit += noUse.crit;
                _upGrade.hit += noUse.hit;
                _upGrade.dodge += noUse.dodge;
                _upGrade.score += noUse.score;
                // Mirrors the final-level branch of CreateInstance; the two must stay in step.
                if (i == lv)
                {
                    _upGrade.ID = i;
                    _upGrade.expupgrade = noUse.expupgrade;
                    _upGrade.expper = noUse.expper;
                    _upGrade.cost.Clear();
                    for (int j = 0; j < noUse.cost.Count; ++j)
                    {
                        _upGrade.cost.Add(noUse.cost[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds one "+value" line per stat above zero, in the order maxHP, attack, defense,
    /// magicDefense, hit, dodge, crit, with labels fetched from TextData by id. When all stats are
    /// zero the result is an empty string.
    /// </summary>
    public string getConstellationStr()
    {
        string strContent = "";
        if (maxHP > 0)
        {
            strContent += TextData.GetText(4104) + "+" + maxHP + "\n";
        }
        if (attack > 0)
        {
            strContent += TextData.GetText(4105) + "+" + attack + "\n";
        }
        if (defense > 0)
        {
            strContent += TextData.GetText(4106) + "+" + defense + "\n";
        }
        if (magicDefense > 0)
        {
            strContent += TextData.GetText(4107) + "+" + magicDefense+ "\n";
        }
        if (hit > 0)
        {
            strContent += TextData.GetText(4108) + "+" + hit+ "\n";
        }
        if (dodge > 0)
        {
            strContent += TextData.GetText(4109) + "+" + dodge + "\n";
        }
        if (crit > 0)
        {
            strContent += TextData.GetText(4110) + "+" + crit + "\n";
        }
        return strContent;
    }
}
