using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Data for one entry in the push scroll view: the label text and whether its on icon or off icon
/// is shown.
/// </summary>
public class PushItemData
{
	public string m_name;
	public bool m_isOn;

	public PushItemData()
	{}

	public PushItemData(string name, bool isOn)
	{
		m_name = name;
		m_isOn = isOn;
	}
}

public class HandlePortraitSettingWindow : WindowRoot
{
	/// <summary>
	/// Callbacks that the owner assigns. The window raises them from its click handlers.
	/// </summary>
	public Action m_onCloseBtn;
	public Action<bool> m_music;
	public Action<bool> m_voice;
	public Action m_onExitClicked;
	public Action<int> m_onChangeResolution;
	public Action<int> m_onItemClicked;

	/// <summary>
	/// Holds the resolution buttons, indexed by resolution type: 1 is low, 2 is medium and 3 is
	/// high. SetUIElement fills these slots.
	/// </summary>
	private Transform[] transArray = new Transform[4];
	private Transform m_musicNode;
	private Transform m_voiceNode;
	private Transform m_mediumRes;
	private Transform m_lowRes;
	private Transform m_highRes;
	private TortaDorScollView m_pushScrollView;
	private Transform m_pushScrollViewRootNode;
	private GameObject m_pushScrollViewItem;
	private List<CScrollConstruct> m_pushScrollViewCSList;
	/// <summary>
	/// This asset name is used to load the row prefab in SetUIElement and to remove it again in
	/// ClearMemory.
	/// </summary>
	private string m_pushscrollviewiteName = "portraitPushItem";
	private Vector2 m_pushScrollViewScale = new Vector2(398, 0);

	private string strMusic;
	private string strVoice;
	private bool isMusicOn = true;
	private bool isVoiceOn = true;
	private int m_resoulutionType;

	/// <summary>
	/// InitScrollView relies on m_pushScrollViewRootNode and m_pushScrollViewCSList, which
	/// SetUIElement assigns during CreateWindow.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, true, -1);
		base.InitWindow(open, state);
		
