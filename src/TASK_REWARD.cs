/// <summary> Kind of task reward. </summary>
public enum TASK_REWARD
{
    NATIONAL_CONTRIBUTION = 0
}
