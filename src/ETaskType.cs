/// <summary> Task kind: the task window's tab, as TaskSys.GetTaskState maps a task's type and dtype to it
/// (type 1 dtype 0 the manual tasks, type 2 dtype 1 the daily activity tasks, the award tasks, and the main
/// line's type 4). </summary>
public static class ETaskType
{
    public const int ET_Manual = 1;
    public const int ET_Active = 2;
    public const int ET_VIP = 3;
    public const int ET_Mainline = 4;
}
