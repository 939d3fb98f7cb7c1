/// <summary>
/// Voice channel for the guild chat: entry requires having joined a guild, with a tip shown on
/// refusal when needTips is set. Settings show for jobs at or before ViceLeader in GuildTitleType
/// order. Mic changes go through RTVoiceChatSys.VoiceRequestToSpeak, and the after-enter hook does
/// nothing.
/// </summary>
public class GuildVoiceChatChannel : VoiceChatChannel
{
    public override bool ShowSet
    {
        get { return GuildSys.Instance.GetGuildMyJob() <= GuildTitleType.ViceLeader; }
    }

	public override void Init(ChatMessageType chatType, EnumVoiceChannelType channelType, string channelName, string defaultRoomId = "")
	{
		base.Init(chatType, channelType, channelName, defaultRoomId);

		m_needUserList = false;
		m_needMic = true;
		m_needSpeaker = true;
		m_needNotifyStatus = false;
		m_isAboardMic = false;
	}

	protected override void AfterEnterChannel()
	{
	}

	protected override void CheckCanAboardMic(bool state)
	{
		RTVoiceChatSys.Instance.VoiceRequestToSpeak((int)VoiceChannelType, state, (bool suc) =>
		{
			TruelyAboardMic(suc, state);
		});
	}

    public override bool CheckCanEnterChannel(bool needTips = true)
    {
        bool canIn = GuildSys.Instance.CheckHasJoinGuild();
        if (!canIn && needTips)
        {
            WindowRoot.ShowTips(TextData.GetText(2000137));
        }

        return canIn;
    }
}
