/// <summary> Team manage action sent to the server. </summary>
public enum CS_TEAM_ACTION_ID
{
    CS_ACTION_ID_CREATE_TEAM = 1,
    CS_ACTION_ID_INVITE = 2,
    CS_ACTION_ID_LEAVE = 3,
    CS_ACTION_ID_CHANGE_LEADER = 4,
    CS_ACTION_ID_AGREE_INVITE = 5,
    CS_ACTION_ID_SET_AUTO = 6,
    CS_ACTION_ID_SET_PURPOSE = 7
}
