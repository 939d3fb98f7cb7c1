/// <summary> Item kind. </summary>
public enum ItemType
{
    Debris = 0,
    EquipAccessory = 1,
    EquipWeapon = 2
}
