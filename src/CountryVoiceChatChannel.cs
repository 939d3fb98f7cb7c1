/// <summary>
/// Voice channel for the country chat that keeps the base defaults and asks
/// RTVoiceChatSys.VoiceRequestToSpeak before going on or off the mic, passing the result to
/// TruelyAboardMic. Settings show when GetMyComanderTypeByRid(0) is anything but NoOri, and entry
/// is always allowed.
/// </summary>
public class CountryVoiceChatChannel : VoiceChatChannel
{

    public override void Init(ChatMessageType chatType, EnumVoiceChannelType channelType, string channelName, string defaultRoomId = "")
    {
        base.Init(chatType, channelType, channelName, defaultRoomId);

        m_needUserList = false;
        m_needMic = true;
        m_needSpeaker = true;
        m_needNotifyStatus = false;
        m_isAboardMic = false;
    }

    protected override void CheckCanAboardMic(bool state)
    {
        RTVoiceChatSys.Instance.VoiceRequestToSpeak((int)VoiceChannelType, state, (bool suc) =>
        {
            TruelyAboardMic(suc, state);
        });
    }
    

    public override bool ShowSet
    {
        get { return CCountrySys.Instance.GetMyComanderTypeByRid(0) != CCountrySys.eCountryOri.NoOri; }
    }

    public override bool CheckCanEnterChannel(bool needTips = true)
    {
        return true;
    }
}
