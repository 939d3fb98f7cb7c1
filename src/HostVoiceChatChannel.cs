/// <summary>
/// Voice channel with a host, where only the host sees settings and only non-hosts see gifts. Mic
/// requests go through RTVoiceChatSys.VoiceRequestToSpeak, and each successful change turns
/// background music on or off to follow IsAboardMic. Reconnect is overridden empty, so unlike the
/// base it keeps the mic state.
/// </summary>
public class HostVoiceChatChannel : VoiceChatChannel
{
	public override bool ShowSet
	{
		get { return (RTVoiceChatSys.Instance.IsHost()); }
	}

	public override bool ShowGift
	{
		get { return (!RTVoiceChatSys.Instance.IsHost()); }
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

	protected override void AfterAboardMic()
	{
		RTVoiceChatSys.Instance.PlayBGM(IsAboardMic);
	}

    public override void OnReconnect()
    {
    }
}
