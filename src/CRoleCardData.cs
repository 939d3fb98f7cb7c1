/// <summary>
/// Card team constants of a role.
/// </summary>
public static class CRoleCardData
{
    /// <summary>Key of the card team that fights beside the player in a country war.</summary>
    public const int CardTeamSubRole = 1;
}
