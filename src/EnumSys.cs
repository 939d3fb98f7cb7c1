/// <summary> System ids for buy-time requests (ResBuytimesList ID.sys; the gold tree is 2, as CGoldTreeSys reads its rows). </summary>
public enum EnumSys
{
    ES_Goldtree = 2
}
