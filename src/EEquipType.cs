/// <summary> Equipment kind (table type column). </summary>
public enum EEquipType
{
    ET_MountEquip = 1,
    EquipType_AssultRifle = 2,
    EquipType_SniperRifle = 3,
    EquipType_Pistol = 4,
    EquipType_ShotGun = 5,
    EquipType_RLauncher = 6
}
