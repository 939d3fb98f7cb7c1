using tortador;

/// <summary>
/// An online friend who can be invited to a team dungeon, with the timer of the last invite sent
/// to them.
/// </summary>
public class InviteFriendInfo
{
    public FriendInfo m_friend;

    public TimeValue m_time;
}
