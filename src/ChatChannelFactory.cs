/*
 * Formats one chat message into NGUI color-tagged text for a single channel and lays out that chat
 * item's widgets around the text. It handles both the main chat list and a compact small window.
 * The abstract base keeps per-item state. Callers bind a message with SetChatItem, which derives
 * ownership, VIP level and horn visibility in that order. They also bind the item's root with
 * SetTrans and a measuring label with SetTestTrans, then call SetTransInfo or
 * SetTransInfoSmallWindow and read GetContentRowNum. Each subclass supplies the assembled text, a
 * colorless sender prefix for measuring, the channel tag and its colors; the base measures rows,
 * sizes colliders and places the VIP badge and voice-record widget.
 */
using UnityEngine;

public abstract class ChatChannelFactory
{
    /// <summary>
    /// Brackets that subclasses wrap around sender names and channel tags in the small-window text.
    /// </summary>
    protected static string BRACKETLEFT = "[";
    protected static string BRACKETRIGHT = "]";

    /// <summary>
    /// Local positions for the VIP badge in the main list; SetTransVIPPosition chooses among these
    /// three by horn visibility and ownership.
    /// </summary>
    private static Vector3 vip_normal = new Vector3(-307.81f, -11.6f, 0f);
    private static Vector3 vip_zudui = new Vector3(-274.54f, -11.6f, 0f);
    private static Vector3 vip_private_me_chat = new Vector3(-299.96f, -11.6f, 0f);
    /// <summary>
    /// Small-window badge positions; SetSmallWindowVIPPosition uses the second one whenever the
    /// horn is shown.
    /// </summary>
    private static Vector3 small_window_vip_pos_1 = new Vector3(-166.23f, -3.3f, 0f);
    private static Vector3 small_window_vip_pos_2 = new Vector3(-136.01f, -3.3f, 0f);
    /// <summary>
    /// SetTransInfoSmallWindow replaces every ASCII space in the assembled text with this
    /// character, before both measuring and rendering.
    /// </summary>
    public static readonly string no_breaking_space = "\u00A0";

    /// <summary>
    /// Small-window channel tag cache, filled by GetSmallWindowChannelStr on first use per factory
    /// instance; while it stays empty, each call recomputes it.
    /// </summary>
    protected string smallWindowChannelStr = string.Empty;

    /// <summary>
    /// Message bound by SetChatItem; while it is null, most methods return early or yield empty
    /// strings.
    /// </summary>
    protected CChatSys.ChatMessageItem chatItem;
    /// <summary>
    /// Root of the chat item's UI. SetTrans also caches its VIPRoot and record children into the
    /// next two fields.
    /// </summary>
    protected Transform chatTrans;
    protected Transform chatVIPTrans;
    protected Transform chatRecordTrans;
    /// <summary>
    /// Label used only to measure text size and row count, bound by SetTestTrans; the measuring
    /// helpers switch it active.
    /// </summary>
    protected Transform chatTestTrans;
    /// <summary>
    /// Set in SetChatItem: true only when the sender is the logged-in role and a recipient role
    /// object is present.
    /// </summary>
    protected bool isOwn;
    protected int vipLevel;
    protected bool isShowHorn;
    /// <summary>
    /// Row count from the last SetTransInfo or SetTransInfoSmallWindow call, including any extra
    /// row added for a voice record.
    /// </summary>
    protected int contentRowNum;

