/// <summary> Quality select window mode. </summary>
public enum EQualitySelectType
{
    STRENGTH = 0
}
