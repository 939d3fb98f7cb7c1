/// <summary> System ids for buy-time requests. </summary>
public enum EnumSys
{
    ES_Goldtree = 1
}