    /// <summary>
    /// Lays out one item in the main chat list; SetChatItem, SetTrans and SetTestTrans must have
    /// run first. It measures rows from the text with emotions replaced by spaces, then sets
    /// collider, background, horn, VIP badge, sender-name collider and record widget. Last, it
    /// renders the original text together with its spaced copy.
    /// </summary>
    public void SetTransInfo(int RowNumPixel, EmotionType emotionType)
    {
        string chatMsg = AssembleMsg();
        // The space-substituted copy is what gets measured for the row count; the original text
        // still goes to the final render.
        string chatMsgSpace = CChatSys.Instance.ReplaceEmotionBySpace(chatMsg, 28);
        // Colorless sender prefix, measured below to size the clickable sender-name collider.
        string senderNameStr = GetStrInBoxColider();

        // Rows are fixed here, before rendering, so GetContentRowNum is valid as soon as this
        // method returns.
        contentRowNum = CChatSys.Instance.computeMsgLabelNum(chatTestTrans, chatMsgSpace, RowNumPixel);

        SetTransBoxCollider();
        SetChatItemTransBG();
        SetTransHorn();

        // vip处理
        TortaDorUITools.SetVipTrans(TortaDorUITools.GetTrans(chatTrans, "VIPRoot"), vipLevel, true);
        
        // GetStrInBoxColider repeats AssembleMsg's leading padding, so the measured width covers
        // the padding plus the name as displayed.
        SetSenderNameBoxColliderSize(chatTrans, senderNameStr, chatTestTrans);

        // Runs after the VIP root is set up above; it only moves the badge, and subclasses may
        // override the placement rule.
        SetTransVIPPosition();
        // Shows, labels and resizes the record widget for voice messages and hides it for all
        // others.
        SetTransInfoType();

        CChatSys.Instance.ShowChatContent_ContainEmotion(chatTrans, chatMsg, chatMsgSpace, RowNumPixel, emotionType);
    }

    /// <summary>
    /// Small-window counterpart of SetTransInfo. It sets no item collider, background or
    /// sender-name collider. For voice messages it places the record widget right after the
    /// measured sender prefix, or on a new row when the prefix is too wide.
    /// </summary>
    public void SetTransInfoSmallWindow(int RowNumPixel, EmotionType emotionType)
    {
        string chatMsg = AssembleMsgSmallWindow();
        if (chatMsg.Contains(" ")) { chatMsg = chatMsg.Replace(" ", no_breaking_space); }
        string chatMsgSpace = CChatSys.Instance.ReplaceEmotionBySpace(chatMsg, RowNumPixel);

        contentRowNum = CChatSys.Instance.computeMsgLabelNum(chatTestTrans, chatMsgSpace, RowNumPixel);

        SetTransHorn();
        SetSmallWindowVIPPosition();
        SetTransInfoTypeSmallWindow();

        // Placement example: a prefix width of 100 gives x = -175.8 + 100 = -75.8 at y = -9.17. A
        // width of 193 or more moves the widget to a fixed spot below and adds a row.
        if (chatItem.m_type == (int)ChatInfoType.ChatIsRecordInfo)
        {
            string strInWidgetSmallWindow = GetStrInWidgetSmallWindow();
            // The prefix is GetStrInWidgetSmallWindow's colorless text, so color tags do not count
            // toward the width.
            Vector2 vec = GetSmallWindowSenderNameWidgetSize(strInWidgetSmallWindow, chatTestTrans);
            if (vec.x >= 193f)
            {
                chatRecordTrans.localPosition = new Vector3(-174.83f, -32, 0);
                // Counted so that callers of GetContentRowNum reserve height for the record widget
                // sitting on its own row.
                ++contentRowNum;
            }
            else
            {
                Vector3 v3 = Vector3.zero;
                v3.x = -175.8f + vec.x;
                v3.y = -9.17f;
                chatRecordTrans.localPosition = v3;
            }
        }

        CChatSys.Instance.ShowChatContent_ContainEmotion(chatTrans, chatMsg, chatMsgSpace, RowNumPixel, emotionType);
    }

    /// <summary>
    /// Call order matters: SetVipLevel reads isOwn, which SetIsOwn must compute first for this
    /// message.
    /// </summary>
    public void SetChatItem(CChatSys.ChatMessageItem chatItem)
    {
        this.chatItem = chatItem;
        SetIsOwn();
        SetVipLevel();
        SetIsShowHorn();
    }

    /// <summary>
    /// Looks up children by name once; SetTransInfo and its helpers depend on these cached
    /// references.
    /// </summary>
    public void SetTrans(Transform trans)
    {
        chatTrans = trans;
        chatVIPTrans = TortaDorUITools.GetTrans(chatTrans, "VIPRoot");
        chatRecordTrans = TortaDorUITools.GetTrans(chatTrans, "record");  
    }

