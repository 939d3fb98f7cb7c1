/*
 * Formats system-channel messages, which show no sender. The full-window line is fixed padding,
 * the content, voice spacing and time. The small-window line is VIP/system padding, the cached
 * channel label and the content. Both box and widget prefix methods return empty strings.
 * SetChatItemTransBG colors the item's icon and label and sets the label to text 400014.
 */
using UnityEngine;

public class ChatSysChannelFactory : ChatChannelFactory
{
    private Color bg_spriteColor = new Color(0.6784314f, 0.7254902f, 0.78039217f); //FF 0.6784314f 0.7254902f 0.78039217f

    private Color bg_labelColor = new Color(0.81960785f, 0.8666667f, 0.9254902f); //FF 0.81960785f 0.8666667f 0.9254902f

    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;
        // Twelve fixed spaces are used here. Unlike the other channels' AssembleMsg, there is no
        // vipLevel check and no job or sender segment.
        return TortaDorString.LinkString("            ", chatItem.m_content, GetChatVoiceSpaceStr(), "  ", "[a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        //前面要空几格
        string tmpStr2 = "";
        if (chatItem.m_vipLv != 0)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        if (chatItem.m_systemType != CHAT_SYSTEM_TYPE.CHAT_SYSTEM_NONE)
            tmpStr2 = TortaDorString.LinkString(tmpStr2, "     ");

        // No color tags are inserted, so the label's own color applies to both the channel label
        // and the content.
        return TortaDorString.LinkString(tmpStr2, GetSmallWindowChannelStr(), chatItem.m_content);
    }


    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        // This returns empty whether or not a message is set, so callers receive no prefix text
        // for this channel.
        return string.Empty;
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        return string.Empty;
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
            return;

        Transform txtTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");

        TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>().color = bg_spriteColor;
        txtTrans.GetComponent<UILabel>().color = bg_labelColor;

        TortaDorUITools.SetLabel(txtTrans, TextData.GetText(400014));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
            return string.Empty;

        // The label is built once per instance, on the first call that finds the cache equal to
        // string.Empty. AssembleMsgSmallWindow then reuses it.
        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, TextData.GetText(400014));
        }

        return smallWindowChannelStr;
    }
}
