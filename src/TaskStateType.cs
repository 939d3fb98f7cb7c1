/// <summary> State of a task for the player; the first four in the order Lua knows them (TaskStateTypeWrap). </summary>
public enum TaskStateType
{
    TST_Unknow = 0,
    TST_Unaccept = 1,
    TST_Accepted = 2,
    TST_Finished = 3,
    TST_Accept_Able = 4,
    TST_UnFinish = 5
}