    public void SetTestTrans(Transform testTrans)
    {
        chatTestTrans = testTrans;
    }

    public int GetContentRowNum()
    {
        return contentRowNum;
    }

    private void SetTransHorn()
    {
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(chatTrans, "horn"), isShowHorn);
    }

    #region set方法
    private void SetIsOwn()
    {
        if (CheckChatMessageItemIsNull())
        {
            isOwn = false;
            return;
        }

        // The account's RID is cast to int for the comparison with m_roleId; a null m_sendToRole
        // makes the item not own.
        isOwn = (chatItem.m_roleId == (int)CAccMgr.Instance.RID) && chatItem.m_sendToRole != null;
    }

    /// <summary>
    /// For own messages the badge shows the recipient role's VIP level; otherwise it shows the
    /// sender's m_vipLv.
    /// </summary>
    private void SetVipLevel()
    {
        if (CheckChatMessageItemIsNull())
        {
            isOwn = false;
            return;
        }

        if (isOwn)
        {
            vipLevel = chatItem.m_sendToRole.m_vipLevel;
            return;
        }

        vipLevel = chatItem.m_vipLv;
    }

    /// <summary>
    /// The horn shows only for World-type messages whose system type is not NormalType.
    /// </summary>
    private void SetIsShowHorn()
    {
        if (CheckChatMessageItemIsNull())
        {
            isShowHorn = false;
            return;
        }
        
        isShowHorn = (chatItem.m_chatType == ChatMessageType.World) && (chatItem.m_systemType != FormatContentType.NormalType);
    }

    /// <summary>
    /// Small-window record handling: the label reads voice_time followed by "s" (7 becomes "7s").
    /// Unlike the main list, the widget is not resized here.
    /// </summary>
    private void SetTransInfoTypeSmallWindow()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }
        if (CheckChatMessageItemIsNull())
        {
            return;
        }
        if (chatItem.m_type == (int)ChatInfoType.ChatIsRecordInfo)
        {
            TortaDorUITools.SetActive(chatRecordTrans, true);
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(chatRecordTrans, "txt"), chatItem.voice_time + "s");
        }
        else
        {
            TortaDorUITools.SetActive(chatRecordTrans, false);
        }
    }

    private void SetTransInfoType()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }
        if (CheckChatMessageItemIsNull())
        {
            return;
        }

        if (chatItem.m_type == (int)ChatInfoType.ChatIsRecordInfo)
        {
            TortaDorUITools.SetActive(chatRecordTrans, true);
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(chatRecordTrans, "txt"), chatItem.voice_time + "s");

            // Only the main list resizes the record widget to the voice length.
            SetRecordSize();
        }
        else
        {
            TortaDorUITools.SetActive(chatRecordTrans, false);
        }
    }

    /// <summary>
    /// Width grows 8 per second beyond the first. Example: voice_time 5 gives 50 + 4*8 = 82, so the
    /// sprite is 82x22 and the collider is centered at 41 with size 82x22. That makes it span local
    /// x 0 to 82.
    /// </summary>
    private void SetRecordSize()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }
        if (CheckChatMessageItemIsNull())
        {
            return;
        }

        UISprite recordUISprite = chatRecordTrans.GetComponent<UISprite>();
        BoxCollider recordBoxCollider = chatRecordTrans.GetComponent<BoxCollider>();

        int len = 50 + (chatItem.voice_time - 1) * 8;
        recordUISprite.SetDimensions(len, 22);
        recordBoxCollider.center = new Vector3(len / 2f, 0, 0);
        recordBoxCollider.size = new Vector3(len, 22f, 1f);
    }
    #endregion

    #region call方法
    /// <summary>
    /// Hour and minute are zero-padded by hand, so 9:05 becomes "(09:05)" and 14:30 becomes
    /// "(14:30)".
    /// </summary>
    protected string GetTimeStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }
        return TortaDorString.LinkString("(", (chatItem.m_recTime.Hour < 10) ? "0" : string.Empty, chatItem.m_recTime.Hour, ":", (chatItem.m_recTime.Minute < 10) ? "0" : string.Empty, chatItem.m_recTime.Minute, ")");
    }
    /// <summary>
    /// Trailing spaces for voice messages, appended to the text so it reserves room for the record
    /// widget. The count is 10 + t + t/2 with integer division: voice_time 5 gives 10 + 5 + 2 = 17
    /// spaces, and 0 gives 10. Non-record messages get an empty string.
    /// </summary>
    protected string GetChatVoiceSpaceStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }
        if (chatItem.m_type == (int)ChatInfoType.ChatIsRecordInfo)
        {
            int len = 10 + chatItem.voice_time + (chatItem.voice_time / 2);
            string[] sArray = new string[len];

            for (int i = 0; i < len; ++i)
            {
                sArray[i] = " ";
            }
            return TortaDorString.LinkString(sArray);
        }
        else
        {
            return "";
        }
    }
    #endregion

    #region check方法
    /// <summary>
    /// Null guards used at the top of most methods, so calls made before binding do nothing instead
    /// of failing.
    /// </summary>
    protected bool CheckChatMessageItemIsNull()
    {
        if (chatItem == null)
        {
            return true;
        }

        return false;
    }

    protected bool CheckChatTransIsNull()
    {
        if (chatTrans == null)
        {
            return true;
        }

        return false;
    }

    protected bool CheckChatTestTransIsNull()
    {
        if (chatTestTrans == null)
        {
            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Per-channel hooks. AssembleMsg and AssembleMsgSmallWindow build the rendered text.
    /// GetStrInBoxColider and GetStrInWidgetSmallWindow build the colorless prefixes that get
    /// measured. The other two set the item's channel label and tag.
    /// </summary>
    public abstract string AssembleMsg();
    public abstract string AssembleMsgSmallWindow();
    public abstract string GetStrInBoxColider();
    public abstract void SetChatItemTransBG();
    public abstract string GetSmallWindowChannelStr();
    public abstract string GetStrInWidgetSmallWindow();

    /// <summary>
    /// Measuring relies on NGUIText's static state. UpdateNGUIText loads the test label's font
    /// settings, which WrapText and CalculatePrintedSize then use. Without a UILabel, the
    /// measurement uses whatever settings NGUIText last held. An empty string disables the
    /// collider; the widget width is set in both cases.
    /// </summary>
    protected void SetSenderNameBoxColliderSize(Transform trans, string lenStr, Transform testTrans)
    {
        TortaDorUITools.SetActive(testTrans, true);
        UILabel testTransLabel = testTrans.GetComponent<UILabel>();
        if (testTransLabel != null)
        {
            testTransLabel.text = lenStr;
            testTransLabel.UpdateNGUIText();
        }

        string finalString;
        NGUIText.WrapText(lenStr, out finalString, true);
        Vector2 vec = NGUIText.CalculatePrintedSize(finalString);

        BoxCollider senderBoxCollider = TortaDorUITools.GetTrans(trans, "btn_sender_name").GetComponent<BoxCollider>();
        UIWidget senderUIWidget = TortaDorUITools.GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>();
        if (lenStr.Length <= 0)
        {
            senderBoxCollider.enabled = false;
        }
        else
        {
            senderBoxCollider.enabled = true;
            // Centering at half the width makes the box span local x from 0 to the printed width,
            // with the printed height.
            senderBoxCollider.center = new Vector3(vec.x / 2, 0, 0);
            senderBoxCollider.size = new Vector3(vec.x, vec.y, 1f);
        }
        senderUIWidget.width = (int)vec.x;
    }

    /// <summary>
    /// Same measuring sequence as SetSenderNameBoxColliderSize, but returns the printed size
    /// instead of applying it.
    /// </summary>
    protected Vector2 GetSmallWindowSenderNameWidgetSize(string lenStr, Transform testTrans)
    {
        TortaDorUITools.SetActive(testTrans, true);
        UILabel testTransLabel = testTrans.GetComponent<UILabel>();
        if (testTransLabel != null)
        {
            testTransLabel.text = lenStr;
            testTransLabel.UpdateNGUIText();
        }

        string finalString;
        NGUIText.WrapText(lenStr, out finalString, true);
        return NGUIText.CalculatePrintedSize(finalString);
    }

    /// <summary>
    /// Unlike the main list, this places the badge whatever the VIP level is; the horn flag alone
    /// decides the slot.
    /// </summary>
    private void SetSmallWindowVIPPosition()
    {
        if (CheckChatMessageItemIsNull())
        {
            return;
        }

        if (CheckChatTransIsNull())
        {
            return;
        }

        if (isShowHorn)
        {
            chatVIPTrans.localPosition = small_window_vip_pos_2;
        }
        else
        {
            chatVIPTrans.localPosition = small_window_vip_pos_1;
        }
    }

    /// <summary>
    /// The root collider is enabled only for messages whose system type is not NormalType. The
    /// private channel overrides this to leave it untouched.
    /// </summary>
    protected virtual void SetTransBoxCollider()
    {
        if (CheckChatMessageItemIsNull())
        {
            return;
        }
        if (CheckChatTransIsNull())
        {
            return;
        }
        if (chatItem.m_systemType == FormatContentType.NormalType)
        {
            chatTrans.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            chatTrans.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Moves the badge only when vipLevel &gt; 0. The horn takes precedence over ownership; with no
    /// VIP, the badge keeps its previous position.
    /// </summary>
    protected virtual void SetTransVIPPosition()
    {
        if (CheckChatMessageItemIsNull())
        {
            return;
        }
        if (CheckChatTransIsNull())
        {
            return;
        }

        if (vipLevel > 0)
        {
            if (isShowHorn)
            {
                chatVIPTrans.localPosition = vip_zudui;
            }
            else
            {
                if (isOwn)
                {
                    chatVIPTrans.localPosition = vip_private_me_chat;
                }
                else
                {
                    chatVIPTrans.localPosition = vip_normal;
                }
            }
        }
    }
}

/// <summary>
/// Command channel: the sender name passes through text 1100085, followed by content, voice padding
/// and time.
/// </summary>
public class ChatCommandChannelFactory : ChatChannelFactory
{
    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }
        // Main-list indent is a fixed run of spaces plus a further run for VIP senders;
        // GetStrInBoxColider repeats the same runs.
        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }

        return TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_senderName }), "[f6f5ff]", ": [af3ffe]", chatItem.m_content, GetChatVoiceSpaceStr(), "  [a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        // Small-window padding checks chatItem.m_vipLv directly rather than vipLevel. It adds one
        // run for VIP senders and another for non-NormalType messages. GetStrInWidgetSmallWindow
        // builds the same padding.
        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = "     ";
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        return TortaDorString.LinkString(vipStr, "[f9f8ec]", GetSmallWindowChannelStr(), "[f82b2b]", CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", BRACKETLEFT, chatItem.m_senderName, "[fabb25]", BRACKETRIGHT, ":", "[f9f8ec]", chatItem.m_content);
    }

    /// <summary>
    /// Colorless counterpart of the small-window text, measured to place the record widget; here
    /// the name passes through text 1100069 instead of brackets.
    /// </summary>
    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = "     ";
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        return TortaDorString.LinkString(vipStr, GetSmallWindowChannelStr(), CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100069, new string[] { chatItem.m_senderName }), ":"); 
    }

    /// <summary>
    /// Colorless copy of AssembleMsg up to the ": " after the name, so the measured collider
    /// matches the displayed prefix.
    /// </summary>
    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }
        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }
        return TortaDorString.LinkString(vipStr, TextData.GetText(1100085, new string[] { chatItem.m_senderName }), ": ");
    }

    /// <summary>
    /// Colors the channel icon and label and sets the label text. Every subclass follows this
    /// pattern with its own colors and text id.
    /// </summary>
    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }

        Transform typeTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");
        UISprite uiSprite = TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>();
        UILabel uiLabel = typeTrans.GetComponent<UILabel>();
        uiSprite.color = bg_spriteColor;
        uiLabel.color = bg_labelColor;
        TortaDorUITools.SetLabel(typeTrans, TextData.GetText(1100046));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        // Cached per instance, so a reused factory keeps the same tag for every message it
        // formats.
        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, new string[] { TextData.GetText(1100046) });
        }
        return smallWindowChannelStr;
    }

    private Color bg_spriteColor = new Color(0.09019608f, 0.6431373f, 0.14117648f);
    private Color bg_labelColor = new Color(0.09803922f, 0.83137256f, 0.16862746f);
}

