/// <summary> Fight state of a pet state machine. </summary>
public enum FightStateType
{
    Idle = 0,
    MoveToPos = 1,
    Skill = 2,
    MoveToTarget = 3
}
