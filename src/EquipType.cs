/// <summary> Display state of an item in the equip windows, in the order Lua knows them (EquipTypeWrap); Avatar marks an avatar item (a WeaponBagItem type: WeaponBagItem.AVATAR). </summary>
public enum EquipType
{
    Weared = 0,
    Nolevel = 1,
    Canweared = 2,
    CanCombain = 3,
    Nowear = 4,
    Jinjie = 5,
    JustShow = 6,
    Avatar = 100
}