/// <summary>
/// Country channel: inserts the country job string before the sender in the main text, the measured
/// prefix and the small window.
/// </summary>
public class ChatCountryChannelFactory : ChatChannelFactory
{
    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }

        return TortaDorString.LinkString(vipStr, CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_senderName }), "[f6f5ff]", ": [fdf604]", chatItem.m_content, GetChatVoiceSpaceStr(), "  [a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        return TortaDorString.LinkString(vipStr, "[fdf604]", GetSmallWindowChannelStr(), "[f82b2b]", CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), "[fabb25]", BRACKETLEFT, chatItem.m_senderName, "[fabb25]", BRACKETRIGHT, ":[fdf604]", chatItem.m_content);
    }

    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = "     ";
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        return TortaDorString.LinkString(vipStr, GetSmallWindowChannelStr(), CCountrySys.Instance.GetCountryShortName(chatItem.m_country), CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100069, new string[] { chatItem.m_senderName }), ":"); 
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }
        // The job string is included here too, so the collider width covers it just as the
        // displayed text does.
        return TortaDorString.LinkString(vipStr, CChatSys.Instance.GetChatWindowJobStr(chatItem.m_countryJob), TextData.GetText(1100085, new string[] { chatItem.m_senderName }), ": ");
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }

        Transform typeTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");
        UISprite uiSprite = TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>();
        UILabel uiLabel = typeTrans.GetComponent<UILabel>();
        uiSprite.color = bg_spriteColor;
        uiLabel.color = bg_labelColor;
        TortaDorUITools.SetLabel(typeTrans, TextData.GetText(1100045));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, new string[] { TextData.GetText(1100045) });
        }
        return smallWindowChannelStr;
    }

    private Color bg_spriteColor = new Color(1f, 0.87058824f, 0f);
    private Color bg_labelColor = new Color(0.99215686f, 0.9647059f, 0.015686275f);
}

