/// <summary> Display state of an equipment item in the equip windows. </summary>
public enum EquipType
{
    Avatar = 1,
    Jinjie = 2,
    Weared = 3,
    Canweared = 4,
    JustShow = 5,
    CanCombain = 6,
    Nowear = 7,
    Nolevel = 8
}
