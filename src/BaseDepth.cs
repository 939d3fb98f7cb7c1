/// <summary> Base panel depth layers. </summary>
public enum BaseDepth
{
    BD_FourthLayer = 0,
    BD_Fx = 1
}
