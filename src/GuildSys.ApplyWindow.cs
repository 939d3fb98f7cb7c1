using tortador;

public partial class GuildSys : ISystem
{
    // The apply info the server sent for the guild last applied to (ApplyJoinGuild).
    public SCGuildApplyInfoRsp m_cachedSaveAppliedInfo = new SCGuildApplyInfoRsp();

    /// <summary>
    /// Sends the apply for guild and tells the result the way the recruit prompt does: a reply gid
    /// of zero means the apply waits for approval, any other means the player has joined.
    /// </summary>
    void ShowGuildApplyWindow(GuildListItem guild)
    {
        SendJoinGuild(guild.id, (SCPackage msg) =>
            {
                if (msg.body.guildApplyRsp.gid == 0)
                {
                    ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild355), TextData.GetText(EnumText.ET_Guild339, new string[] { guild.name }), () =>
                        {
                            ShowGuildTipsWindow(false, "", "", null, null, 1);
                        }, null, 1);
                }
                else
                {
                    ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild354), TextData.GetText(EnumText.ET_Guild338, new string[] { guild.name }), () =>
                        {
                            OnHaveGuild();
                        }, null, 1);
                }
            });
    }
}
