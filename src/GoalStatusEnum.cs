/// <summary> Status of a goal; a new goal is InActive until its first Process activates it (ActivateIfNot). </summary>
public enum GoalStatusEnum
{
    InActive = 0,
    Active = 1,
    Completed = 2,
    Failed = 3
}
