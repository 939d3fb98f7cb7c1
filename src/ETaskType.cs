/// <summary> Task kind. </summary>
public static class ETaskType
{
    public const int ET_Mainline = 1;
    public const int ET_Manual = 2;
    public const int ET_Active = 3;
    public const int ET_VIP = 4;
}
