/// <summary>
/// Slot of a mount equipment item (the pos column of its item row); no file names a slot, so only
/// the empty one is named.
/// </summary>
public enum MountEquipPos
{
    None = 0,
}
