/// <summary> Which page the equipment handle window shows: the states its openers pass (the card's advance
/// EquipAdvUpType.Card, an equipment's awakening 2, the wing's 3, the mount equipment's 4 and 8 and its
/// quality-up 6, the ornament's 5). </summary>
public static class HandleEquipState
{
    public const int HS_WeaponAdvUp = 5;
    public const int HS_WeaponInfo = 1;
    public const int HS_CardAdvUp = (int)EquipAdvUpType.Card;
    public const int HS_EquipAdvUp = 2;
    public const int HS_MountEquipAdvUp = 4;
    public const int HS_PropertyAdvUp = 8;
    public const int HS_PropertyQualityUp = 6;
    public const int HS_WingAdvUp = 3;
    public const int HS_WingInfo = 7;
}
