/*
 * Shows a window for sending a country or guild summon, where each option's panel shows either its
 * cost item and owned count or a cooldown countdown. CreateWindow caches both panels' transforms
 * and subscribes to a refresh event. Opening, focus and that event run SetCoveneBtn, which picks
 * the visible panels and lays them out, while UpdatePerSecond refreshes both panels' cost and
 * cooldown state each second. A button click checks the player's stock of the cost item and then
 * either opens a purchase window through Lua or shows a confirm dialog whose OK callback sends the
 * network request. The cached fields must be set before any of these refresh paths runs.
 */
using UnityEngine;
using tortador;
using zenrelin;
 
public class HandleShowCoveneWindow : WindowRoot
{
    private Transform m_countryCDLabel;
    private Transform m_countryCost;
    private Transform m_countryBtn;
    private Transform m_countryRoot;

    private Transform m_guildCDLabel;
    private Transform m_guildCost;
    private Transform m_guildBtn;
    private Transform m_guildRoot;

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_countryRoot = GetTrans("country");
        m_countryBtn = GetTrans(m_countryRoot,"countryBtn");
        // The cooldown label is the button's own title child, so the countdown text appears on the
        // button itself.
        m_countryCDLabel = GetTrans(m_countryBtn,"btn_title");
        m_countryCost = GetTrans(m_countryRoot,"cost");
        m_guildRoot = GetTrans("guild");
        m_guildBtn = GetTrans(m_guildRoot,"gongBtn");
        m_guildCDLabel = GetTrans(m_guildBtn,"btn_title");
        m_guildCost = GetTrans(m_guildRoot,"cost");
        // Title and description text are set only here, once per window creation.
        SetLabelText();
        if (null != EventSys.Instance)
        {
            // The event re-runs visibility and layout without the window needing to be reopened or
            // refocused.
            EventSys.Instance.AddHander(EEventType.RefreshCoveneBtnActive, (eventId, p1, p2) =>
            {
                SetCoveneBtn();
            });
        }
    }

    public override void InitWindow(bool open=true,int state=0)
    {
        // InitCamera runs before base.InitWindow for both opening and closing.
        InitCamera(open);
        base.InitWindow(open,state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // Both panels are refreshed every second, including one that SetCoveneBtn has hidden.
        RefreshCDContext();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if(null == gb)
        {
            return;
        }
        switch (gb.name)
        {
	        // A click on the background and a click on the close button both close the window.
	        case "bg_blk":
            case "close":
	            InitWindow(false);
                break;
            case "countryBtn":
                OnCoveneBtnClick(CoveneType.CT_Country);
                break;
            case "gongBtn":
                OnCoveneBtnClick(CoveneType.CT_Guild);
                break;
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        SetCoveneBtn();
    }

    private void SetLabelText()
    {
        SetLabel(GetTrans("title"),TextData.GetText(EnumText.ET_CoveneWindowTitle));
        SetLabel(GetTrans("labelCotent"),TextData.GetText(EnumText.ET_CoveneWindowDesc));
    }

    private void InitWindowDetail()
    {
        SetCoveneBtn();
    }
	
	private void SetCoveneBtn()
	{
		bool showCoun = CoveneSys.Instance.IsShowCountryCoveneBtn();
		bool showGuild = CoveneSys.Instance.IsShowGuildCoveneBtn();
		
		Transform countryRootTrans = m_countryRoot;
		Transform guildRootTrans = m_guildRoot;
		SetActive(countryRootTrans,showCoun);
		SetActive(guildRootTrans,showGuild);
		
		// With both panels shown they sit at x = -120 and x = 120, while a single panel is centred
		// at x = 0; y and z are always kept. With neither shown, both stay hidden and no item is
		// filled.
		if(showCoun && showGuild)
		{
            countryRootTrans.localPosition = new Vector3(-120f,countryRootTrans.localPosition.y,countryRootTrans.localPosition.z);
            guildRootTrans.localPosition = new Vector3(120f,guildRootTrans.localPosition.y,guildRootTrans.localPosition.z);
			SetCoveneBtnItem(CoveneType.CT_Country,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Country));
			SetCoveneBtnItem(CoveneType.CT_Guild,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Guild));
		}	
		else if(showCoun)
		{
			countryRootTrans.localPosition = new Vector3(0,countryRootTrans.localPosition.y,countryRootTrans.localPosition.z);
			SetCoveneBtnItem(CoveneType.CT_Country,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Country));
		}
		else if(showGuild)
		{
			guildRootTrans.localPosition = new Vector3(0,guildRootTrans.localPosition.y,guildRootTrans.localPosition.z);
			SetCoveneBtnItem(CoveneType.CT_Guild,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Guild));
		}
	}
	
	private void SetCoveneBtnItem(CoveneType type,int cd)
	{ 
		// Any type other than CT_Country falls through to the guild fields.
		bool isCounType = (CoveneType.CT_Country == type);
		Transform costTrans = (CoveneType.CT_Country == type) ? m_countryCost : m_guildCost;
		Transform cdLabelTrans = isCounType? m_countryCDLabel : m_guildCDLabel;
        Transform rootTrans = isCounType ? m_countryRoot : m_guildRoot;
		Transform btnTrans = isCounType? m_countryBtn : m_guildBtn;
		int costItemID = CoveneSys.Instance.GetCoveneCostItemID(type);
		
		SetCost(rootTrans,costItemID);
		// A cd of 0 or less shows the cost and hides the countdown; a positive cd grays the button
		// and shows the countdown instead of the cost.
		bool isInCD = cd > 0;
        SetActive(cdLabelTrans,isInCD);
		SetActive(costTrans,!isInCD);
		
	    SetGray(btnTrans,isInCD);  
        if (isInCD)
        {
		    SetUntouched(btnTrans,false);
		    SetCDState(cdLabelTrans,cd);
        }
        else
        {
            Settouched(btnTrans,false);
        }
	}
	
	private void SetCDState(Transform cdLabel,int cd)
	{
		// cd is passed as seconds to the helper, and its string fills text entry 2000206.
		string timeStr = TortaDorTools.GetSecToMSStr(cd);
		SetLabel(cdLabel,TextData.GetText(2000206,timeStr));
	}
	
	private void SetCost(Transform trans,int itemId)
	{
		ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(itemId) as ResItem;
		// If the item config or the panel transform is missing, the panel keeps its previous icon
		// and count.
		if(null == item || null == trans)
		{
			return;
		}
		int itemCount = PackSys.CreateInstance().GetItemByID(itemId).num;

	    Transform iconTrans = GetTrans(trans,"ico");
        Transform frame = GetTrans(trans, "frame");
        Transform itemName = GetTrans(trans, "name");
		LoadIcon(iconTrans,item.icon);
		SetQulity(frame,item.quality);
        SetLabel(itemName, item.name);
		// The count label joins "X" with the number owned, so owning 3 shows "X3".
		SetLabel(GetTrans(trans,"num"),TortaDorString.LinkString("X",itemCount));
	}
	
	private void RefreshCDContext()
	{
		SetCoveneBtnItem(CoveneType.CT_Country,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Country));
		SetCoveneBtnItem(CoveneType.CT_Guild,CoveneSys.Instance.GetCoveneCDByType(CoveneType.CT_Guild));
	}

    private void OnCoveneBtnClick(CoveneType type)
    {
        int itemId = CoveneSys.Instance.GetCoveneCostItemID(type);
        int costInfo = CoveneSys.Instance.GetCoveneCostItemCount(type);//需要的道具
        int itemCount = PackSys.CreateInstance().GetItemByID(itemId).num;//拥有的道具
        // Needing 2 while owning 1 opens the purchase window, while owning 2 goes on to the
        // confirm dialog.
        if(costInfo > itemCount)
        {
            //道具不足
            GameRoot.Instance.GetLuaSystem("MallSys").CallLuaFunc("ShowBuyItemWindow",itemId);
            return;
        }
         
        // The dialog reads these static fields, so they are assigned before it opens; CT_Guild
        // uses text 2000203 and any other type uses 2000202.
        HandleErrorWindow. m_contentStr = TextData.GetText((EnumText) (CoveneType.CT_Guild == type?2000203:2000202));
        HandleErrorWindow.m_okCallBack = ( p1,  p2)=>
        {
            SendCovene(type);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }
	
	private void SendCovene(CoveneType type)
	{
		Vector3 pos = CoveneSys.Instance.GetSelfPos();
		CSPackageBody pack = new CSPackageBody();
		pack.chatCallRole = new CSChatCallRole();
		// The request carries the scene type as area id, the country map id, the player's position
		// from CoveneSys and the summon type as an int.
		pack.chatCallRole.area_id = (int)SceneManager.Instance.m_curSceneType;
        pack.chatCallRole.countrymapID = CCountryBorderPVPSys.Instance.CountryMapID;
		pack.chatCallRole.pos = new Position();
		pack.chatCallRole.pos.x = pos.x;
		pack.chatCallRole.pos.y = pos.y;
		pack.chatCallRole.pos.z = pos.z;
		pack.chatCallRole.type = (int)type;
        // A reply closes this window; the other callback hands control to
        // CoveneSys.ShowCoveneWindow.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_CALL_ROLE, pack, msg =>
        {
            InitWindow(false);
        }, () => CoveneSys.Instance.ShowCoveneWindow());
	}
}
