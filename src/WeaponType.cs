/// <summary>
/// Kind of a weapon record (Weapon.type, as the server sends it): role equipment, or a weapon of a set.
/// </summary>
public enum WeaponType
{
    Weapon_RoleEquip = 1,
    Weapon_K_A = 2,
    Weapon_Bow = 3,
}
