/// <summary> Task kind (task table type). </summary>
public enum EnumTaskType
{
    TT_GuildCollect = 9     // the guild collection's tasks, as TaskSys reads type 9
}
