/// <summary> Which page the equipment handle window shows. </summary>
public static class HandleEquipState
{
    public const int HS_WeaponAdvUp = 0;
    public const int HS_WeaponInfo = 1;
    public const int HS_CardAdvUp = 2;
    public const int HS_EquipAdvUp = 3;
    public const int HS_MountEquipAdvUp = 4;
    public const int HS_PropertyAdvUp = 5;
    public const int HS_PropertyQualityUp = 6;
    public const int HS_WingAdvUp = 7;
    public const int HS_WingInfo = 8;
}
