/// <summary> Message to a pet fight state machine. </summary>
public enum StateMessage
{
    SetTarget = 0,
    ClearTarget = 1,
    OnceSkillEnd = 2,
    SvrInputSkillIndex = 3,
    SvrInputPos = 4,
    MasterDie = 5
}
