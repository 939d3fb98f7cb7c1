/*
 * Lets the player write a mail either to the whole country or to the whole guild, with the type
 * taken from the state value passed when the window opens. CreateWindow caches the input fields.
 * Opening fills the send date and the used-versus-allowed mail count, sets a default title from
 * the player's job or guild title, and clears both inputs. Sending checks the permission, the
 * remaining sends and a non-empty body, then sends the request. On success, the local send count
 * is raised and the window closes.
 */
using UnityEngine;
using tortador;
using zenrelin;
using LitJson;

public class EmailWriteWindow : WindowRoot 
{
	private Transform m_sendTime;
	private Transform m_wordLengthTip;
	private UIInput m_themeInput;
	private UIInput m_contentInput;
	private int m_contentInputLenghtLimit;
	private MailWriteType m_mailType;

	public override void InitWindow (bool open = true,int state = 0)
	{
		InitCamera(open,false,-1,false);
		base.InitWindow (open, state);
		
			//初始化窗口细节
		if(open)
		{
			// The generic state argument is read as the mail type; CountryMail and GuildMail are
			// the types that ClickSendBtn handles.
			m_mailType = (MailWriteType)state;
			InitWindowDetail();
		}
	}


	/// <summary>
	/// Inputs are looked up before InitVariable, which reads the content input's characterLimit.
	/// </summary>
	protected override void CreateWindow()	{
		base.CreateWindow();
		InitTransformAndGameObject();
		InitComponent();
		InitVariable();
		InitSysEvent();
	}

	private void InitComponent()
	{
		m_themeInput = GetTrans("ThemeInput").GetComponent<UIInput>();
		m_contentInput = GetTrans("ContentInput").GetComponent<UIInput>();
	}
	private void InitTransformAndGameObject()
	{
		m_sendTime = GetTrans("SendTime");
		m_wordLengthTip = GetTrans("WordLengthTip");
	}

	private void InitVariable()
	{
		if(m_contentInput !=null)
		{
			m_contentInputLenghtLimit = m_contentInput.characterLimit;
		}
	}

	private void InitSysEvent(){}

	#region set SendMail board ui
	private void InitWindowDetail()
	{
		SetBoardText();
		SetInputDefaultTxt();
	}

	///Board Text设置
	private void SetBoardText()
	{
		//发送时间
		SetLabel(m_sendTime,TextData.GetText(1100205, new string[]{
                TimerSys.Instance.GetCurrentYear().ToString(),
                TimerSys.Instance.GetCurrentMonth().ToString(),
                TimerSys.Instance.GetCurrentDay().ToString()}));

		// Text 1100206 is filled with the count already used and the limit from the job table; the
		// label is left unchanged when either data source is missing.
		if(m_mailType == MailWriteType.CountryMail )
		{
			//可用字数
			ResCountryJob countryData = (ResCountryJob)ResourceSys.Instance.GetEntry<ResCountryJobList>(CCountrySys.Instance.GetCurrentJob());
			if(countryData != null && CCountrySys.Instance.m_countryInfo !=null&& CCountrySys.Instance.m_countryInfo.m_useInfo != null)
			{
				SetLabel(m_wordLengthTip,TextData.GetText(1100206, new string[]{
                    CCountrySys.Instance.m_countryInfo.m_useInfo.m_mail.ToString(),
                    countryData.mail.ToString()}));
			}
		}
		else
		{
			GuildTitleType titleType = GuildSys.Instance.GetMyGuildMemberTitle();
			ResGongHuiJob gongHuiData = (ResGongHuiJob)ResourceSys.Instance.GetEntry<ResGongHuiJobList>((int)titleType);
			if(gongHuiData != null && GuildSys.Instance.m_data != null)
			{
				SetLabel(m_wordLengthTip,TextData.GetText(1100206, new string[]{
                    GuildSys.Instance.m_data.m_mailSendTime.ToString(),
                    gongHuiData.mail.ToString()}));
			}
		}
	}

	private void SetInputDefaultTxt()
	{
		if(m_mailType == MailWriteType.CountryMail )
		{
			//输入框默认标题
			m_themeInput.defaultText = TextData.GetText(1100100, new string[]{CCountrySys.Instance.GetJobName(CCountrySys.Instance.GetCurrentJob())});
			//发给全体国民
			SetLabel(GetTrans("qantiguomin"),TextData.GetText(2000663));
		}
		else
		{
			// The default title is only replaced when the guild title has a text mapping;
			// otherwise the previous defaultText stays.
			if(GuildSys.m_titleTextMap.ContainsKey(GuildSys.Instance.GetMyGuildMemberTitle()))
			{
				m_themeInput.defaultText = TextData.GetText(1100100, new string[]{TextData.GetText(GuildSys.m_titleTextMap[GuildSys.Instance.GetMyGuildMemberTitle()])});
			}
			//发给全体公会成员
			SetLabel(GetTrans("qantiguomin"),TextData.GetText(2000664));
		}
		// Clearing the values makes an empty title fall back to defaultText when the mail is sent.
		m_themeInput.value = string.Empty;
		m_contentInput.value = string.Empty;
	}
	#endregion

