/// <summary> Kind of goal. </summary>
public enum GoalTypeEnum
{
    /// <summary>
    /// Values run from 0 to 10 without gaps, so each goal kind has its own integer.
    /// </summary>
    AutoFightAgent = 0,
    MoveToPos = 1,
    NavmehsMoveToPos = 2,
    SimplePlayerAttack = 3,
    SearchTarget = 4,
    Base = 5,
    CallFunc = 6,
    Sample = 7,
    SelfAutoMove = 8,
    TeamFubenAutoFightAgent = 9,
    TeamFubenSearchTarget = 10
}
