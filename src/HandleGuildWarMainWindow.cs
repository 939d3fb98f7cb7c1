/*
 * Drives a guild war main window that walks through a weekly contest: a city war phase, up to
 * three duel rounds, and a final standings view. On open, InitWindow updates the war system, then
 * InitWindowDetail reads ranks and results from CGuildWarSys and turns the war status into three
 * things: lit and highlighted step buttons, a countdown or centre title, and a single visible
 * result panel. The static m_showLastWeekRes flag makes every read use the last-week copies and
 * pins the status to the final stage. Countdowns tick through InvokeRepeating on UpdateCountTime,
 * while duel-round phases chain themselves through TimerSys. While panels are drawn,
 * Transform-to-gid dictionaries are filled so that HandleWidgetClick can open guild info for any
 * clicked name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// Every main-panel refresh starts with DefaultUIActive hiding all result panels, after which the
/// chosen Refresh method shows the panel it needs.
/// </summary>
public class HandleGuildWarMainWindow : TopBarRoot
{
	/// <summary>
	/// This is the 1-based position of the own guild in the city war rank list, or -1 when the
	/// guild is absent. Callers test it with "&gt; 0".
	/// </summary>
	private int m_selfCityWarRank = -1;
	/// <summary>
	/// It stays -1 until GetSelfRank sees a non-null rank list.
	/// </summary>
	private int m_selfGID = -1;
	/// <summary>
	/// These are the step titles for buttons step1..step4, read at index i-1 by UpdateStepSelectUI.
	/// They are looked up once, when the field is initialised.
	/// </summary>
	private System.Array m_titleText = new string[]{TextData.GetText(160026), TextData.GetText(160027),TextData.GetText(160028),TextData.GetText(160029)};
	/// <summary>
	/// This is the color-tag plus text prefix that UpdateCountTime puts before the formatted
	/// remaining time.
	/// </summary>
	private string m_countDownPrix = "";
	/// <summary>
	/// Holds one slot per step button, where 1 means reached and 0 means not reached. SetStepActive
	/// writes it and UpdateStepSelectUI reads it, so the two must run in that order.
	/// </summary>
	private int[] m_stepStatus = new int[4];

	/// <summary>
	/// While this is false, the GuildWarStatus_RefreshMainUI handler ignores events, so events that
	/// arrive during setup or after close do not redraw the window.
	/// </summary>
	private bool m_isInitFinish = false;

	
	///---------------////
	private string m_preInPkWarGuildItem = "guildInPkWarItem";
	private Vector2 m_InPkWarItemBox = new Vector2(198,78);
	private TortaDorLimitScrollView m_InPkWarGuildSrc = null;
	//存储16进8除了32强按钮处理所用的字典
	Dictionary<Transform,int> m_cityWarFinalListDic = new Dictionary<Transform, int>();
	/// <summary>
	/// Maps the name label of each duel pair side to its guild id. SPkWarPairItem fills it, and
	/// clicks look it up.
	/// </summary>
	Dictionary<Transform, int> m_CityResGIDDic = new Dictionary<Transform, int>();
	
	/// <summary>
	/// These are the row size and row prefab name used by both first-round result scroll views.
	/// </summary>
	Vector2 m_PK1ResItemBox = new Vector2(360,70);
	string m_PK1ResItemName = "guildwar_res_item";
	/// <summary>
	/// Maps each name label in a round-result row to its gid for click lookup. RefreshPKWar clears
	/// it before results are redrawn.
	/// </summary>
	Dictionary<Transform,int> m_pkResGIDDic = new Dictionary<Transform, int>();
	/// <summary>
	/// These are the left and right halves of the round-one results. The scroll view row callbacks
	/// index into them when rows are drawn, so both lists must be filled before InitItemCount is
	/// called.
	/// </summary>
	List<tortador.GWarDuelGropTurnPairStatus> m_resLeftStatusList = new List<GWarDuelGropTurnPairStatus>();
	List<tortador.GWarDuelGropTurnPairStatus> m_resRightStatusList = new List<GWarDuelGropTurnPairStatus>();
	TortaDorLimitScrollView m_PK1ResScrL = null;
	TortaDorLimitScrollView m_PK1ResScrR = null;
	int m_nowPKTurn = 0;
	
	
	/// <summary>
	/// These are the row size and prefab name for the scroll list of places 5 and lower in the
	/// final standings.
	/// </summary>
	Vector2 m_vecElseBox = new Vector2(386,100);
	string m_prefabNameElse = "guildWarEndItem";
	
	
	///---------------////
	tortador.GWarDuelTurnStatus m_PKWar1Res = null;
	/// <summary>
	/// Turn 1 and turn 2 duel statuses are cached by GetPKWarResult. A null value makes the result
	/// panels rebuild pairs from m_PKWarAllRes instead.
	/// </summary>
	tortador.GWarDuelTurnStatus m_PKWar2Res = null;
	/// <summary>
	/// This holds the final ranking. Its result list is read in place order: index 0 is place 1.
	/// </summary>
	tortador.SCGWarDuelResult m_PKWarAllRes = null;
	List<tortador.GWarDuelFinalistItem> m_cityWarRes = null;
	/// <summary>
	/// The field is static, so the choice made through SetShowType carries over to every instance
	/// of the window and to later opens.
	/// </summary>
	static private bool m_showLastWeekRes = false;


	/// <summary>
	/// The camera is set up before base.InitWindow. m_isInitFinish stays false throughout
	/// InitWindowDetail so that refresh events raised during the build are ignored.
	/// </summary>
	public override void InitWindow( bool open = true, int state = 0 )
	{
		InitCamera(open,true,true,false);
		base.InitWindow(open,state);
		if (open)
		{
			m_isInitFinish = false;
			InitTopBar();
			CGuildWarSys.Instance.UpdateGuildWar();
			InitWindowDetail();
			m_isInitFinish = true;
			// Fresh data is requested only when m_OpenMainWindow is false and the window shows the
			// current week. The flag is then cleared, so it affects only one open.
			if(!CGuildWarSys.Instance.m_OpenMainWindow)
			{
				//下面重新获取网络数据刷新UI
				if(!m_showLastWeekRes)
				{
					CGuildWarSys.Instance.ReUINetDataReq(null,CGuildWarSys.GuildWarStatus.GuildWar_None);
				}
			}
			CGuildWarSys.Instance.m_OpenMainWindow = false;
		}
		else
		{
			// Closing stops the countdown and drops the live-status view.
			CloseWindowDetail();
		}
	}

	/// <summary>
	/// The new flag takes effect on the next RefreshWinData or InitWindowDetail call.
	/// </summary>
	public static void SetShowType(bool bShowLastWeek)
	{
		m_showLastWeekRes = bShowLastWeek;
	}

	public static bool GetShowType()
	{
		return m_showLastWeekRes;
	}
	
	/// <summary>
	/// Loads the own rank, then the city war finalists, then the duel results. Each loader picks
	/// live or last-week fields from m_showLastWeekRes.
	/// </summary>
	private void RefreshWinData()
	{
		if( CGuildWarSys.Instance == null )
		{
			(new CGuildWarSys()).Init();
		}
		
		GetSelfRank();
		GetCityWarResult();
		
		GetPKWarResult();
	}
	
	/// <summary>
	/// Scans the rank list and stores index + 1 for the entry whose gid matches the own guild; for
	/// example, a match at index 2 gives rank 3. The loop does not stop at the first match, so a
	/// duplicate gid leaves the later position. When the list is null, the rank stays -1 and
	/// m_selfGID keeps its old value.
	/// </summary>
	void GetSelfRank()
	{
		m_selfCityWarRank = -1;
		var cityWarGRank = CGuildWarSys.Instance.m_cityWarGuildRank;
		if(m_showLastWeekRes)
		{
			cityWarGRank = CGuildWarSys.Instance.m_cityWarGuildRank_last;
		}
		if ( cityWarGRank != null) 
		{
			m_selfGID = GuildSys.Instance.m_data.m_guildID;
			for ( int i = 0; i< cityWarGRank.items.Count; i++ )
			{
				if ( m_selfGID == cityWarGRank.items[i].gid)
				{
					m_selfCityWarRank = i + 1  ;
				}
			}
		}
	}
	
	/// <summary>
	/// When the chosen final list is null, m_cityWarRes keeps whatever it held before.
	/// </summary>
	void GetCityWarResult()
	{
		var cityWarListRes = CGuildWarSys.Instance.m_cittyWarFinalList;
		if(m_showLastWeekRes)
		{
			cityWarListRes = CGuildWarSys.Instance.m_cittyWarFinalList_last;
		}
		if(cityWarListRes != null)
		{
			m_cityWarRes = cityWarListRes.finalist;
		}
	}
	
	/// <summary>
	/// Turn status is fetched by turn number for turns 1 and 2 only. The final ranking comes from
	/// the live or last-week duel result field.
	/// </summary>
	void GetPKWarResult()
	{
		m_PKWar1Res = CGuildWarSys.Instance.GetDuelStatusByTurn(1,m_showLastWeekRes);
		m_PKWar2Res = CGuildWarSys.Instance.GetDuelStatusByTurn(2,m_showLastWeekRes);
		m_PKWarAllRes = CGuildWarSys.Instance.m_gwDuelResult;
		if(m_showLastWeekRes)
		{
			m_PKWarAllRes = CGuildWarSys.Instance.m_gwDuelResult_last;
		}
	}

	/// <summary>
	/// Set by HandleSeeZhanKuangBtn so that RefreshPKWar shows live pairs instead of past results.
	/// The next widget click or a close resets it.
	/// </summary>
	private bool m_bClickSeeRealStatus = false;
	private void CloseWindowDetail()
	{
		// A non-zero m_countSpeed means UpdateCountTime is scheduled. The call is cancelled by its
		// method name.
		if (m_countSpeed != 0 )
		{
			m_countSpeed = 0;
			CancelInvoke("UpdateCountTime");
		}
		m_isInitFinish = false;
		m_bClickSeeRealStatus = false;
	}
	


	/// <summary>
	/// The refresh handler is registered once, when the window is created. Transforms are cached
	/// after base.CreateWindow so that the lookups run against the created hierarchy.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		fty.AddHander(EEventType.GuildWarStatus_RefreshMainUI, delegate(EEventType eventid, object p1, object p2)
		              {
			if(m_isInitFinish)
			{
				InitWindowDetail();
			}
		});
		
		//注册按钮的UITransform  用于刷新UI
		GetUITransforms();
	}

	override protected void OnFucus()
	{
		base.OnFucus();
	}

	Transform m_ruleTrans = null;
	Transform m_cityWarResultTrans = null;
	Transform m_guildPKWar1EndTrans = null;
	Transform m_guildPKWar2EndTrans = null;
	Transform m_guildPKWarAllEndTrans = null;
	Transform m_fightBtnTrans = null;
	Transform m_InPKWarTrans = null;
	Transform m_normalCDTrans = null;
	
	Transform m_leftTitleTrans = null;
	Transform m_centerTitleTran = null;
	//城战敌对帮会展示;
	Transform m_citWarResTrans = null;
	Transform m_finalListTrans = null;

	TortaDorScollView m_ruleDescScr = null;

	/// <summary>
	/// Caches every panel root used by the refresh methods. The countdown label is looked up under
	/// normalCD rather than at window level. Static button captions are also set here, once.
	/// </summary>
	void GetUITransforms()
	{
		m_ruleTrans = GetTrans("rule");
		m_cityWarResultTrans = GetTrans("cityWarResult");
		m_guildPKWar1EndTrans = GetTrans("solo_club");
		m_guildPKWar2EndTrans = GetTrans("solo_club2");
		m_guildPKWarAllEndTrans = GetTrans("bigfighting_club");
		m_InPKWarTrans = GetTrans("title_In");
		m_normalCDTrans = GetTrans("normalCD");
		m_countDownTrans = GetTrans(m_normalCDTrans,"countdown");
		m_leftTitleTrans = GetTrans("leftTitle");
		m_centerTitleTran = GetTrans("centerTips");
		m_citWarResTrans = GetTrans("cityWarRes");
		m_fightBtnTrans = GetTrans("fight_btn");
		m_finalListTrans = GetTrans("cityWarFinalList");
		SetActive(m_fightBtnTrans,true);
		SetLabel(GetTrans(m_fightBtnTrans,"Label"),TextData.GetText(160025));
		Transform zhanKuangBtnTrans = GetTrans("zhankuangBtn");
		SetLabel(GetTrans(zhanKuangBtnTrans,"Label"),TextData.GetText(160033));
		SetLabel(GetTrans(GetTrans("step1"),"Label"),TextData.GetText(160027));
		SetLabel(GetTrans(GetTrans("step2"),"Label"),TextData.GetText(160028));
		SetLabel(GetTrans(GetTrans("step3"),"Label"),TextData.GetText(160029));
		SetLabel(GetTrans(GetTrans("step4"),"Label"),TextData.GetText(160030));
	}
	
	/// <summary>
	/// The rule scroll view is built lazily with a single text row and reused afterwards.
	/// GetScrollView(1) redraws that one row on each refresh. DefaultUIActive later hides
	/// m_ruleTrans, and only some stage refreshes show it again.
	/// </summary>
	void SetRuleDetail()
	{
		SetActive(m_ruleTrans,true);
		if(m_ruleDescScr == null)
		{
			GameObject item = GetTrans(m_ruleTrans,"label").gameObject;

			m_ruleDescScr = new TortaDorScollView( GetTrans(m_ruleTrans,"ruleScrRoot"), item, 
			                                   new Vector2(0,10), ScrollViewDirection.SVD_Vertical, 1,
			                                   delegate(Transform trans, int keyIndex, int index ){
				SetActive(trans,true);
				SetLabel(trans,TextData.GetText(160020));
			});

			m_ruleDescScr.m_hasShowd= false;
		}
		
		m_ruleDescScr.GetScrollView(1);
		
	}

	/// <summary>
	/// Sequence: load data, then set the step buttons and countdown from the real status, then pick
	/// the main panel. In last-week mode the status is forced to GuildWar_AllEnd.
	/// </summary>
	private void InitWindowDetail()
	{
		RefreshWinData();
		SetRuleDetail();

		CGuildWarSys.GuildWarStatus curStatus = CGuildWarSys.Instance.GetGuildWarStatus();
		if(m_showLastWeekRes)
		{
			curStatus = CGuildWarSys.GuildWarStatus.GuildWar_AllEnd;
		}
		DoWindowTopUIRefresh(curStatus);
		DoTimeTitleRefresh(curStatus);
		// Relies on the enum's numeric order. If the own guild is not in the duel, every status
		// from CityWarEnd up to but not including AllEnd shows the city-war-end panel. For
		// example, during PKWar2 with m_isSelfInPkWar 0, the steps show stage 3 but the main area
		// shows RefreshCityWarEnd.
		if((CGuildWarSys.Instance.m_isSelfInPkWar != 1)
		   && (curStatus >= CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd) 
		   &&(curStatus != CGuildWarSys.GuildWarStatus.GuildWar_AllEnd)
		   && !m_showLastWeekRes)
		{
			curStatus = CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd;
		}
		DoWindowMainUIRefresh(curStatus);
		// At or past AllEnd, the countdown is replaced by the centre title.
		if(curStatus >= CGuildWarSys.GuildWarStatus.GuildWar_AllEnd)
		{
			SetActive(m_normalCDTrans,false);
			SetActive(m_centerTitleTran,true);
			SetLabel(m_centerTitleTran,"[ffff00]" + TextData.GetText(160036) );
		}
	}

	/// <summary>
	/// In this switch, step is the number of step buttons lit and stepSelect is the highlighted
	/// one. For example, PKWar3 lights 4 and highlights 3, and AllEnd gives step 5, which lights
	/// all four because the loop stops at 4. CityWarEnd lights step 2 only when the own guild is in
	/// the duel, and it still highlights 1. None keeps step 0 and passes -1, so nothing is lit.
	/// </summary>
	private void DoWindowTopUIRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		int step = 0;
		int stepSelect = -1;
		int isInPk = CGuildWarSys.Instance.m_isSelfInPkWar;
		if(m_showLastWeekRes)
		{
			isInPk = CGuildWarSys.Instance.GetLastIsSelfInPkWar(winStatus);
		}
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
			step = 0;
			stepSelect = 0;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
			step = 1;
			stepSelect = 1;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			step = 1;
			stepSelect = 1;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
			step = 1;
			stepSelect = 1;
			if(isInPk == 1)
			{
				step = 2;
			}
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
			step = 2;
			stepSelect = 2;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			step = 2;
			stepSelect = 2;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			step = 2;
			stepSelect = 2;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			step = 3;
			stepSelect = 3;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			step = 4;
			stepSelect = 3;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
			step = 5;
			stepSelect = 4;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_None:
			break;
		}
		SetStepActive(step,stepSelect);
	}

	/// <summary>
	/// The city war wait and prepare states count down to the city war start, and the city war
	/// counts to its end. The duel wait and prepare states count to the duel start, and each round
	/// hands off to UpdatePkWarCountTime starting at phase 1. CityWarEnd and AllEnd replace the
	/// countdown with a centre title. None changes nothing.
	/// </summary>
	private void DoTimeTitleRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		switch (winStatus)
		{
			case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					m_countDownPrix = "[19d42b]"+TextData.GetText(160030);
					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarDate();
					SelectCountDownSpeed();
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					m_countDownPrix = "[19d42b]"+TextData.GetText(160030);
					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarDate();
					SelectCountDownSpeed();
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					m_countDownPrix = "[ff0f0f]"+TextData.GetText(160031);
					SetLabel(m_leftTitleTrans,TextData.GetText(160024));
					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarEndDate();
					SelectCountDownSpeed();
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
			{
					SetActive(m_normalCDTrans,false);
					SetActive(m_centerTitleTran,true);
					SetLabel(m_centerTitleTran,"[19d42b]"+TextData.GetText(160032) );
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					m_countDownPrix = "[19d42b]"+TextData.GetText(160034);
					SetLabel(m_leftTitleTrans,TextData.GetText(160037,new string[]{TextData.GetText(160027)}));

					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekPKWarDate();
					SelectCountDownSpeed();
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					SetLabel(m_leftTitleTrans,TextData.GetText(160037,new string[]{TextData.GetText(160027)}));
					m_countDownPrix = "[19d42b]"+TextData.GetText(160034);
					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekPKWarDate();
					SelectCountDownSpeed();
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					UpdatePkWarCountTime(1,1);
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					UpdatePkWarCountTime(2,1);
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			{
					SetActive(m_normalCDTrans,true);
					SetActive(m_centerTitleTran,false);
					UpdatePkWarCountTime(3,1);
					break;
			}
			case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
			{
					SetActive(m_normalCDTrans,false);
					SetActive(m_centerTitleTran,true);
					SetLabel(m_centerTitleTran,"[ffff00]" + TextData.GetText(160036));
					break;
			}
		}
	}

	
	/// <summary>
	/// Hides every panel first, so each case only has to switch on its own panel. None leaves the
	/// main area empty.
	/// </summary>
	private void DoWindowMainUIRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		DefaultUIActive();
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
		{
			RefreshWaitCityWar();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
		{
			RefreshPrePareCityWar();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
		{
			//城战已然开始，并且是敌对帮会，那么出现战斗按钮
			RefreshCityWar();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
		{
			RefreshCityWarEnd();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
		{
			RefreshWaitPKWar();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
		{
			RefreshPreparePKWar();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
		{
			RefreshPKWar(1);
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
		{
			RefreshPKWar(2);
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
		{
			RefreshPKWar(3);
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
		{
			RefreshAllEnd();
			break;
		}
		case CGuildWarSys.GuildWarStatus.GuildWar_None:
		{
			break;
		}
		}
	}
	
	/// <summary>
	/// Touches only the main-area panels. The step buttons, the countdown, the centre title and the
	/// left title keep their state.
	/// </summary>
	private void DefaultUIActive()
	{
		SetActive(m_ruleTrans,false);
		SetActive(m_cityWarResultTrans,false);
		SetActive(m_guildPKWar1EndTrans,false);
		SetActive(m_guildPKWar2EndTrans,false);
		SetActive(m_guildPKWarAllEndTrans,false);
		SetActive(m_fightBtnTrans,false);
		SetActive(m_InPKWarTrans,false);
		SetActive(m_citWarResTrans,false);
		SetActive(m_finalListTrans,false);
	}

	/// <summary>
	/// Marks the first step slots as reached. For example, step 2 gives [1,1,0,0] and step 5 gives
	/// [1,1,1,1]. m_nowStep is stored so that ShowStepResult can tell whether a click targets the
	/// current stage.
	/// </summary>
	private void SetStepActive(int step, int stepSelect = -1)
	{
		m_nowStep = step;
		if (stepSelect == -1 )
		{
			stepSelect = step;
		}
		for ( int i = 1; i <= 4; i++)
		{
			if ( i <= step )
			{
				m_stepStatus.SetValue(1, ( i - 1 ));
			}
			else 
			{
				m_stepStatus.SetValue(0, ( i - 1 ));
			}
		}
		UpdateStepSelectUI(step,stepSelect);
	}
	
	/// <summary>
	/// Reached steps are ungrayed, enabled and given a color tag, with a different tag and the
	/// select sprite on stepSelect. Unreached steps are grayed, disabled and keep their plain
	/// title. A stepSelect that points at an unreached step therefore highlights nothing.
	/// </summary>
	private void UpdateStepSelectUI(int step, int stepSelect = -1)
	{
		if ( stepSelect == -1 )
		{
			stepSelect = step;
		}
		for ( int i = 1; i <= 4; i++)
		{
			int statusitem = (int)m_stepStatus.GetValue( i- 1  );
			Transform trPrefab = GetTrans("step"+i);
			if( 1 == statusitem) 
			{
				SetActive(trPrefab.Find("select"),false); 
				SetGray(trPrefab,false);
				SetButtomActive(trPrefab,true);
				string stepText = (string)m_titleText.GetValue(i-1);
				if ( stepSelect == i ) 
				{
					SetActive(trPrefab.Find("select"),true);
					stepText = "[ffff00]" + stepText ;
				}
				else 
				{
					stepText = "[19d42b]" + stepText ;
				}
				SetLabel(trPrefab.Find("Label"), stepText );
				
			}
			else 
			{
				SetActive(trPrefab.Find("select"),false);
				SetLabel(trPrefab.Find("Label"),(string)m_titleText.GetValue(i-1));
				SetGray(trPrefab,true);
				SetButtomActive(trPrefab,false);
			}
		}
	}
	
	/// <summary>
	/// Shows the two largest non-zero units. For example, 1 day 3 h 20 m shows days and hours, 2 h
	/// 5 m 9 s shows hours and minutes, and 45 s shows seconds only. A zero or negative span falls
	/// through to seconds, so -5 s prints "-5" with the seconds text.
	/// </summary>
	private string GenerateCountDownStr(TimeSpan delta)
	{
		string tmpStr = "";
		if(delta.Days > 0)
		{
			tmpStr = tmpStr + delta.Days + TextData.GetText(400189)+delta.Hours+TextData.GetText(400190);
		}
		else if(delta.Hours > 0)
		{
			tmpStr = tmpStr + delta.Hours + TextData.GetText(400190)+delta.Minutes+TextData.GetText(400191);
		}
		else if(delta.Minutes > 0)
		{
			tmpStr = tmpStr + delta.Minutes + TextData.GetText(400191)+delta.Seconds+TextData.GetText(400192);
		}
		else {
			tmpStr = tmpStr + delta.Seconds + TextData.GetText(400192);
		}
		return tmpStr;
	}
	
	/// <summary>
	/// This is the repeat period in seconds of UpdateCountTime. Zero means no countdown is running.
	/// </summary>
	float m_countSpeed = 0.0f;
	int m_nowStep = 0;
	/// <summary>
	/// The period follows the finest unit GenerateCountDownStr shows: 3600 s while at least a day
	/// remains, 60 s while hours remain, and 1 s under an hour. It stops at zero. Rescheduling
	/// happens only when the period changes, so calls on each tick do not restart the timer. For
	/// example, at 23 h 59 m left the period drops from 3600 to 60.
	/// </summary>
	private void SelectCountDownSpeed()
	{
		float preSpeed = m_countSpeed;
		TimeSpan delta = m_countDownDestTime - TimerSys.Instance.GetCurrentDate();
		if( NullUtil.IsNull(delta) ) return ;
		if ( delta.Days > 0 )
		{
			m_countSpeed = 3600f;
		}
		else if( delta.Hours > 0 )
		{
			m_countSpeed = 60f;
		}
		else if( delta.TotalSeconds > 0 )
		{
			m_countSpeed = 1f;
		}
		else 
		{
			m_countSpeed = 0f;
			CancelInvoke("UpdateCountTime");
		}
		
		if(m_countSpeed > 0 && preSpeed != m_countSpeed)
		{
			CancelInvoke("UpdateCountTime");
			// A zero delay makes the first tick draw the label at once.
			InvokeRepeating("UpdateCountTime",0f,m_countSpeed);
		}
	}

	/// <summary>
	/// Called by its name string through InvokeRepeating and CancelInvoke, so renaming the method
	/// breaks the countdown. Each tick writes the label and then re-checks the period, so crossing
	/// an hour or day boundary switches speed. At zero it writes a final label and cancels itself.
	/// </summary>
	private void UpdateCountTime()
	{
		if( NullUtil.IsNull(m_countDownTrans)) return;
		m_countTime = m_countDownDestTime - TimerSys.Instance.GetCurrentDate();
		SetLabel(m_countDownTrans,m_countDownPrix+GenerateCountDownStr(m_countTime));
		SelectCountDownSpeed();
	}
	
	//倒计时相关
	TimeSpan m_countTime;
	/// <summary>
	/// This is the target moment. The remaining time is always recomputed from the current date
	/// rather than counted down.
	/// </summary>
	DateTime m_countDownDestTime;
	
	Transform m_countDownTrans = null;
	
	//---------------------------------//

	//一周征战第一阶段等待阶段
	
	//---------------------------------//
	private void RefreshWaitCityWar()
	{
		SetLabel(m_leftTitleTrans,TextData.GetText(160024));
		SetActive(m_ruleTrans,true);
		//战斗按钮
		SetActive(m_fightBtnTrans,true);
		SetGray(m_fightBtnTrans,true,true);
	}

	/// <summary>
	/// During preparation, the same layout is used with the fight button enabled.
	/// </summary>
	private void RefreshPrePareCityWar()
	{
		SetLabel(m_leftTitleTrans,TextData.GetText(160024));
		SetActive(m_ruleTrans,true);
		//战斗按钮
		SetActive(m_fightBtnTrans,true);
		SetGray(m_fightBtnTrans,false,true);
	}
	
	private void RefreshCityWar()
	{
		SetActive(m_ruleTrans,true);
		//战斗按钮
		SetActive(m_fightBtnTrans,true);
		SetGray(m_fightBtnTrans,false,true);
	}

	//---------------------------------//

	//今日征战中帮会列表
	
	//---------------------------------//
	private void RefreshCityWarEnd()
	{
		SetActive(m_ruleTrans,true);
		SetActive(m_cityWarResultTrans,true)	;
		SetLabel(m_leftTitleTrans,TextData.GetText(160024));
		
		int isInPk = CGuildWarSys.Instance.m_isSelfInPkWar;
		if( m_showLastWeekRes )
		{
			isInPk = CGuildWarSys.Instance.GetLastIsSelfInPkWar(CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd);
		}
		if( isInPk == 1 )
		{
			DefaultUIActive();
			RefreshCityWarFinalRes();
		}
		else
		{
			SetActive(GetTrans(m_cityWarResultTrans,"InPkWarTip"),false);
			SetActive(GetTrans(m_cityWarResultTrans,"OutPkWarTip"),true);
			SetActive(GetTrans(m_cityWarResultTrans,"zhankuangBtn"),true);
			//进入第二阶段前，参与城战的帮会显示当前名次 
			if(m_selfCityWarRank > 0 && !CGuildWarSys.Instance.GetIfInPKWar1())
			{
				Transform tmpTrans = GetTrans(m_cityWarResultTrans,"rankInfo");
				SetActive(tmpTrans,true);
				SetLabel(GetTrans(tmpTrans,"num"),m_selfCityWarRank);
			}else 
			{
				SetActive(GetTrans(m_cityWarResultTrans,"rankInfo"),false);
			}
		}
	}
	
	/// <summary>
	/// Uses 16 fixed row slots, guildInPkWarItem0..15. All of them are hidden first, so stale rows
	/// disappear even when the data is empty and the method returns early.
	/// </summary>
	private void RefreshCityWarFinalRes()
	{
		Transform rootTrans = GetTrans(m_finalListTrans,"scroll_view_root");
		SetLabel(m_leftTitleTrans,TextData.GetText(160039,new string[]{TextData.GetText(160026)}));
		SetActive(m_finalListTrans,true);
		//重置一下ui
		for (int i = 0 ; i < 16 ; i++ )
		{
			Transform tmpTrans = GetTrans(rootTrans,"guildInPkWarItem" + i);
			SetActive(tmpTrans,false);
		}
		SetActive(GetTrans(m_finalListTrans,"InPkWarTip"),false);
		SetActive(GetTrans(m_finalListTrans,"OutPkWarTip"),true);
		
		if ( m_cityWarRes == null || ( m_cityWarRes != null && m_cityWarRes.Count == 0 ) )
		{
			return;
		}
		//重建connect对象，用于快速找到属于帮会按钮的那些点击结果
		m_cityWarFinalListDic.Clear();
		// Sorts the finalist list in place by ascending city rank. The number shown is the sorted
		// position plus one, not the looked-up rank. For example, city ranks 5, 2, 9 are drawn as
		// 1., 2., 3. in the order 2, 5, 9.
		m_cityWarRes.Sort(delegate (tortador.GWarDuelFinalistItem finalistA,  tortador.GWarDuelFinalistItem finalistB)
		                  {
			int a = CGuildWarSys.Instance.GetCityRankByGid(finalistA.gid);
			int b = CGuildWarSys.Instance.GetCityRankByGid(finalistB.gid);
			return a.CompareTo(b);
		});
		if (CGuildWarSys.Instance.GetIfInPKWar1())
		{
			SetActive(GetTrans(m_finalListTrans,"InPkWarTip"),true);
			SetActive(GetTrans(m_finalListTrans,"OutPkWarTip"),false);
		}else 
		{
			SetActive(GetTrans(m_finalListTrans,"InPkWarTip"),false);
			SetActive(GetTrans(m_finalListTrans,"OutPkWarTip"),true);
		}
		//根据服务器返回值调整数据
		for (int i = 0; i < 16 ; i++)
		{
			// Finalists beyond the 16th are not drawn. A row whose gid is not positive is drawn
			// but gets no click mapping.
			Transform tmpTrans = GetTrans(rootTrans,"guildInPkWarItem" + i);
			if(i < m_cityWarRes.Count)
			{    
				SetActive(tmpTrans,true);
				SetActive(GetTrans(tmpTrans,"inPk"),false);
				int curRank = i + 1  ;
				if ( m_cityWarRes[i].gid == m_selfGID  )
				{
					SetActive(GetTrans(tmpTrans,"bgNormal"),false);
					SetActive(GetTrans(tmpTrans,"bgMine"),true);
				}else 
				{
					SetActive(GetTrans(tmpTrans,"bgNormal"),true);
					SetActive(GetTrans(tmpTrans,"bgMine"),false);
				}
				SetLabel(GetTrans(tmpTrans,"label"),curRank+ "." + m_cityWarRes[i].name);
				// The entry is removed before it is added because Dictionary.Add throws on an
				// existing key, and the same row transform is reused on every refresh.
				if (m_cityWarFinalListDic.ContainsKey(tmpTrans))
				{
					m_cityWarFinalListDic.Remove(tmpTrans);
				}
				if (m_cityWarRes[i].gid > 0)
				{
					m_cityWarFinalListDic.Add(tmpTrans,m_cityWarRes[i].gid);
				}
			}
			else 
			{
				SetActive(tmpTrans,false);
			}
		}
	}
	
	//---------------------------------//
	
	//等待完战斗结果展示
	
	//---------------------------------//
	private void RefreshWaitPKWar()
	{
		//自己帮会参加的战斗,这会倒不用在乎服务器是不是已经搜集到满16强了。
		SetActive(m_fightBtnTrans,false);
		// The wait stage shows the first-round pairs.
		RefreshPkWarPair(1);
	}

	/// <summary>
	/// A turn of 1 to 3 picks the round title and reads turns[turn-1] from the pair table. Any
	/// other turn leaves the title unchanged. Each of the two groups fills one side, left then
	/// right, with at most four rows pair_item1..4. Extra groups or pairs are not drawn. For
	/// example, turn 2 with three pairs in group 0 shows left rows 1 to 3 and hides row 4.
	/// </summary>
	private void RefreshPkWarPair(int turn)
	{
		SetActive(m_citWarResTrans,true);
		CGuildWarSys.GuildWarStatus pkTurn = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
		if ( 1 == turn )
		{
			pkTurn = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
			SetLabel(m_leftTitleTrans,TextData.GetText(160037,new string[]{TextData.GetText(160027)}));
		}else if ( 2 == turn )
		{
			pkTurn = CGuildWarSys.GuildWarStatus.GuildWar_PKWar2;
			SetLabel(m_leftTitleTrans,TextData.GetText(160037,new string[]{TextData.GetText(160028)}));
		}else if ( 3 == turn )
		{
			pkTurn = CGuildWarSys.GuildWarStatus.GuildWar_PKWar3;
			SetLabel(m_leftTitleTrans,TextData.GetText(160037,new string[]{TextData.GetText(160029)}));
		}
		int isInPk = CGuildWarSys.Instance.m_isSelfInPkWar;
		if(m_showLastWeekRes)
		{
			isInPk = CGuildWarSys.Instance.GetLastIsSelfInPkWar(pkTurn);
		}

		SetActive(GetTrans(m_citWarResTrans,"stampInpk"),false);
		SetActive(GetTrans(m_citWarResTrans,"stampOutpk"),false);

		// The damage rank button is shown only when the own guild holds a city war rank.
		if (m_selfCityWarRank > 0 )
		{
			SetActive(GetTrans(m_citWarResTrans,"damageRankBtn"),true);
		}else 
		{
			SetActive(GetTrans(m_citWarResTrans,"damageRankBtn"),false);
		}

		int i = turn-1;

		Transform leftTrans = GetTrans(m_citWarResTrans,"leftScrRoot");
		//这种可能性要么：服务器没下发16匹配。要么场面上都有空位置。
		tortador.GWarDuelTurnPair pkWarPair = null;
		if (CGuildWarSys.Instance.m_PkWarPairsArr != null && i < CGuildWarSys.Instance.m_PkWarPairsArr.turns.Count)
		{
			pkWarPair = CGuildWarSys.Instance.m_PkWarPairsArr.turns[i];
		}
		// With no pair data for this turn, both sides are blanked and nothing else is drawn.
		if ( pkWarPair == null)
		{
			//刷新成空位置的状态
			for ( int j =0; j< 2; j++ )
			{
				if ( j == 0 )
				{
					leftTrans =  GetTrans(m_citWarResTrans,"leftScrRoot");
				}else 
				{
					leftTrans =  GetTrans(m_citWarResTrans,"rightScrRoot");
				}
				for(int k=1; k<=4; k++)
				{
					Transform pairItem = GetTrans(leftTrans,"pair_item"+k);
					SetActive(pairItem,false);
				}
			}
			return;
		}
		for ( int j =0; j< 2; j++ )
		{
			if ( j == 0 )
			{
				leftTrans =  GetTrans(m_citWarResTrans,"leftScrRoot");
			}else 
			{
				leftTrans =  GetTrans(m_citWarResTrans,"rightScrRoot");
			}
			for(int k=1; k<=4; k++)
			{
				Transform item = GetTrans(leftTrans,"pair_item"+k);
				SetActive(item,false);
				if ( pkWarPair.groups.Count > j )
				{
					int index = k-1;
					if ( index < pkWarPair.groups[j].pairs.Count )
					{
						SetActive(item,true);

						SPkWarPairItem(item, pkWarPair.groups[j].pairs[index]);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The red guild goes in item1 and the black guild in item2. Both are drawn as undecided: win
	/// icon hidden, lose background on. An empty or null name gets placeholder text. The label
	/// color is reset to white so that the color tag in the text decides the final color.
	/// </summary>
	private void SPkWarPairItem(Transform trans, tortador.GWarDuelPair tPair)
	{
		//red
		Transform itemTrans = GetTrans(trans,"item1");
		SetActive(GetTrans(itemTrans,"winico"),false);
		SetActive(GetTrans(itemTrans,"bgWin"),false);
		SetActive(GetTrans(itemTrans,"bgLose"),true);
		Transform   nameTrans = GetTrans(itemTrans,"name");
		SetLabel(nameTrans,tPair.red_name);
		string tmpStr1 = tPair.red_name;
		UIWidget uiWidget = nameTrans.GetComponent<UIWidget>();
		if ( uiWidget != null )
		{
			uiWidget.color = Color.white;
		}
		if (tmpStr1 == null || tmpStr1 == "")
		{
			SetLabel(nameTrans, TextData.GetText(400193));
		}else {
			SetLabel(nameTrans,"[781806]" + tmpStr1);
		}
		// The entry is removed before it is added because the same label transform is reused on
		// every redraw and Dictionary.Add rejects duplicates. Only a positive gid becomes
		// clickable.
		if (m_CityResGIDDic.ContainsKey(nameTrans))
		{
			m_CityResGIDDic.Remove(nameTrans);
		}
		if ( tPair.red > 0 )
		{
			m_CityResGIDDic.Add(nameTrans,tPair.red);
		}
		//black
		itemTrans = GetTrans(trans,"item2");
		SetActive(GetTrans(itemTrans,"winico"),false);
		SetActive(GetTrans(itemTrans,"bgWin"),false);
		SetActive(GetTrans(itemTrans,"bgLose"),true);
		nameTrans = GetTrans(itemTrans,"name");
		string tmpStr2 = tPair.black_name;
		uiWidget = nameTrans.GetComponent<UIWidget>();
		if ( uiWidget != null )
		{
			uiWidget.color = Color.white;
		} 
		if (tmpStr2 == null || tmpStr2 == "")
		{
			SetLabel(nameTrans, TextData.GetText(400193));
		}else {
			SetLabel(nameTrans,"[781806]" + tmpStr2);
		}
		if (m_CityResGIDDic.ContainsKey(nameTrans))
		{
			m_CityResGIDDic.Remove(nameTrans);
		}
		if ( tPair.black > 0 )
		{
			m_CityResGIDDic.Add(nameTrans,tPair.black);
		}
	}
	
	/// <summary>
	/// The fight button depends on the live m_isSelfInPkWar flag, not on the last-week variant.
	/// </summary>
	private void RefreshPreparePKWar()
	{
		if( CGuildWarSys.Instance.m_isSelfInPkWar == 1 )
		{
			SetActive(m_fightBtnTrans,true);
		}else 
		{
			SetActive(m_fightBtnTrans,false);
		}
		RefreshPkWarPair(1);
	}
	
	/// <summary>
	/// Maps a phase index of 1 to 5 to a text id. Any other value gives an empty string.
	/// </summary>
	private string GetTrunChineseStr(int turn)
	{
		if ( 1 == turn)
		{
			return TextData.GetText(400194);
		}else if ( 2 == turn)
		{
			return TextData.GetText(400195);
		}else if ( 3 == turn)
		{
			return TextData.GetText(400196);
		}else if ( 4 == turn)
		{
			return TextData.GetText(400197);
		}else if ( 5 == turn)
		{
			return TextData.GetText(400198);
		}
		return "";
	}
	
	/// <summary>
	/// nowStep numbers the phases of a round from 1: odd values are preparation and even values are
	/// attack, and turnCN = (nowStep+1)/2. The target time is start + (T+G)*turnCN for attack and T
	/// less for preparation. With T=60 and G=30, phase 1 ends at start+30, phase 2 at start+90,
	/// phase 3 at start+120 and phase 4 at start+180. Rounds 2 and 3 add m_PkWarARoundGapTime.
	/// </summary>
	private void UpdatePkWarCountTime(int turn , int nowStep)
	{
		DateTime tmpDate;
		if ( 1 == turn)
		{
			tmpDate = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar1);
		}else if ( 2 == turn)
		{
			tmpDate = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar2);
		}else if ( 3 == turn)
		{
			tmpDate = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar3);
		}
		else 
		{
			return;
		}
		int turnCN = (nowStep + 1)/2;
		TimeSpan tmpDelta;
		if(nowStep % 2 == 0)
		{//攻击阶段
			m_countDownPrix = "[ff0f0f]"+TextData.GetText(160035,new string[]{GetTrunChineseStr(turnCN)});
			int tmpModify = (CGuildWarSys.Instance.m_PkWarATurnTime + CGuildWarSys.Instance.m_PkWarATurnGapTime) * turnCN;
			tmpDate = tmpDate.AddSeconds(tmpModify);
		}
		else 
		{//准备阶段
			m_countDownPrix = "[ff0f0f]"+TextData.GetText(160067,new string[]{GetTrunChineseStr(turnCN)});
			int tmpModify = (CGuildWarSys.Instance.m_PkWarATurnTime + CGuildWarSys.Instance.m_PkWarATurnGapTime) * turnCN;
			tmpDate = tmpDate.AddSeconds(tmpModify);
			tmpDate = tmpDate.AddSeconds(-CGuildWarSys.Instance.m_PkWarATurnTime);
		}

		if ( 1 != turn)
		{
			tmpDate = tmpDate.AddSeconds(CGuildWarSys.Instance.m_PkWarARoundGapTime);
		}

		m_countDownDestTime = tmpDate;
		tmpDelta = tmpDate - TimerSys.Instance.GetCurrentDate();
		SelectCountDownSpeed();
		// When the remaining time elapses, the next phase recomputes its own target. The chain
		// stops after phase 10, which is the fifth attack.
		TimerSys.Instance.AddTimerEventByLeftTime(delegate 
		                                          {
			if(nowStep < 10)
			{
				UpdatePkWarCountTime(turn,nowStep+1);
			}
		}
		, (float)tmpDelta.TotalSeconds
		                                          );
	}
	
	//处理战斗服务器反回数据
	private void RefreshPKWar(int warIndex)
	{
		if( CGuildWarSys.Instance.m_isSelfInPkWar == 1 )
		{
			//当前为战斗状态：显示战斗按钮 并且显示动态列表
			SetActive(m_fightBtnTrans,true);
			RefreshPkWarPair(warIndex);
		}else 
		{
			if (m_bClickSeeRealStatus)
			{
				//只有在查看当前真实状态才会执行到这个if中
				RefreshPkWarPair(warIndex);
			}
			else
			{
				m_pkResGIDDic.Clear();
				//非当前战斗状态
				if ( 1 == warIndex)
				{
					//预告状态开始：隐藏战斗按钮 显示第一轮的对阵列表
					SetActive(m_fightBtnTrans,false);
					RefreshPkWarPair(1);
				}else if ( 2 == warIndex )
				{
					//预告 到第二轮 第一轮打完
					SetPKWar1Res();
				}else if ( 3 == warIndex )
				{
					//预告 到第三轮
					SetPKWar2Res();
				}
			}
		}
	}
	
	/// <summary>
	/// With turn-one status data, group 0 fills the left list and group 1 the right. Without it,
	/// pairs are rebuilt from the final ranking as result[0] vs result[1], result[2] vs result[3],
	/// and so on. The first four pairs go left, the next four go right, and later pairs are
	/// dropped. Red, the better-placed entry, is marked winner. For example, 7 results give (7+1)/2
	/// = 4 pairs, all on the left, and the last pair has no black side.
	/// </summary>
	private void SetPKWar1Res()
	{
		SetActive(m_guildPKWar1EndTrans,true);
		SetLabel(m_leftTitleTrans,TextData.GetText(160039,new string[]{TextData.GetText(160027)}));
		//先清空数据
		m_resLeftStatusList.Clear();
		m_resRightStatusList.Clear();
		if(m_PKWar1Res == null)
		{
			//临时处理容错,查看之前周的时候走这段
			if(m_PKWarAllRes != null)
			{
				int count = (m_PKWarAllRes.result.Count + 1) / 2;
				for (int i = 0; i < count; i++ )
				{
					int redIndex = i * 2;
					int blackIndex = redIndex + 1;
					GWarDuelGropTurnPairStatus data = new GWarDuelGropTurnPairStatus();
					if ( redIndex < m_PKWarAllRes.result.Count )
					{
						data.red = m_PKWarAllRes.result[redIndex].gid;
						data.red_name = m_PKWarAllRes.result[redIndex].name;
						data.winner = data.red;
					}
					if ( blackIndex < m_PKWarAllRes.result.Count )
					{
						data.black = m_PKWarAllRes.result[blackIndex].gid;
						data.black_name = m_PKWarAllRes.result[blackIndex].name;
						data.winner = data.red;
					}
					if ( m_resLeftStatusList.Count < 4)
					{
						m_resLeftStatusList.Add( data);
					}else if ( m_resRightStatusList.Count < 4)
					{
						m_resRightStatusList.Add( data);
					}
				}
			}
		}else 
		{
			if( m_PKWar1Res.groups.Count > 0 && m_PKWar1Res.groups[0].status != null )
			{
				for( int i = 0 ; i < m_PKWar1Res.groups[0].status.Count ; i ++ )
				{
					m_resLeftStatusList.Add( m_PKWar1Res.groups[0].status[i]);
				}
			}
			if( m_PKWar1Res.groups.Count > 1 && m_PKWar1Res.groups[1].status != null)
			{
				for( int i = 0 ; i < m_PKWar1Res.groups[1].status.Count ; i ++ )
				{
					m_resRightStatusList.Add( m_PKWar1Res.groups[1].status[i] );
				}
			}
		}

		// Each scroll view is created once. Its row callback reads the list field when rows are
		// drawn, so later refreshes only need InitItemCount with the new count.
		if(NullUtil.IsNull(m_PK1ResScrL))
		{
			m_PK1ResScrL = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(m_guildPKWar1EndTrans,"leftScrRoot").gameObject);
			
			GameObject itemPrefab = (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem, m_PK1ResItemName, RessStorgeType.RST_Never, null);
			m_PK1ResScrL.Init(GetTrans("leftScrRoot"), itemPrefab, null, null, null, m_PK1ResItemBox, new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical);
			m_PK1ResScrL.SetInitItemCall(delegate(Transform rowTrans, int index) {
				if( index < m_resLeftStatusList.Count )
				{
					tortador.GWarDuelGropTurnPairStatus vs = m_resLeftStatusList[index];
					SetPKWarResItem(rowTrans,vs);
				}
				else 
				{
					SetActive(rowTrans,false);
				}
			});
		}
		m_PK1ResScrL.InitItemCount(m_resLeftStatusList.Count);
		m_PK1ResScrL.getDraggableCamera().transform.localPosition += new Vector3(0,8.7f,0);

		if(NullUtil.IsNull(m_PK1ResScrR))
		{
			m_PK1ResScrR = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(m_guildPKWar1EndTrans,"rightScrRoot").gameObject);
			
			GameObject itemPrefab = (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem, m_PK1ResItemName, RessStorgeType.RST_Never, null);
			m_PK1ResScrR.Init(GetTrans("rightScrRoot"), itemPrefab, null, null, null, m_PK1ResItemBox, new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical);
			m_PK1ResScrR.SetInitItemCall(delegate(Transform rowTrans, int index) {
				if( index < m_resRightStatusList.Count )
				{
					tortador.GWarDuelGropTurnPairStatus vs = m_resRightStatusList[index];
					SetPKWarResItem(rowTrans,vs);
				}
				else 
				{
					SetActive(rowTrans,false);
				}
			});
		}
		m_PK1ResScrR.InitItemCount(m_resRightStatusList.Count);
		m_PK1ResScrR.getDraggableCamera().transform.localPosition += new Vector3(0,8.7f,0);
	}
	
	/// <summary>
	/// Each side has two fixed group slots. They are hidden first, so unused slots stay hidden. The
	/// fallback pairs consecutive final places the same way as round one, but caps each side at two
	/// pairs. For example, 5 results give 3 pairs: two on the left and one on the right.
	/// </summary>
	private void SetPKWar2Res()
	{
		SetActive(m_guildPKWar2EndTrans,true);
		SetLabel(m_leftTitleTrans,TextData.GetText(160039,new string[]{TextData.GetText(160028)}));
		//首先，还是先暴力清空ui界面
		Transform leftParent = GetTrans(m_guildPKWar2EndTrans, "left");
		//上层左边按钮
		Transform leftResultTran = GetTrans(leftParent,"result");

		Transform flagBrotherTrans =GetTrans(leftResultTran,"group0");
		SetActive(flagBrotherTrans,false);

		Transform flagSoldierTrans =GetTrans(leftResultTran,"group1");
		SetActive(flagSoldierTrans,false);
		
		Transform rightParent = GetTrans(m_guildPKWar2EndTrans,"right");
		Transform rightResultTran = GetTrans(rightParent,"result");
		Transform rightFlagBrotherTrans =GetTrans(rightResultTran,"group0");
		Transform rightFlagSoldierTrans =GetTrans(rightResultTran,"group1");
		SetActive(rightFlagBrotherTrans,false);
		SetActive(rightFlagSoldierTrans,false);

		//上层集合
		List<tortador.GWarDuelGropTurnPairStatus> itemlist = new List<GWarDuelGropTurnPairStatus>();
		List<tortador.GWarDuelGropTurnPairStatus> rightItemlist = new List<GWarDuelGropTurnPairStatus>();
		if(m_PKWar2Res == null)
		{
			if(m_PKWarAllRes != null )
			{
				int count = (m_PKWarAllRes.result.Count + 1 )/ 2;
				for(int i = 0 ; i < count ; i++)
				{
					int redIndex = i * 2;
					int blackIndex = redIndex + 1;
					GWarDuelGropTurnPairStatus data = new GWarDuelGropTurnPairStatus();
					if ( redIndex < m_PKWarAllRes.result.Count )
					{
						data.red = m_PKWarAllRes.result[redIndex].gid;
						data.red_name = m_PKWarAllRes.result[redIndex].name;
						data.winner = data.red;
					}
					if ( blackIndex < m_PKWarAllRes.result.Count )
					{
						data.black = m_PKWarAllRes.result[blackIndex].gid;
						data.black_name = m_PKWarAllRes.result[blackIndex].name;
						data.winner = data.red;
					}
					if ( itemlist.Count < 2)
					{
						itemlist.Add( data);
					}else if ( rightItemlist.Count < 2)
					{
						rightItemlist.Add( data);
					}
				}
			}
		}else 
		{
			if( m_PKWar2Res.groups.Count > 0 && m_PKWar2Res.groups[0].status != null )
			{
				for( int i = 0 ; i < m_PKWar2Res.groups[0].status.Count ; i ++ )
				{
					itemlist.Add( m_PKWar2Res.groups[0].status[i]);
				}
			}
			if( m_PKWar2Res.groups.Count > 1 && m_PKWar2Res.groups[1].status != null)
			{
				for( int i = 0 ; i < m_PKWar2Res.groups[1].status.Count ; i ++ )
				{
					rightItemlist.Add( m_PKWar2Res.groups[1].status[i] );
				}
			}
		}

		for(int i = 0 ; i < 2 ; i++)
		{
			Transform child = GetTrans(leftResultTran,"group"+i);
			if ( i < itemlist.Count)
			{
				SetActive(child,true);
				Transform childItem = GetTrans(child,"item1");
				SetPKWarResItem(child,itemlist[i]);
			}
		}
		for(int i = 0 ; i < 2 ; i++)
		{
			Transform child = GetTrans(rightResultTran,"group"+i);
			if ( i < rightItemlist.Count)
			{
				SetActive(child,true);
				SetPKWarResItem(child,rightItemlist[i]);
			}
		}
	}

	/// <summary>
	/// A side is drawn as winner when its gid equals winner. If both gids equal the winner value,
	/// both sides show as winners. Empty names get placeholder text, and only positive gids are
	/// registered for clicks. The entry is removed before it is added because row labels are
	/// reused.
	/// </summary>
	private void SetPKWarResItem(Transform trans, tortador.GWarDuelGropTurnPairStatus tARes)
	{
		SetActive(trans,true);
		//red
		Transform itemTrans = GetTrans(trans,"item1");
		bool redWin = false;
		if (tARes.red == tARes.winner)
		{
			redWin = true;
		}
		SetActive(GetTrans(itemTrans,"winico"),redWin);
		SetActive(GetTrans(itemTrans,"bgWin"),redWin);
		SetActive(GetTrans(itemTrans,"bgLose"),!redWin);
		Transform nameTrans = GetTrans(itemTrans,"name");
		UIWidget uiWidget = nameTrans.GetComponent<UIWidget>();
		if ( uiWidget != null )
		{
			uiWidget.color = Color.white;
		}
		if (tARes.red_name == null || tARes.red_name == "")
		{
			SetLabel(nameTrans, TextData.GetText(400193));
		}else {
			SetLabel(nameTrans,"[781806]" + tARes.red_name);
		}
		if (m_pkResGIDDic.ContainsKey(nameTrans))
		{
			m_pkResGIDDic.Remove(nameTrans);
		}
		if ( tARes.red > 0 )
		{
			m_pkResGIDDic.Add(nameTrans,tARes.red);
		}
		//black
		itemTrans = GetTrans(trans,"item2");
		bool blackWin = false;
		if (tARes.black == tARes.winner)
		{
			blackWin = true;
		}
		SetActive(GetTrans(itemTrans,"winico"),blackWin);
		SetActive(GetTrans(itemTrans,"bgWin"),blackWin);
		SetActive(GetTrans(itemTrans,"bgLose"),!blackWin);
		nameTrans = GetTrans(itemTrans,"name");
		uiWidget = nameTrans.GetComponent<UIWidget>();
		if ( uiWidget != null )
		{
			uiWidget.color = Color.white;
		}
		if (tARes.black_name == null || tARes.black_name == "")
		{
			SetLabel(nameTrans, TextData.GetText(400193));
		}else {
			SetLabel(nameTrans,"[781806]" + tARes.black_name);
		}
		if (m_pkResGIDDic.ContainsKey(nameTrans))
		{
			m_pkResGIDDic.Remove(nameTrans);
		}
		if ( tARes.black > 0 )
		{
			m_pkResGIDDic.Add(nameTrans,tARes.black);
		}
	}
	
	//---------------------------------//
	
	//战斗全部结束后
	
	//---------------------------------//
	
	private void RefreshAllEnd()
	{
		if(NullUtil.IsNull(m_infoTransDic))
		{
			m_infoTransDic = new Dictionary<Transform, int>();
		}
		m_infoTransDic.Clear();
		SetLabel(m_leftTitleTrans,TextData.GetText(160040));
		SetGuildAllEndRes();
	}

	/// <summary>
	/// Places 1–2 go in the champion block, places 3–4 in the thirdnforth block, and places 5 and
	/// below in a scroll list with two per row. When there is no ranking, only the two top blocks
	/// are hidden.
	/// </summary>
	private void SetGuildAllEndRes()
	{
		//清理值
		m_countSpeed = 0;
		SetActive(m_guildPKWarAllEndTrans,true);
		SetLabel(m_leftTitleTrans,TextData.GetText(160040));
		Transform chamFlagTran = GetTrans(m_guildPKWarAllEndTrans,"champion");
		Transform tnTran = GetTrans(m_guildPKWarAllEndTrans,"thirdnforth");

		if(NullUtil.IsNull(m_PKWarAllRes))
		{
			SetActive(GetTrans(chamFlagTran,"guild"), false);
			SetActive(GetTrans(tnTran,"guild"),false);
		}else 
		{
			for ( int i = 0 ; i < 2 ; i ++ )
			{
				int index1 = i * 2 ;
				int index2 = index1 + 1;
				Transform item = null;
				if( i == 0)
				{
					item = chamFlagTran;
				}
				else 
				{
					item = tnTran;
				}
				Transform groupTran = GetTrans(item,"guild");
				int visibleItemCount = 0;
				// Each slot's name is blanked before filling, so a missing place shows an empty
				// label. A block with no entries at all is hidden.
				SetPKWarAllResItemNull(GetTrans(groupTran,"item1"));
				if( index1 < m_PKWarAllRes.result.Count )
				{
					SetActive(groupTran, true);
					SetPKWarAllResItem(GetTrans(groupTran,"item1"),m_PKWarAllRes.result[index1],index1+1);
					visibleItemCount++;
				}
				SetPKWarAllResItemNull(GetTrans(groupTran,"item2"));
				if( index2 < m_PKWarAllRes.result.Count )
				{
					SetActive(groupTran, true);
					SetPKWarAllResItem(GetTrans(groupTran,"item2"),m_PKWarAllRes.result[index2],index2+1);
					visibleItemCount++;
				}
				if( visibleItemCount == 0 )
				{
					SetActive(groupTran, false);
				}
			}
			
			if(null == m_GuildAllResScrElse)
			{
				m_GuildAllResScrElse = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("otherScrRoot").gameObject);
				GameObject itemPrefab = (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem, m_prefabNameElse, RessStorgeType.RST_Never, null );
			m_GuildAllResScrElse.Init(GetTrans("otherScrRoot"), itemPrefab, null, null, null, m_vecElseBox, new Vector2(1f, 3f), LimitScrollViewDirection.SVD_Vertical);
			m_GuildAllResScrElse.SetInitItemCall(
				delegate(Transform rowTrans, int index) 
				{
					// Row index n shows places 5+2n and 6+2n, taken from result[4+2n] and
					// result[5+2n]. For example, row 0 shows places 5–6 from result[4] and
					// result[5].
					int beginCount = 5 + index * 2;
					string preCode = TextData.GetText(400032)+ beginCount + "-" + (beginCount + 1) + TextData.GetText(400033);
					SetLabel(GetTrans(rowTrans,"label"),preCode);
					int item1Index = index * 2 + 4;
					int item2Index = item1Index + 1;
					SetPKWarAllResItemNull(GetTrans(rowTrans,"item1"));
					SetPKWarAllResItemNull(GetTrans(rowTrans,"item2"));
					if( item1Index < m_PKWarAllRes.result.Count )
					{
						SetPKWarAllResItem(GetTrans(rowTrans,"item1"),m_PKWarAllRes.result[item1Index],beginCount);
					}
					if( item2Index < m_PKWarAllRes.result.Count )
					{
						SetPKWarAllResItem(GetTrans(rowTrans,"item2"),m_PKWarAllRes.result[item2Index],beginCount+1);
					}
				}
				);
			}
			// This gives the number of rows for places past the fourth. For example, 9 results
			// give (5+1)/2 = 3 rows, with place 9 alone. 2 results give (-1)/2, which C# truncates
			// to 0, and 0 results give -1, which is clamped to 0.
			int count = m_PKWarAllRes.result.Count - 4 ; 
			count = ( count + 1 )/2;
			if(count < 0)
			{
				count = 0;
			}
			m_GuildAllResScrElse.InitItemCount(count);
		}
	}

	TortaDorLimitScrollView m_GuildAllResScrElse = null;
	Dictionary<Transform,int> m_infoTransDic = null;
	
	/// <summary>
	/// The name label gets "rank.name". The separate rank label is written only for ranks above 3.
	/// A positive gid is registered so that the name can be clicked.
	/// </summary>
	private void SetPKWarAllResItem(Transform trans, tortador.GWarDuelResultItem tRes, int rank)
	{
		Transform nameTrans = GetTrans(trans,"name");
		SetLabel(nameTrans,rank + "."+tRes.name);
		if(rank > 3)
		{
			SetLabel(GetTrans(trans,"rank"),rank);
		}
		if(m_infoTransDic.ContainsKey(nameTrans))
		{
			m_infoTransDic.Remove(nameTrans);
		}
		if( tRes.gid > 0 )
		{
			m_infoTransDic.Add(nameTrans,tRes.gid);
		}
	}

	/// <summary>
	/// Clears only the name text.
	/// </summary>
	private void SetPKWarAllResItemNull(Transform trans)
	{
		Transform nameTrans = GetTrans(trans,"name");
		SetLabel(nameTrans,"");
	}
	
	/// <summary>
	/// Available only to guilds that are not in the duel, and only once the city war has ended. The
	/// flag makes RefreshPKWar show live pairs. CityWarEnd is shifted to the next status in the
	/// enum's numeric order, so the main area shows the following stage while the steps keep the
	/// real status.
	/// </summary>
	private void HandleSeeZhanKuangBtn()
	{
		if (CGuildWarSys.Instance.m_isSelfInPkWar == 1)
		{
			return;
		}
		var gwState = CGuildWarSys.Instance.GetGuildWarStatus();
		if(gwState < CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd)
		{
			return;
		}
		m_bClickSeeRealStatus = true;
		DoWindowTopUIRefresh(gwState);
		if(gwState == CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd)
		{
			gwState = CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd + 1;
		}
		DoWindowMainUIRefresh(gwState);
	}

	/// <summary>
	/// Shows the stored result for a clicked stage. In last-week mode the status counts as AllEnd.
	/// Clicking the stage that is already current rebuilds the whole window through
	/// InitWindowDetail. Any other stage shows its panel and highlights the clicked step, because
	/// stepSelect -1 becomes the step.
	/// </summary>
	private void ShowStepResult(int step)
	{
		DefaultUIActive();
		CGuildWarSys.GuildWarStatus curWarState = CGuildWarSys.Instance.GetGuildWarStatus();
		if(m_showLastWeekRes)
		{
			curWarState = CGuildWarSys.GuildWarStatus.GuildWar_AllEnd;
		}
		//进行特例处理，处理，点击查看战斗的时候如果已经真实到了城战结束这个时候   要等待第一次出此时的战斗队伍
		if( step == 2 
		   && CGuildWarSys.Instance.m_isSelfInPkWar == 1
		   && curWarState == CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd)
		{
			RefreshPkWarPair(1);
			UpdateStepSelectUI(step,step);
			return;
		}
		//点击本身会产生 更新节点
		if( m_nowStep == step )
		{
			InitWindowDetail();
			return;
		}
		// Steps map to panels as follows: 1 is the finalist list, 2 the round-one results, 3 the
		// round-two results, and 4 the final standings.
		if(1 == step )
		{
			RefreshCityWarFinalRes();
		}else if (2 == step )
		{
			SetPKWar1Res(); 
		}else if (3 == step )
		{
			SetPKWar2Res();
		}
		else if (4 == step )
		{
			SetGuildAllEndRes();
		}
		UpdateStepSelectUI(step,-1);
	}
	
	/// <summary>
	/// While the live-status view is shown, any click ends it, and the back button returns to the
	/// normal view instead of reaching the base handler. Otherwise, the back button clears
	/// m_isInGuildWarState for the current week before the base handles it. Clicks are then checked
	/// against the four gid dictionaries in a fixed order: finalists, pair names, final standings,
	/// round results. The first match opens guild info.
	/// </summary>
	override protected void HandleWidgetClick(GameObject gb)
	{
		if(m_bClickSeeRealStatus)
		{
			m_bClickSeeRealStatus = false;
			if(gb.name == "back_btn")
			{
				InitWindowDetail();
				return;
			}
		}
		else if(gb.name == "back_btn" && !m_showLastWeekRes)
		{
			CGuildWarSys.Instance.m_isInGuildWarState = false;
		}
		base.HandleWidgetClick(gb);
		if( gb == null )
		{
			return;
		}
		if(!NullUtil.IsNull(m_cityWarFinalListDic) && m_cityWarFinalListDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_cityWarFinalListDic[gb.transform]);
		}
		else if(!NullUtil.IsNull(m_CityResGIDDic) && m_CityResGIDDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_CityResGIDDic[gb.transform]);
		}
		else if(!NullUtil.IsNull(m_infoTransDic) && m_infoTransDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_infoTransDic[gb.transform]);
		}
		else if(!NullUtil.IsNull(m_pkResGIDDic) && m_pkResGIDDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_pkResGIDDic[gb.transform]);
		}
		else 
		{
			switch (gb.name)
			{
			case "award":
			{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_reward_ui_window,true);
					break;
			}
			case "damageRankBtn":
			{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_rank_ui_window,true);
					break;
			}
			case "switchBtn":
			{
				// Requests last-week data. A reply code of 0 raises a game state change to the
				// last-week rank state.
				CGuildWarSys.Instance.UINetDataReqLastWeek((int code)=>{
					if(code == 0)
					{
						//全局状态切换到上周排名
						GameRoot.GetGameSystem<EventSys>().AddEvent( EEventType.ChangeGameState , JalvoLiaStateType.GuildWarLastWeekRankState );
					}       
				});
				break;
			}
			case "fight_btn":
			{
					HandleFightBtn();
					break;
			}
			case "fight_btnTest":
			{
				// On reply code 0, the last-week rank window opens.
				CGuildWarSys.Instance.UINetDataReqLastWeek((int code)=>{
					if(code == 0)
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_rank_ui_window,true);
					}
				});
				break;
			}case "zhankuangBtn":
			{
				HandleSeeZhanKuangBtn();
				break;
			}
			case "step1":
			{
				ShowStepResult(1);
				break;
			}
			case "step2":
			{
				ShowStepResult(2);
				break;
			}
			case "step3":
			{
				ShowStepResult(3);
				break;
			}
			case "step4":
			{
				ShowStepResult(4);
				break;
			}
		}
	}
	}
	
	/// <summary>
	/// Ignores gids that are not positive. Otherwise it passes the guild's city rank together with
	/// the gid to ViewGuid.
	/// </summary>
	private void HandleSeeGuildInfo(int gid)
	{
		if(gid > 0)
		{
			int rank = CGuildWarSys.Instance.GetCityRankByGid(gid);
			CGuildWarSys.Instance.ViewGuid(gid,rank);
		}
	}
	
	private void HandleSeePlayerInfo(int rid)
	{
	}

	/// <summary>
	/// Uses the live status in every mode. The city war preparation and fight states send the
	/// attack-city enter request. Duel preparation and rounds 1 to 3 send the battle enter request
	/// with false. Any other status sends nothing.
	/// </summary>
	private void HandleFightBtn()
	{
		CGuildWarSys.GuildWarStatus winStatus = CGuildWarSys.Instance.GetGuildWarStatus();
		int index = CGuildWarSys.Instance.GetCountOfPkWar();
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			CGuildWarSys.Instance.SendAttackCityEnterReq();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			CGuildWarSys.Instance.SendBattleGuildEnterReq(false);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			CGuildWarSys.Instance.SendBattleGuildEnterReq(false);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			CGuildWarSys.Instance.SendBattleGuildEnterReq(false);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			CGuildWarSys.Instance.SendBattleGuildEnterReq(false);
			break;
		}
	}
	
	
	
}