		if (open)
		{
			InitScrollView();
		}
	}

	protected override void ClearMemory()
	{
		base.ClearMemory();
		
		// Destroys the scroll view's rows and releases the row prefab loaded under
		// m_pushscrollviewiteName.
		if (m_pushScrollView != null)
		{
			m_pushScrollView.ClearAndDestoryFromMemory();
		}

		m_pushScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_pushscrollviewiteName);
	}

	private void InitScrollView()
	{
		// The view is built only once. Later opens reuse the existing instance.
		if (NullUtil.IsNull(m_pushScrollView))
		{
			m_pushScrollView = new TortaDorScollView(m_pushScrollViewRootNode, m_pushScrollViewCSList, ScrollViewDirection.SVD_Vertical , null , true );
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
	}

	private void SetUIElement()
	{
		// The preferences store sound state in reverse. An empty or missing string means on, and
		// any non-empty value means off. OnSoundBtn writes "" to turn a sound on and "setOff" to
		// turn it off.
		string isoptionmusic = PlayerPrefs.GetString("key_Music");
		string isoptionvoice = PlayerPrefs.GetString("key_Voice");
		if(isoptionmusic == null || isoptionmusic == "")
		{
			isMusicOn = true;
		}
		else
		{
			isMusicOn = false;
		}
		if(isoptionvoice == null || isoptionvoice == "")
		{
			isVoiceOn = true;
		}
		else
		{
			isVoiceOn = false;
		}
		// Each toggle has "on" and "off" children, and only one of them is shown at a time.
		m_musicNode = GetTrans("musicBtn");
		m_voiceNode = GetTrans("voiceBtn");
		if(isMusicOn)
		{
			SetActive(GetTrans(m_musicNode , "on"), true);
			SetActive(GetTrans(m_musicNode , "off"), false);
		}
		else
		{
			SetActive(GetTrans(m_musicNode , "on"), false);
			SetActive(GetTrans(m_musicNode , "off"), true);
		}
		if(isVoiceOn)
		{
			
			SetActive(GetTrans(m_voiceNode , "on"), true);
			SetActive(GetTrans(m_voiceNode , "off"), false);
		}
		else
		{
			SetActive(GetTrans(m_voiceNode , "on"), false);
			SetActive(GetTrans(m_voiceNode , "off"), true);
		}

		// The loaded row prefab becomes the only template in the construct list that the scroll
		// view is built from.
		m_pushScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_pushscrollviewiteName , RessStorgeType.RST_Never) as GameObject;
		m_pushScrollViewCSList = new List<CScrollConstruct>() ;
		CScrollConstruct csc = new CScrollConstruct(m_pushScrollViewItem , m_pushScrollViewScale ,1 , null ) ;
		m_pushScrollViewCSList.Add( csc ) ;
		m_pushScrollViewRootNode = GetTrans("setting_scroll_view_root");

		m_mediumRes = GetTrans("img_mediumBtn");
		m_lowRes = GetTrans("img_lowBtn");
		m_highRes = GetTrans("img_highBtn");
		transArray[1] = m_lowRes;
		transArray[2] = m_mediumRes;
		transArray[3] = m_highRes;
		// Restores the highlight for the saved resolution type.
		int type = PlayerPrefs.GetInt("resolution");
		HandleQualityDisplayOn(type);
	}

	public void RefreshPortraitSettingWindow(List<PushItemData> pushList)
	{
		RefreshSettingScrollView(pushList);
	}

	private void RefreshSettingScrollView(List<PushItemData> pushList)
	{
		int scrollNum = -1;
		// Each scroll row holds two entries, so the row count is the entry count rounded up. For
		// example, 5 entries give 3 rows, 4 give 2, and an empty list gives 0.
		if (pushList.Count % 2 == 0)
		{
			scrollNum = pushList.Count / 2;
		}
		else
		{
			scrollNum = (pushList.Count + 1) / 2;
		}
		
		List<CScrollGet> gets = new List<CScrollGet>();
		// The view calls this delegate for each row it needs, and the delegate fills that row from
		// the captured pushList.
		gets.Add(new CScrollGet(0, scrollNum, delegate(Transform transform, int transIndex){ 
			RefreshPushItem(transform, transIndex, pushList);
		}));
		
		if (m_pushScrollView != null)
		{
			m_pushScrollView.ResetCameraPos();
			m_pushScrollView.m_noClickWhileDrag = false;
			m_pushScrollView.GetScrollView(gets, false);
		}
	}

	private void RefreshPushItem(Transform trans, int transIndex , List<PushItemData> pushList)
	{
		// OnItemClicked reads the row index back from this "push_N" name.
		trans.name = "push_" + transIndex;

		for (int i = 0; i < 2; ++i)
		{
			Transform item = GetTrans(trans , "item"+ (i+1) );
			Transform itemName = GetTrans(item , "name");
			Transform itemOn = GetTrans(item , "icoOn");
			Transform itemOff = GetTrans(item , "icoOff");
			// Row N shows entries 2N and 2N+1; for example, row 2 shows entries 4 and 5. A slot
			// past the end of the list is hidden, as happens in the last row of an odd-length
			// list.
			int indexNum = transIndex * 2 + i;
			
			if(pushList.Count > indexNum)
			{
				SetActive( item, true );
				SetLabel(itemName , pushList[indexNum].m_name);
				if (pushList[indexNum].m_isOn)
				{
					SetActive(itemOn, true);
					SetActive(itemOff , false);
				}
				else
				{
					SetActive(itemOn, false );
					SetActive(itemOff , true );
				}
				
			}
			else
			{
				SetActive(item , false);
			}
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// The base handler is skipped when CheckBtnCanClick rejects the click.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}
		
		switch (gb.name)
		{
		case "closebtn":
		case "btn_out":
			OnCloseBtn();
			break;
		case "musicBtn":
		case "voiceBtn":
			OnSoundBtn(gb.transform);
			break;
		case "img_highBtn":
			OnChangeResolution(gb.transform ,3);
			break;
		case "img_mediumBtn":
			OnChangeResolution(gb.transform ,2);
			break;
		case "img_lowBtn":
			OnChangeResolution(gb.transform ,1);
			break;
		// Any name not listed above is treated as a click inside a push row.
		default:
			OnItemClicked(gb.transform);
			break;
		}
	}

	private void OnItemClicked(Transform trans)
	{
		// The clicked object is expected to sit under "itemK", which in turn sits under "push_N".
		// Substring(5) strips "push_" and Substring(4) strips "item". The index is then N*2+K-1;
		// for example, push_2 with item2 gives 5, matching RefreshPushItem. If either parse fails,
		// no callback is raised.
		Transform parent = trans.parent;
		if (NullUtil.IsNull(parent))
		{
			return;
		}

		if (parent.name.Length < 5)
		{
			return;
		}

		string name = parent.parent.name.Substring(5);
		int index = -1;
		if (Int32.TryParse(name, out index))
		{
			int itemNumber = -1;
			if (Int32.TryParse(parent.name.Substring(4), out itemNumber))
			{
				if (!NullUtil.IsNull(m_onItemClicked))
				{
					m_onItemClicked(index * 2 + itemNumber - 1);
				}
			}
		}
	}

	private void HandleCoverDisplay()
	{
		// Shows the cover window, and CloseCoverLayer hides it again after 1.5 seconds.
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cover_ui_window ,RessType.RT_CommonWindow , true);
		StartCoroutine(CloseCoverLayer());
	}
	
	private IEnumerator CloseCoverLayer()
	{
		yield return new WaitForSeconds(1.5f);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cover_ui_window ,RessType.RT_CommonWindow , false);
	}

	private void OnCloseBtn()
	{
		if (!NullUtil.IsNull(m_onCloseBtn))
		{
			m_onCloseBtn();
		}
	}
	
	private void OnSoundBtn(Transform trans)
	{
		Transform onNode = trans.FindChild
			("on");
		Transform offNode = trans.FindChild
			("off");
		// The current state is read from whether the "on" child is active. The toggle is then
		// flipped and saved in the encoding that SetUIElement reads. The callback receives the new
		// state, !isOn.
		bool isOn = onNode.gameObject.activeSelf;
		if (isOn)
		{
			SetActive(onNode, false);
			SetActive(offNode , true);
			if(trans.name == "musicBtn")
			{
				strMusic = "setOff";
				PlayerPrefs.SetString("key_Music", strMusic);
			}
			else
			{
				strVoice = "setOff";
				PlayerPrefs.SetString("key_Voice", strVoice);
			}
		}
		else
		{
			SetActive(onNode, true);
			SetActive( offNode , false);
			if (trans.name == "musicBtn")
			{
				strMusic = "setOff";
				PlayerPrefs.SetString("key_Music", "");
			}
			else
			{
				strVoice = "setOff";
				PlayerPrefs.SetString("key_Voice", "");
			}
		}
		
		if (trans.name == "musicBtn")
		{
			if (!NullUtil.IsNull(m_music))
			{
				m_music(!isOn);
			}
		}
		else if (trans.name == "voiceBtn")
		{
			if (!NullUtil.IsNull(m_voice))
			{
				m_voice(!isOn);
			}
		}
	}

	private void OnExitClicked()
	{
		if (!NullUtil.IsNull(m_onExitClicked))
		{
			m_onExitClicked();
		}
	}
	
	private void OnChangeResolution(Transform trans , int type)
	{
		// Clicking the resolution that is already selected does nothing.
		if (trans.FindChild("on").gameObject.activeSelf == true)
		{
			return;
		}
		HandleCoverDisplay();
		// The cover and highlight update at once. The stored type and the callback only run when
		// the 0.5-second timer fires, which falls inside the 1.5-second cover.
		HandleQualityDisplayOn(type);
		TimerSys.Instance.AddTimerEventByLeftTime(delegate {
			m_resoulutionType = type;
			m_onChangeResolution(type);
			}, 0.5f);
	}

	private void HandleQualityDisplayOn(int type)
	{
		for (int i = 0 ; i < transArray.Length ; ++i)
		{
			// The selected index only has its "on" child activated. Every other index has "on"
			// hidden and "off" shown.
			if (type == i)
			{
				SetActive(GetTrans(transArray[i] , "on") , true);
			}
			else
			{
				SetActive(GetTrans(transArray[i] , "on") , false);
				SetActive(GetTrans(transArray[i] , "off") , true);
			}
		}
	}

	public void ClearDelegate()
	{
		// Sets the listed callbacks to null, so no further events reach the owner through them.
		m_onCloseBtn = null;
		m_music = null;
		m_voice = null;
		m_onExitClicked = null;
		m_onItemClicked = null;
	}
}