/// <summary>
/// Host channel: Only_Text messages show only the content, with no sender, voice padding or time.
/// </summary>
public class ChatHostChannelFactory : ChatChannelFactory
{
    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }

        if (chatItem.m_type == (int)ChatInfoType.Only_Text)
        {
            return TortaDorString.LinkString(vipStr, "[af3ffe]", chatItem.m_content);
        }
        else
        {
            return TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_senderName }), "[f6f5ff]", ": [af3ffe]", chatItem.m_content, GetChatVoiceSpaceStr(), "  [a1a1a1]", GetTimeStr());
        }
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        // Only_Text messages also drop the bracketed sender in the small window.
        if (chatItem.m_type == (int)ChatInfoType.Only_Text)
        {
            return TortaDorString.LinkString(vipStr, "[af3ffe]", GetSmallWindowChannelStr(), "[f9f8ec]", chatItem.m_content);
        }
        else
        {
            return TortaDorString.LinkString(vipStr, "[af3ffe]", GetSmallWindowChannelStr(), "[fabb25]", BRACKETLEFT, chatItem.m_senderName, "[fabb25]", BRACKETRIGHT, ":[af3ffe]", chatItem.m_content);
        }
    }

    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }
        return TortaDorString.LinkString(vipStr, GetSmallWindowChannelStr(), TextData.GetText(1100069, new string[] { chatItem.m_senderName }), ":"); 
    }

    public override string GetStrInBoxColider()
    {
        // An empty prefix for Only_Text leads SetSenderNameBoxColliderSize to disable the
        // sender-name collider.
        if (CheckChatMessageItemIsNull() || chatItem.m_type == (int)ChatInfoType.Only_Text)
        {
            return string.Empty;
        }
        string vipStr = TortaDorString.LinkString("           ");
        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }
        return TortaDorString.LinkString(vipStr, TextData.GetText(1100085, new string[] { chatItem.m_senderName }), ": ");
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }
        Transform typeTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");
        UISprite uiSprite = TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>();
        UILabel uiLabel = typeTrans.GetComponent<UILabel>();
        uiSprite.color = bg_spriteColor;
        uiLabel.color = bg_labelColor;
        TortaDorUITools.SetLabel(typeTrans, TextData.GetText(2000153));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, new string[] { TextData.GetText(2000153) });
        }
        return smallWindowChannelStr;
    }

    private Color bg_spriteColor = new Color(0.53333336f, 0.16470589f, 0.7921569f);
    private Color bg_labelColor = new Color(0.6862745f, 0.24705882f, 0.99607843f);
}

