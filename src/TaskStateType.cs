/// <summary>
/// State of a task for the player; the first four in the order Lua knows them (TaskStateTypeWrap). An offered task
/// (TaskStatus: progress below 0) is TST_Unaccept, which the escort's window and system call TST_Accept_Able.
/// </summary>
public enum TaskStateType
{
    TST_Unknow = 0,
    TST_Unaccept = 1,
    TST_Accepted = 2,
    TST_Finished = 3,
    TST_Accept_Able = TST_Unaccept,
    TST_UnFinish = 5
}
