/*
 * Formats world-channel messages, which may come from a player or carry a system type. For each
 * output, a system message replaces the country and job segment with spaces or a channel-name
 * label. AssembleMsg and GetStrInBoxColider share padding, country, job and sender text. The two
 * small-window methods build a prefix from VIP/system padding, then either the template-wrapped
 * channel name or the cached channel label, country, job and sender. A missing message yields
 * string.Empty.
 */
using UnityEngine;

public class ChatWorldChannelFacotry : ChatChannelFactory
{
    private Color bg_spriteColor = new Color(0.6784314f, 0.7254902f, 0.78039217f); //FF 0.6784314f 0.7254902f 0.78039217f

    private Color bg_labelColor = new Color(0.81960785f, 0.8666667f, 0.9254902f); //FF 0.81960785f 0.8666667f 0.9254902f

    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        string tmpStr = @"           ";
        // Eleven spaces, plus eight when vipLevel is above zero, come before the branch below.
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        // A system message gets six more spaces instead of the country short name and job. For
        // example, a VIP system message ends with 25 spaces before the sender.
        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
        {
            tmpStr = TortaDorString.LinkString(tmpStr, "      ");
        }
        else
        {
            tmpStr = TortaDorString.LinkString(tmpStr, "[f82b2b]", CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob));
        }
        // No tag precedes the content here, so it keeps the color set by the tag in front of ": ".
        return TortaDorString.LinkString(tmpStr, "[fabb25]", TextData.GetText(1100085, chatItem.m_senderName), "[f6f5ff]", ": ", chatItem.m_content, GetChatVoiceSpaceStr(), "  ", "[a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        //前面要空几格
        string tmpStr2 = "";
        if (chatItem.m_vipLv != 0)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        // In this method the system flag adds six spaces; GetStrInWidgetSmallWindow adds five for
        // the same flag. Example: a VIP system message gets eleven spaces here and ten there.
        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "      ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
        {
            // System messages show template 1100085 applied to this channel's name text 400015,
            // then the sender without brackets. Other messages show the cached channel label,
            // country short name, job and bracketed sender.
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "[f9f8ec]", TextData.GetText(1100085, TextData.GetText(400015)), "[fabb25]", chatItem.m_senderName, ":", "[f9f8ec]");
        }
        else
        {
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "[f9f8ec]", GetSmallWindowChannelStr(), "[f82b2b]", CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", ChatChannelFactory.BRACKETLEFT, chatItem.m_senderName, "[fabb25]", ChatChannelFactory.BRACKETRIGHT, ":", "[f9f8ec]");
        }



        // Each branch ends its prefix with a color tag, and the content takes that color.
        return TortaDorString.LinkString(tmpStr2, chatItem.m_content);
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

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
        {
            // This branch has no trailing colon, while the other branch ends with one.
            tmpStr2 = TortaDorString.LinkString(tmpStr2, TextData.GetText(1100085, TextData.GetText(400015)), chatItem.m_senderName);
        }
        else
        {
            tmpStr2 = TortaDorString.LinkString(tmpStr2, GetSmallWindowChannelStr(), CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100069, chatItem.m_senderName), ":");
        }

        return tmpStr2;
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        string tmpStr = @"           ";
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
        {
            // The same six-space substitution as AssembleMsg keeps the box prefix matching that
            // line's text.
            tmpStr = TortaDorString.LinkString(tmpStr, "      ");
        }
        else
        {
            tmpStr = TortaDorString.LinkString(tmpStr, CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob));
        }
        return TortaDorString.LinkString(tmpStr, TextData.GetText(1100085, chatItem.m_senderName), ": ");
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
            return;

        Transform txtTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");

        TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>().color = bg_spriteColor;
        txtTrans.GetComponent<UILabel>().color = bg_labelColor;

        // Text 400015 is used both here and in the small-window system label.
        TortaDorUITools.SetLabel(txtTrans, TextData.GetText(400015));
    }
    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        if (smallWindowChannelStr == string.Empty)
        {
            // The cache is built on the first call that finds it equal to string.Empty. It is not
            // built for system messages in AssembleMsgSmallWindow, which never call this method.
            smallWindowChannelStr = TextData.GetText(1100069, TextData.GetText(400015));
        }

        return smallWindowChannelStr;
    }
}
