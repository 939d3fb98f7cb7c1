/// <summary> Damage range kind of a weapon. </summary>
public enum EquipDamType
{
    normal = 0,
    closeRange = 1
}
