/// <summary> Monster kind (table type column). </summary>
public enum EnumMonsterType
{
    EMT_PartialMonsterAoiTrap = 0
}
