/// <summary> Damage kind of the player main weapon (the damtype column, as EquipDamType: 0 ranged, 1 close range). Close-range weapons deal physical damage. </summary>
public enum EnumPlayerDamageType
{
    Magic = 0,
    Physical = 1
}
