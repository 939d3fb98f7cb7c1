/// <summary> Weapon set index. </summary>
public enum EnumWeaponType
{
    Weapon_Bow = 1
}
