/// <summary> Equipment slot. Unequiped (0) is the bag list, armour slots run from Hat (1) to 8, then MainWeapon (9) and SecondaryWeapon (10). </summary>
public enum EquipPos
{
    None = -1,
    Unequiped = 0,
    Hat = 1,
    MainWeapon = 9,
    SecondaryWeapon = 10,
    EP_NONE = None
}
