/// <summary> Equipment quality. </summary>
public static class EquipQualityEnum
{
    public const int ELow = 0;
}