	protected override void HandleWidgetClick(GameObject gb)
	{
		if(CheckBtnCanClick(gb, false))
		{
			// The base handler runs before the null check on gb.
			base.HandleWidgetClick (gb);
			if(gb==null)
			{
				return;
			}

			string objName = gb.name;
			switch (objName)
			{
			// All three buttons just close the window without sending anything.
			case "btn_bg":
			case "btn_close":
			case "btn_cancel":
				InitWindow(false,0);
				break;

			case "btn_send":
				ClickSendBtn();
				break;
			}
		}
	}

	private void ClickSendBtn()
	{
		// Any other mail type makes the send button do nothing.
		switch(m_mailType)
		{
		case MailWriteType.CountryMail:
			SendCountryBtn();
			break;

		case MailWriteType.GuildMail:
			SendGuildMail();
			break;
		}
	}

	private void SendCountryBtn()
	{
		// 检查发送权限
		if(CCountrySys.Instance.CheckPermissionCanSendMailByRID(CAccMgr.Instance.RID) == false)
		{
            WindowRoot.ShowTips(1100102);

			InitWindow(false,0);
			return;
		}
		// 检查剩余发送次数
		if(CCountrySys.Instance.CheckHasSendMailTimeByRID(CAccMgr.Instance.RID) == false)
		{
            WindowRoot.ShowTips(1100105);
			return;
		}
		// 检查正文为空
		if(string.IsNullOrEmpty(m_contentInput.value)==true)
		{
            WindowRoot.ShowTips(1100101);
			return;
		}
		SendKingMailReq();
	}

	private void SendKingMailReq()
	{
		CSPackageBody body = new CSPackageBody();
        CSCountrySendMail req = new CSCountrySendMail();
        // An empty title falls back to the default title that SetInputDefaultTxt shows.
        req.title = string.IsNullOrEmpty(m_themeInput.value) ? m_themeInput.defaultText : m_themeInput.value;
        req.context = m_contentInput.value;
        body.countrySendMail = req;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_COUNTRY_SEND_MAIL,body, delegate(SCPackage msg)
		{
            WindowRoot.ShowTips(1100099);

			// The local send count only goes up inside the success callback, so a failed request
			// leaves it unchanged.
			CCountrySys.Instance.CountrySendMailTimeAdd();

			//关闭窗体
			InitWindow(false,0);
		}, null, true, false, true);
	}


	private void SendGuildMail()
	{
		// 检查发送权限
		if(GuildSys.Instance.CheckPermissionCanSendMailByGuildTitle(GuildSys.Instance.GetMyGuildMemberTitle()) == false)
		{
			// Unlike the other tips, this message is passed as a literal string rather than a text
			// id.
			WindowRoot.ShowTips("没有权限发送公会邮件");
			
			InitWindow(false,0);
			return;
		}
		// 检查剩余发送次数
		if(GuildSys.Instance.CheckHasSendMailTimeByGuildTitle(GuildSys.Instance.GetMyGuildMemberTitle()) == false)
		{
			WindowRoot.ShowTips(1100105);
			return;
		}
		// 检查正文为空
		if(string.IsNullOrEmpty(m_contentInput.value)==true)
		{
			WindowRoot.ShowTips(1100101);
			return;
		}
		SendGuildMailReq();
	}

	private void SendGuildMailReq()
	{
		CSPackageBody body = new CSPackageBody();
        CSGuildSendMail req = new CSGuildSendMail();
        // Same title fallback as the country mail request.
        req.title = string.IsNullOrEmpty(m_themeInput.value) ? m_themeInput.defaultText : m_themeInput.value;
        req.context = m_contentInput.value;
        body.guildSendMail = req;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_SEND_MAIL,body, delegate(SCPackage msg)
		{
			WindowRoot.ShowTips(1100099);
			
			GuildSys.Instance.GuildSendMailTimeAdd();
			
			//关闭窗体
			InitWindow(false,0);
		}, null, true, false, true);
	}
}
