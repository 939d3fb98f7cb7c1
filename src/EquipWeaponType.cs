/// <summary> Weapon set (the set column of the item table): katana, fan, double knives, bow, gloves, gun. DualWeapon is the double knives and RocketGun the gun. </summary>
public enum EquipWeaponType
{
    EWT_Katana = 1,
    EWT_Fan = 2,
    EWT_Double = 3,
    EWT_Bow = 4,
    EWT_Gloves = 5,
    EWT_Gun = 6,
    DualWeapon = EWT_Double,
    RocketGun = EWT_Gun
}