/// <summary>
/// Private channel: own messages name the recipient (m_sendToRole) with text 400013 in front, and
/// other messages name the sender. The same wording rules apply to GetStrInBoxColider.
/// </summary>
public class ChatPrivateChannelFactory : ChatChannelFactory
{
    public override string AssembleMsg()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = TortaDorString.LinkString("           ");
        if (isOwn)
        {
            vipStr = TortaDorString.LinkString(vipStr, "[d1ddec]", TextData.GetText(400013));
        }

        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }

        if (isOwn)
        {
            // Word order depends on the client language: idn leaves out text 400008, tl puts it
            // before the name, and all others put it after.
            if (LocalSys.Instance.Language == EnumLocalLanguage.idn)
            {
                vipStr = TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_sendToRole.m_roleName }), "[d1ddec]", "", " [19d42b]");
            }
            else if (LocalSys.Instance.Language == EnumLocalLanguage.tl)
            {
                vipStr = TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(400008), "[d1ddec]", TextData.GetText(1100085, new string[] { chatItem.m_sendToRole.m_roleName }), " [19d42b]");
            }
            else
            {
                vipStr = TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_sendToRole.m_roleName }), "[d1ddec]", TextData.GetText(400008), " [19d42b]");
            }
        }
        else
        {
            vipStr = TortaDorString.LinkString(vipStr, "[fabb25]", TextData.GetText(1100085, new string[] { chatItem.m_senderName }), "[d1ddec] ", TextData.GetText(400008), " [19d42b]");
        }

        return TortaDorString.LinkString(vipStr, chatItem.m_content, GetChatVoiceSpaceStr(), "  [a1a1a1]", GetTimeStr());
    }

    public override string AssembleMsgSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        // The small-window tag comes from text 400017 in brackets here rather than from
        // GetSmallWindowChannelStr.
        return TortaDorString.LinkString(vipStr, "[0eef48]", BRACKETLEFT, TextData.GetText(400017), BRACKETRIGHT, "[fabb25]", BRACKETLEFT, chatItem.m_senderName, "[fabb25]", BRACKETRIGHT, ":", "[0eef48]", chatItem.m_content);
    }

    public override string GetStrInWidgetSmallWindow()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        string vipStr = "";
        if (chatItem.m_vipLv != 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }

        if (chatItem.m_systemType != FormatContentType.NormalType)
        {
            vipStr = TortaDorString.LinkString(vipStr, "     ");
        }
        // Text 60 takes the tag and the sender name as two arguments for the measured prefix.
        return TortaDorString.LinkString(vipStr, TextData.GetText(60, new string[] { TextData.GetText(400017), chatItem.m_senderName }), ":"); 
    }

    public override string GetStrInBoxColider()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }
        string vipStr = TortaDorString.LinkString("           ");

        // Own messages add two spaces before text 400013 here, where AssembleMsg has a color tag
        // at that point.
        if (isOwn)
        {
            vipStr = TortaDorString.LinkString(vipStr, "  ", TextData.GetText(400013));
        }

        if (vipLevel > 0)
        {
            vipStr = TortaDorString.LinkString(vipStr, "        ");
        }

        if (isOwn)
        {
            vipStr = TortaDorString.LinkString(vipStr, TextData.GetText(1100085, new string[] { chatItem.m_sendToRole.m_roleName }), TextData.GetText(400008), " ");
        }
        else
        {
            vipStr = TortaDorString.LinkString(vipStr, TextData.GetText(1100085, new string[] { chatItem.m_senderName }), " ", TextData.GetText(400008), " ");
        }

        return vipStr;
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }
        Transform typeTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");
        UISprite uiSprite = TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>();
        UILabel uiLabel = typeTrans.GetComponent<UILabel>();
        uiSprite.color = bg_spriteColor;
        uiLabel.color = bg_labelColor;
        TortaDorUITools.SetLabel(typeTrans, TextData.GetText(400017));
    }

    /// <summary>
    /// Leaves the root collider's enabled state as the prefab or a previous layout left it.
    /// </summary>
    protected override void SetTransBoxCollider()
    {
        return;
    }
        
    /// <summary>
    /// The rule depends on the chat system's current chat type, not the message's. World defers to
    /// the base rules; otherwise any VIP sender, own or not, gets private_item_me. A vipLevel of 0
    /// leaves the badge where it is.
    /// </summary>
    protected override void SetTransVIPPosition()
    {
        if (CChatSys.Instance.GetCurChatType() == ChatMessageType.World)
        {
            base.SetTransVIPPosition();
        }
        else if (vipLevel > 0)
        {
            chatVIPTrans.localPosition = private_item_me;
        }
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        if (smallWindowChannelStr == string.Empty)
        {
            smallWindowChannelStr = TextData.GetText(1100069, new string[] { TextData.GetText(400017) });
        }
        return smallWindowChannelStr;
    }

    private Color bg_spriteColor = new Color(0.09019608f, 0.6431373f, 0.14117648f);
    private Color bg_labelColor = new Color(0.09803922f, 0.83137256f, 0.16862746f);
    private Vector3 private_item_me = new Vector3(-100.88f, -13.4f, 0f);
    private Vector3 private_item_normal = new Vector3(-135.8f, -11.6f, 0f);
}

