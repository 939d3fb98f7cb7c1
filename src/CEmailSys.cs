using System;
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// 邮件系统: the player's mails as the server sent them at login, which one is open, which are
/// still unread (the red point), and the mail texts with their parameters filled in.
/// </summary>
public class CEmailSys : ISystem
{
    public static CEmailSys Instance = null;

    /// <summary>
    /// One mail.
    /// </summary>
    public class CEmailItem
    {
        public int m_mailId;
        // Sent at (Unix seconds).
        public long m_time;
        // Row of ResEmailList with the mail's sender, title and body.
        public int m_textId;
        // 0 unread, 1 read.
        public int m_isReaded;
        // Fills the {0}, {1}... of the mail's text.
        public List<string> m_selectParaList = new List<string>();
        // Attached items, diamonds and gold included.
        public List<mailitems> m_dropItemList = new List<mailitems>();
        // Read at (Unix seconds), 0 when not yet.
        public long m_readTime;
        public int m_type;
        public long m_senderId;
        // The attached diamonds and gold, or null.
        public mailitems m_diamond;
        public mailitems m_coin;
    }

    public const int DIAMOND_ITEM_ID = 100030;
    public const int COIN_ITEM_ID = 100000;

    private Dictionary<int, CEmailItem> m_emailDic = new Dictionary<int, CEmailItem>();
    private List<int> m_emailIdList = new List<int>();
    // Mails not yet read.
    private List<int> m_unreadIdList = new List<int>();
    private int m_selectEmailId = 0;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    public override void Reset()
    {
        base.Reset();
        m_emailDic.Clear();
        m_emailIdList.Clear();
        m_unreadIdList.Clear();
        m_selectEmailId = 0;
    }

    /// <summary>
    /// Keeps the mails of the server's reply (replacing those held).
    /// </summary>
    public void saveNetData(SCMailInfoRsp rsp)
    {
        m_emailDic.Clear();
        m_emailIdList.Clear();
        m_unreadIdList.Clear();
        if (rsp == null)
        {
            return;
        }

        for (int i = 0; i < rsp.mails.Count; ++i)
        {
            MailInfo info = rsp.mails[i];
            CEmailItem item = new CEmailItem();
            item.m_mailId = info.mail_id;
            item.m_time = info.datesec;
            item.m_textId = info.textid;
            item.m_isReaded = info.isreaded;
            item.m_selectParaList.AddRange(info.str_list);
            item.m_dropItemList.AddRange(info.rewarditems);
            item.m_readTime = info.readtime;
            item.m_type = info.type;
            item.m_senderId = info.sender;
            for (int j = 0; j < info.rewarditems.Count; ++j)
            {
                if (info.rewarditems[j].id == DIAMOND_ITEM_ID)
                {
                    item.m_diamond = info.rewarditems[j];
                }
                else if (info.rewarditems[j].id == COIN_ITEM_ID)
                {
                    item.m_coin = info.rewarditems[j];
                }
            }

            m_emailDic[item.m_mailId] = item;
            if (!m_emailIdList.Contains(item.m_mailId))
            {
                m_emailIdList.Add(item.m_mailId);
            }
            if (item.m_isReaded == 0 && !m_unreadIdList.Contains(item.m_mailId))
            {
                m_unreadIdList.Add(item.m_mailId);
            }
        }
        SortEmailIdList();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_EmailNewMsg, checkRedPoint());
    }

    /// <summary>
    /// Unread mails first, then the newest first.
    /// </summary>
    public void SortEmailIdList()
    {
        m_emailIdList.Sort(delegate(int a, int b)
        {
            CEmailItem ea = m_emailDic[a];
            CEmailItem eb = m_emailDic[b];
            if (ea.m_isReaded != eb.m_isReaded)
            {
                return ea.m_isReaded.CompareTo(eb.m_isReaded);
            }
            if (ea.m_time != eb.m_time)
            {
                return eb.m_time.CompareTo(ea.m_time);
            }
            return eb.m_mailId.CompareTo(ea.m_mailId);
        });
    }

    /// <summary>
    /// Whether any mail is unread.
    /// </summary>
    public bool checkRedPoint()
    {
        return m_unreadIdList.Count > 0;
    }

    public int getEmailCount()
    {
        return m_emailIdList.Count;
    }

    public List<int> getEmailIdList()
    {
        return m_emailIdList;
    }

    public CEmailItem getSingleEmailById(int mailId)
    {
        CEmailItem item;
        m_emailDic.TryGetValue(mailId, out item);
        return item;
    }

    public void setSelectEmailId(int mailId)
    {
        m_selectEmailId = mailId;
    }

    public int getSelectEmailId()
    {
        return m_selectEmailId;
    }

    public CEmailItem getSelectEmailItem()
    {
        return getSingleEmailById(m_selectEmailId);
    }

    /// <summary>
    /// Marks a mail read (isReaded 1) or unread; the first read keeps the time it was read.
    /// </summary>
    public void updateSingleEmailById(int mailId, int isReaded)
    {
        CEmailItem item = getSingleEmailById(mailId);
        if (item == null)
        {
            return;
        }
        item.m_isReaded = isReaded;
        if (isReaded != 0 && item.m_readTime == 0)
        {
            item.m_readTime = TimerSys.Instance.GetCurrentDateTimeLong();
        }
    }

    /// <summary>
    /// Takes a mail off the unread ones.
    /// </summary>
    public void removeReadEmailId(int mailId)
    {
        m_unreadIdList.Remove(mailId);
    }

    /// <summary>
    /// The mail text textId with {0}, {1}... in its sender, title and body replaced by paraList.
    /// </summary>
    public ResEmailItem GetEmailTextTitle(int textId, List<string> paraList)
    {
        ResEmailItem res = ResourceSys.Instance.GetEntry<ResEmailList>(textId) as ResEmailItem;
        ResEmailItem filledEmail = new ResEmailItem();
        if (res == null)
        {
            filledEmail.ID = textId;
            filledEmail.name = "";
            filledEmail.title = "";
            filledEmail.content = "";
            return filledEmail;
        }
        filledEmail.ID = res.ID;
        filledEmail.day = res.day;
        filledEmail.name = FillParam(res.name, paraList);
        filledEmail.title = FillParam(res.title, paraList);
        filledEmail.content = FillParam(res.content, paraList);
        return filledEmail;
    }

    private static string FillParam(string str, List<string> paraList)
    {
        if (string.IsNullOrEmpty(str) || paraList == null)
        {
            return str;
        }
        for (int i = 0; i < paraList.Count; ++i)
        {
            str = str.Replace("{" + i + "}", paraList[i]);
        }
        return str;
    }

    /// <summary>
    /// A table text with its written line breaks ("\n" as two characters) made real.
    /// </summary>
    public string TransfernText(string str)
    {
        if (str == null)
        {
            return "";
        }
        return str.Replace("\\n", "\n");
    }

    /// <summary>
    /// A Unix time as the server's date, "yyyy-MM-dd".
    /// </summary>
    public string getDateBySecond(long second)
    {
        return TimerSys.Instance.GetDateByUtcTime(second).ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// A Unix time as the server's date and time, "yyyy-MM-dd HH:mm".
    /// </summary>
    public string getDateDesBySecond(long second)
    {
        return TimerSys.Instance.GetDateByUtcTime(second).ToString("yyyy-MM-dd HH:mm");
    }
}
