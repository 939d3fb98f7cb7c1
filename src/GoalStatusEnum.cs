/// <summary> Status of a goal. </summary>
public enum GoalStatusEnum
{
    Active = 0,
    Completed = 1,
    InActive = 2,
    Failed = 3
}
