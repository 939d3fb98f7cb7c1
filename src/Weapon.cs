/*
 * Wraps one equipment row from the weapon table together with a strengthening row, so that callers
 * can read a weapon's display data, stats and upgrade costs as properties. CreateInstance builds
 * it from an id and a level. It loads the base row, and for role equipment it walks forward to the
 * tier row that level has reached. It then pairs that row with the strengthening row keyed by type
 * and level. Stat properties multiply the base row by the strengthening row, and equality and
 * hashing use only the equip part of ID, so two instances of one weapon at different levels
 * compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tortador;
using zenrelin;
using UnityEngine;


public class Weapon
{
    /// <summary>
    /// Holds the equip id and the level requested in CreateInstance; that level can differ from the
    /// level of the table row kept in _model.
    /// </summary>
    public WeaponId ID;

    /// <summary>
    /// Base table row; for role equipment this may be a later tier row rather than the level-0 row.
    /// </summary>
    private ResWeapon _model;
    /// <summary>
    /// Strengthening row for this type and level, or the all-ones default for type Weapon_K_A.
    /// </summary>
    private ResWeaponStrong _upGrade;

    public int giveornot
    {
        get {
            return _model.giveornot;
        }
    }

    public int type
    {
        get
        {
            return _model.type;
        }
    }

    public int set
    {
        get
        {
            return _model.set;
        }
    }

    public string icon
    {
        get
        {
            return _model.icon;
        }
    }

    public string head
    {
        get
        {
            return _model.head;
        }
    }

    public int qualityid
    {
        get
        {
            return _model.qualityid;
        }
    }

    public string describ
    {
        get
        {
            return _model.describ;
        }
    }

    public string name
    {
        get
        {
            return _model.name;
        }
    }

    public string weapondescrib
    {
        get
        {
            return _model.weapondescrib;
        }
    }
    public string effectdescrib
    {
        get
        {
            return _model.effectdescrib;
        }
    }
    public int hp
    {
        get
        {
            // Each stat multiplies the base value by the strengthening factor and truncates toward
            // zero. Base 150 with factor 1.5 gives 225, and base 7 with factor 1.5 gives 10. With
            // the default row every factor is 1, so the base value comes back unchanged.
            return (int)(_model.hp * _upGrade.hp);
        }
    }
    public int attack
    {
        get
        {
            return (int)(_model.attack*_upGrade.attack);
        }
    }
    public int defense
    {
        get
        {
            return (int)(_model.defense*_upGrade.defense);
        }
    }
    public int magicDefense
    {
        get
        {
            return (int)(_model.magicDefense * _upGrade.magicDefense);
        }
    }
    public int crit
    {
        get
        {
            return (int)(_model.crit * _upGrade.crit);
        }
    }
    public int hit
    {
        get
        {
            return (int)(_model.hit * _upGrade.hit);
        }
    }
    public int dodge
    {
        get
        {
            return (int)(_model.dodge * _upGrade.dodge);
        }
    }

    public int score
    {
        get
        {
            return (int)(_model.score * _upGrade.score);
        }
    }

    public int realLevel
    {
        get
        {
            // Takes the larger of the strengthening row's equip level and the base row's level.
            if (_upGrade.equiplevel > _model.level)
            {
                return _upGrade.equiplevel;
            }
            else {
                return _model.level;
            }
        }
    }
    public int level
    {
        get {
            // Role equipment reports only its base row level; other types report the same maximum
            // as realLevel.
            if (type != (int)WeaponType.Weapon_RoleEquip)
            {
                if(_upGrade.equiplevel > _model.level ){
                    return _upGrade.equiplevel;
                }
                return _model.level;
            }
            return _model.level;
        }
    }

    public int openLevel
    {
        get
        {
            return _model.level;
        }
    }
    public string prefabRight
    {
        get
        {
            return _model.prefabRight;
        }
    }
    public string prefabLeft
    {
        get
        {
            return _model.prefabLeft;
        }
    }
    public int weaponKind
    {
        get
        {
            return _model.weaponKind;
        }
    }

    public int damtype {
        get
        {
            return _model.damtype;
        }
    }
    public int femaleModelScale
    {
        get
        {
            return _model.femaleModelScale;
        }
    }
    public int cost
    {
        get {
            return (int)_upGrade.cost;
        }
    }
    public int cost1{
        get
        {
            // Only the first material entry is considered; an empty list yields 0 here and -1 from
            // cost1ID.
            if (_upGrade.item.Count <= 0) return 0;
            return _upGrade.item[0].num;
        }
    }
    public int cost1ID
    {
        get
        {
            if (_upGrade.item.Count <= 0) return -1;
            return _upGrade.item[0].id;
        }
    }
    
    public int exp
    {
        get {
            return (int)_upGrade.exp;
        }
    }
    public List<WeaponItem> item
    {
        get {
            // Tier materials are required only on the step just before the base row's
            // upgradelevel. With upgradelevel 10, the list is returned while the strengthening id
            // is 9, and a new empty list is returned otherwise.
            if (_upGrade.ID.id + 1 == _model.upgradelevel)
            {
                return _model.item;
            }
            return new List<WeaponItem>();
        }
    }
    public int equiplevel
    {
        get {
            return _upGrade.equiplevel;
        }
    }
    

    public Weapon(WeaponId id,ResWeapon weapon,ResWeaponStrong upGrade)
    {
        ID = id;
        _model = weapon;
        _upGrade = upGrade;
    }

    public override bool Equals(object obj)
    {
        if (obj is Weapon)
        {
            Weapon a = obj as Weapon;
            // Compares only ID.equip, so levels are ignored; List.Contains in WeaponSys relies on
            // this to keep one entry per weapon.
            return this.ID.equip == a.ID.equip;
        }
        return false;
    }

    public static  bool operator ==(Weapon obj, Weapon obj1)
    {
        // Casting one side to object makes this a reference comparison, so the operator does not
        // call itself; it also returns true when both sides are null.
        if (obj == (object)obj1)
        {
            return true;
        }
        if ((object)obj == null || (object)obj1 == null)
        {
            return false;
        }
        else
        {
            return obj.Equals(obj1);
        }
    }

    public static bool operator !=(Weapon obj, Weapon obj1)
    {
        return !(obj == obj1);
    }

    public override int GetHashCode()
    {
        // Hashes the same equip id that Equals compares.
        return this.ID.equip;
    }

    private static ResWeaponStrong GetDefaultWeaponStrong()
    {
        // Every multiplier is 1, so stats equal the base row values.
        ResWeaponStrong result = new ResWeaponStrong();
        result.attack = result.hp = result.defense = result.magicDefense = result.crit
            = result.dodge = result.hit = result.score = 1;
        return result;
    }
    public static Weapon CreateInstance(int id,int level)
    {
        WeaponId wsID = new WeaponId(id, level);
        // The base row is looked up at level 0; a missing row makes the whole creation return
        // null.
        WeaponId resID = new WeaponId(id, 0);
        ResWeapon responseWeapon =(ResWeapon) ResourceSys.Instance.GetEntry<ResWeaponList>(resID);
        if (responseWeapon == null)
        {
            return null;
        }


        // Weapon_K_A skips the strengthening table and uses neutral multipliers.
        if (responseWeapon.type == (int)WeaponType.Weapon_K_A)
        {
            return new Weapon(wsID, responseWeapon, GetDefaultWeaponStrong());
        }


        if (responseWeapon.type == (int)WeaponType.Weapon_RoleEquip)
        {
            // Follows the tier chain while the requested level has reached the current row's
            // upgradelevel, and an upgradelevel of 0 ends the chain. For example, level 5 with a
            // base upgradelevel of 3 loads row (id, 3); if that row's upgradelevel is 10, the loop
            // stops there. A missing row in the chain yields null.
            while (responseWeapon != null && level >= responseWeapon.upgradelevel && responseWeapon.upgradelevel != 0)
            {
                resID = new WeaponId(id, responseWeapon.upgradelevel);
                responseWeapon = (ResWeapon)ResourceSys.Instance.GetEntry<ResWeaponList>(resID);
            }

            if (responseWeapon == null)
            {
                return null;
            }
        }



        // The strengthening row is keyed by weapon type and the requested level, not by id; if it
        // is absent, no weapon is created.
        ResWeaponStrongId wskID = new ResWeaponStrongId(responseWeapon.type, level);
        ResWeaponStrong upGrade = (ResWeaponStrong)ResourceSys.Instance.GetEntry<ResWeaponStrongList>(wskID);

        if (upGrade == null)
        {
            return null;
        }

        return new Weapon(wsID, responseWeapon, upGrade);


    }

}
