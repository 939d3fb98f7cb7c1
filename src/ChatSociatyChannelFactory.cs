/*
 * Builds the display strings for one chat channel's messages and styles the channel tag on a chat
 * list item. AssembleMsg gives the full-window line. GetStrInBoxColider gives the same leading
 * padding, job and sender text, but with no color tags, content or time. AssembleMsgSmallWindow
 * and GetStrInWidgetSmallWindow form a similar pair for the small window, and both take the
 * channel label cached by GetSmallWindowChannelStr. Every string method returns string.Empty when
 * CheckChatMessageItemIsNull reports no message.
 */
using UnityEngine;

public class ChatSociatyChannelFactory : ChatChannelFactory
{
    private Color bg_spriteColor = new Color(0.000f, 0.514f, 0.788f);

    private Color bg_labelColor = new Color(0.055f, 0.678f, 0.937f);

    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        // The padding starts at eleven spaces and grows to nineteen when vipLevel is above zero.
        // GetStrInBoxColider builds the same prefix, so the two must change together.
        string tmpStr = @"           ";
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        return TortaDorString.LinkString(tmpStr, "[f82b2b]", CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", TextData.GetText(1100085, chatItem.m_senderName), "[f6f5ff]", ": " + "[0eadef]", chatItem.m_content, GetChatVoiceSpaceStr(), "  ", "[a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        //前面要空几格
        string tmpStr2 = "";
        // Each set flag adds five spaces, so a VIP message with a system type gets ten. This reads
        // chatItem.m_vipLv, whereas AssembleMsg reads vipLevel.
        if (chatItem.m_vipLv != 0)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        return TortaDorString.LinkString(tmpStr2, "[0eadef]", GetSmallWindowChannelStr(), "[f82b2b]", CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", ChatChannelFactory.BRACKETLEFT, chatItem.m_senderName, "[fabb25]", ChatChannelFactory.BRACKETRIGHT, ":", "[0eadef]", chatItem.m_content);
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


        // The padding matches the small-window message, but the sender is wrapped by text template
        // 1100069 instead of the bracket constants. No tags or content are added.
        return TortaDorString.LinkString(tmpStr2, GetSmallWindowChannelStr(), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100069, chatItem.m_senderName), ":");
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        string tmpStr = @"           ";
        if (vipLevel > 0)
            tmpStr = TortaDorString.LinkString(tmpStr, "        ");

        return TortaDorString.LinkString(tmpStr, CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100085, chatItem.m_senderName), ": ");
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
            return;

        Transform txtTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");

        // The "ico" sprite and the "txt_type" label found under chatTrans are recolored. The label
        // is then set to text 400016, the same text GetSmallWindowChannelStr wraps.
        TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>().color = bg_spriteColor;
        txtTrans.GetComponent<UILabel>().color = bg_labelColor;

        TortaDorUITools.SetLabel(txtTrans, TextData.GetText(400016));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        // The cache is refilled only while it equals string.Empty. The lookup therefore runs once
        // per instance unless it keeps producing an empty string.
        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, TextData.GetText(400016));
        }

        return smallWindowChannelStr;
    }
}
