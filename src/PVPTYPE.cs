/// <summary> PVP kind. </summary>
public static class PVPTYPE
{
    public const int qunSystem = 0;
}
