/// <summary> Kind of player data the rank window shows. </summary>
public enum EnumPlayerDataType
{
    Tips = 0,
    RtPvp = 1
}
