/// <summary>
/// Weapon kinds of the main weapon set, as EquipWeaponType numbers: the melee kinds (katana, double knives, gloves) and the ranged kinds (fan, bow, gun).
/// </summary>
public static class CRoleProperty
{
    public const int EWEAPON_KINDID_KINIFE = (int)EquipWeaponType.EWT_Katana;
    public const int EWEAPON_KINDID_SHOUQIANG = (int)EquipWeaponType.EWT_Double;
    public const int EWEAPON_KINDID_LIAOZIQIANG = (int)EquipWeaponType.EWT_Fan;
    public const int EWEAPON_KINDID_WEIWOGEQIANG = (int)EquipWeaponType.EWT_Bow;
    public const int EWEAPON_KINDID_GLOVE = (int)EquipWeaponType.EWT_Gloves;
    public const int EWEAPON_KINDID_SILENTSNIPER = (int)EquipWeaponType.EWT_Gun;
}