/// <summary>
/// Every message string is empty here, so both views render no text and the sender-name collider is
/// disabled. Only the channel label and the small-window tag carry content.
/// </summary>
public class ChatRTPVPRoomChannelFactory : ChatChannelFactory
{
    public override string AssembleMsg()
    {
        return string.Empty;
    }

    public override string AssembleMsgSmallWindow()
    {
        return string.Empty;
    }

    public override string GetStrInBoxColider()
    {
        return string.Empty;
    }

    public override string GetStrInWidgetSmallWindow()
    {
        return string.Empty;
    }

    public override void SetChatItemTransBG()
    {
        if (CheckChatTransIsNull())
        {
            return;
        }

        Transform typeTrans = TortaDorUITools.GetTrans(chatTrans, "txt_type");
        UISprite uiSprite = TortaDorUITools.GetTrans(chatTrans, "ico").GetComponent<UISprite>();
        UILabel uiLabel = typeTrans.GetComponent<UILabel>();
        uiSprite.color = bg_spriteColor;
        uiLabel.color = bg_labelColor;
        TortaDorUITools.SetLabel(typeTrans, TextData.GetText(182139));
    }

    public override string GetSmallWindowChannelStr()
    {
        if (CheckChatMessageItemIsNull())
        {
            return string.Empty;
        }

        if (smallWindowChannelStr == string.Empty)
        {
            // The tag exists even though AssembleMsgSmallWindow does not use it.
            smallWindowChannelStr = TextData.GetText(1100069, new string[] { TextData.GetText(182139) });
        }
        return smallWindowChannelStr;
    }

    private Color bg_spriteColor = new Color(0.8980392f, 0.54901963f, 0.19607843f, 0.49019608f);
    private Color bg_labelColor = new Color(0.8980392f, 0.54901963f, 0.19607843f);
}
