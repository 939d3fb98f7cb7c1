/// <summary> Fight state of a pet state machine (none, 0, before its first state is entered). </summary>
public enum FightStateType
{
    Idle = 1,
    MoveToPos = 2,
    Skill = 3,
    MoveToTarget = 4
}
