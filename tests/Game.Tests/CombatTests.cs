using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Combat stats: equipment built from its tables (upgrade chain, tier factors, level rules) and
/// AttrData's field-by-field sums and scaling of scrambled (EvalueInit) stats, and a creature's
/// layered Total (scaled base plus layers) kept in double for hit points and float for the rest.
/// </summary>
[Collection("Engine")]
public class CombatTests
{
    static zenrelin.ResWeapon Def(int level, int upgradeLevel, float attack)
    {
        zenrelin.ResWeapon w = new zenrelin.ResWeapon();
        w.ID = new zenrelin.WeaponId(501, level);
        w.type = (int)WeaponType.Weapon_RoleEquip;
        w.level = level;
        w.upgradelevel = upgradeLevel;
        w.attack = attack;
        return w;
    }

    static void Save<T>(string dir, T table)
    {
        Directory.CreateDirectory(dir);
        using (FileStream fs = File.Create(Path.Combine(dir, typeof(T).Name + ".bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, table);
        }
    }

    [Fact]
    public void RoleEquipmentFollowsItsUpgradeChainAndScalesByItsTier()
    {
        string root = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
        Application.SetPaths(root);
        zenrelin.ResWeaponList defs = new zenrelin.ResWeaponList();
        defs.list.Add(Def(0, 10, 100f));
        defs.list.Add(Def(10, 20, 201f));
        zenrelin.ResWeaponStrong tier = new zenrelin.ResWeaponStrong();
        tier.ID = new zenrelin.ResWeaponStrongId((int)WeaponType.Weapon_RoleEquip, 12);
        tier.attack = 1.5f;
        tier.equiplevel = 15;
        zenrelin.ResWeaponStrongList tiers = new zenrelin.ResWeaponStrongList();
        tiers.list.Add(tier);
        Save(root + "/Table", defs);
        Save(root + "/Table", tiers);
        new GameObject("ResourceSys").AddComponent<ResourceSys>().Init();

        Weapon sword = Weapon.CreateInstance(501, 12);

        Assert.Equal(301, sword.attack);
        Assert.Equal(10, sword.level);
        Assert.Equal(15, sword.realLevel);
        Assert.Null(Weapon.CreateInstance(501, 13));
        Assert.Null(Weapon.CreateInstance(501, 25));
        Assert.Null(Weapon.CreateInstance(502, 0));
        Directory.Delete(root, true);
    }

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

    [Fact]
    public void CreatureTotalIsScaledBaseAndLayersKeptInDoubleOnlyForHitPoints()
    {
        CreatureData fighter = new CreatureData();

        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, 100);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.OriginalScale, 0.2);
        // Layers as the game writes them (equipment, mount) all reach the total.
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip, 20);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, 10);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.ExtraRate, 0.1);
        fighter.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, 123456789.5);
        fighter.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Original, 123456789.5);
        fighter.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, 1);

        Assert.Equal(165f, fighter.m_physicalAttack, 3);
        Assert.Equal(246913579.0, fighter.m_maxHP);
        Assert.Equal(123456792f, fighter.m_crit);
    }
}
