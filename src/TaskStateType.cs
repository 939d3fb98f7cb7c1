/// <summary> State of a task for the player. </summary>
public enum TaskStateType
{
    TST_Unknow = 0,
    TST_Accepted = 1,
    TST_Finished = 2,
    TST_Accept_Able = 3,
    TST_UnFinish = 4,
    TST_Unaccept = 5
}
