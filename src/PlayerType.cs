/// <summary>
/// Player kinds: Hero is a real player in real-time PVP (CRTPVPPlayerData.EnumPlayerType), and
/// PT_motionless_monster the real-time object type (ResRTMonsterID.type) of monsters that do not
/// move.
/// </summary>
public static class PlayerType
{
    public const CRTPVPPlayerData.EnumPlayerType Hero = CRTPVPPlayerData.EnumPlayerType.EPG_Player;
    public const int PT_motionless_monster = 3;
}
