/// <summary> Task kind (task table type). </summary>
public enum EnumTaskType
{
    TT_GuildCollect = 1
}
