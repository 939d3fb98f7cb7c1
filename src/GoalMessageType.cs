/// <summary> Message sent to the goal (auto-control) system. </summary>
public enum GoalMessageType
{
    StopPlayerMoveGoals = 0,
    CountryBoardAutoFight_ChangeMoveMethod = 1,
    StopPlayerAllCtrlGoals = 2,
    CountryBoardAutoFight_RefreshTarget = 3,
    PlayerBackToCenterPoint = 4,
    CurrentMoveTargetLose = 5,
    NewMonsterCreate = 6
}
