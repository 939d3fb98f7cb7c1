/// <summary> Team dungeon UI message (EEventType.TeamFuben_UI_MSG). </summary>
public enum TeamFubenEvent
{
    TeamFubenPreStart = 0,
    QuiteTeam = 1,
    SomeBodyJoinMyTeam = 2,
    MemberChatConent = 3,
    SomeBodyReady = 4,
    TeamRewardsTime = 5
}
