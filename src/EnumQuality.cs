/// <summary> Item quality. </summary>
public enum EnumQuality
{
    EQ_Insignificant = 1
}
