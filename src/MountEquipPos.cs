/// <summary>
/// Slot of a mount equipment item (the pos column of its item row): the mount window's six slots
/// equip1..equip6 (HandleMountMainWindow.SetMunMountEquip); None is no slot.
/// </summary>
public enum MountEquipPos
{
    None = 0,
    Saddle = 1,
    Reins = 2,
    Stirrups = 3,
    Horseshoes = 4,
    Barding = 5,
    Bells = 6,
}
