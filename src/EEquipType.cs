/// <summary> Equipment kinds. The EquipType_ kinds are weapon skill-tree ids (PSkillSys.m_weaponList; 6 is the gun behind the Weapon_Gun switch); ET_MountEquip is the item type of mount equipment. </summary>
public enum EEquipType
{
    EquipType_AssultRifle = 1,
    EquipType_SniperRifle = 2,
    EquipType_Pistol = 3,
    EquipType_ShotGun = 4,
    EquipType_RLauncher = 6,
    ET_MountEquip = 7
}
