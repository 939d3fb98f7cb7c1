/*
 * Formats team-channel messages for the full chat window and the small window, and styles the
 * channel tag on a list item. AssembleMsg and GetStrInBoxColider share their padding, job and
 * sender text; only AssembleMsg adds color tags, content, voice spacing and time.
 * AssembleMsgSmallWindow and GetStrInWidgetSmallWindow share the five-spaces-per-flag padding and
 * the channel label lazily cached by GetSmallWindowChannelStr. A missing message makes every
 * string method return string.Empty.
 */
using UnityEngine;

public class ChatTeamChannelFactory : ChatChannelFactory
{
    private Color bg_spriteColor = new Color(0.015686275f, 0.78431374f, 0.43137255f); //FF 0.015686275f 0.78431374f 0.43137255f

    private Color bg_labelColor = new Color(0.05490196f, 0.9372549f, 0.57254905f); //FF 0.05490196f 0.9372549f 0.57254905f

    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        // The padding is eleven spaces, or nineteen when vipLevel is above zero.
        // GetStrInBoxColider repeats this rule, so keep the two identical.
        string tmpStr = @"           ";
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        // The content tag is appended to ": " inside one argument, so the content takes that
        // color.
        return TortaDorString.LinkString(tmpStr, "[f82b2b]", CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", TextData.GetText(1100085, chatItem.m_senderName), "[f6f5ff]", ": " + "[0eef92]", chatItem.m_content, GetChatVoiceSpaceStr(), "  ", "[a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        //前面要空几格
        string tmpStr2 = "";
        // Example: when chatItem.m_vipLv is 2 and the system type is set, each flag adds five
        // spaces, giving ten. When neither is set, nothing is added.
        if (chatItem.m_vipLv != 0)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        // The channel label and the content share one color tag, while the job and the bracketed
        // sender use their own tags.
        return TortaDorString.LinkString(tmpStr2, "[0eef92]", GetSmallWindowChannelStr(), "[f82b2b]", CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", ChatChannelFactory.BRACKETLEFT, chatItem.m_senderName, "[fabb25]", ChatChannelFactory.BRACKETRIGHT, ":[0eef92]", chatItem.m_content);
    }

    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        string tmpStr2 = "";
        if (chatItem.m_vipLv != 0)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        // The sender is formatted with text template 1100069 rather than the bracket constants,
        // and no color tags or content follow.
        return TortaDorString.LinkString(tmpStr2, GetSmallWindowChannelStr(), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100069, chatItem.m_senderName), ":");
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        string tmpStr = @"           ";
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        // This is the AssembleMsg prefix without its color tags, ending at ": ".
        return TortaDorString.LinkString(tmpStr, CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100085, chatItem.m_senderName), ": ");
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
            return;

        Transform txtTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");

        TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>().color = bg_spriteColor;
        txtTrans.GetComponent<UILabel>().color = bg_labelColor;

        // The label text 400787 is the same text wrapped by GetSmallWindowChannelStr.
        TortaDorUITools.SetLabel(txtTrans, TextData.GetText(400787));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        if (smallWindowChannelStr == string.Empty)
        {
            // The cache is filled once, while it still equals string.Empty, and is kept for later
            // calls on this instance.
            smallWindowChannelStr = TextData.GetText(1100069, TextData.GetText(400787));
        }

        return smallWindowChannelStr;
    }
}
