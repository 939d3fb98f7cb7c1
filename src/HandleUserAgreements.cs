/*
 * Shows the user agreement as pages in a scroll view with a single item. The text file is read
 * once into a static list split on #SPLIT#, so later openings reuse it; the copy under the update
 * save path is used instead of the streaming assets copy when it exists. InitValue shows the
 * current 1-based page, the page counter and the previous and next buttons. It runs only once the
 * list is filled, either at once or in the load callback. Update refreshes the scroll bar every
 * frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
///游戏使用协议窗口
/// </summary>
public class HandleUserAgreements : WindowRoot
{
    /// <summary>
    /// Static, so the pages outlive each window instance; a non-empty list skips the file read.
    /// </summary>
    private static List<string> m_strLs = new List<string>();

    private Vector2 m_scrollViewScale = new Vector2(0, 368);
    /// <summary>
    /// 1-based page shown; InitValue reads entry m_pageIndex - 1.
    /// </summary>
    private int m_pageIndex = 1;
    private TortaDorScollView m_scrollView = null;
    private GameObject m_scrollViewGB = null;
    private const string m_scrollViewName = "userAgreementsLabel";

    public override void InitWindow ( bool open = true, int state = 0 )
    {
        InitCamera( open , true );
        base.InitWindow( open, state );

        if ( open )
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollView != null)
        {
            // Destroys the scroll view's content, and the cached item instance is then removed
            // from ResourceMgr.
            m_scrollView.ClearAndDestoryFromMemory();
        }
        m_scrollViewGB = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_CommonUItem, m_scrollViewName);
    }

    protected override void CreateWindow ()
    {
        base.CreateWindow();

        m_scrollViewGB = ResourceMgr.InitAsset(RessType.RT_CommonUItem, m_scrollViewName, RessStorgeType.RST_Never) as GameObject;

       
        this.SetLabel(this.GetTrans("btnOK"), TextData.GetText(EnumText.ET_OK));
        this.SetLabel(this.GetTrans("window_name"), TextData.GetText(72017));
        
    }
    /// <summary>
    /// new hides the base Update; base.Update is called first so its per-frame work still runs.
    /// </summary>
    protected new void Update()
    {
        base.Update();
        if (m_scrollView != null)
        {
            m_scrollView.UpdateProgressBar();
        }
    }
    protected override void HandleWidgetClick(GameObject gb )
    {
        base.HandleWidgetClick( gb );
        if (gb == null)
        {
            return;
        }
        string name = gb.name;

        switch ( name )
        {
            case "btnOK":
                InitWindow(false,0);
                break;
            case "btnNext":
				HandlePage(true);
				break;
			case "btnPre":
				HandlePage(false);
				break;
        }
        

    }

    void InitWindowDetail()
    {
        // Each opening starts again at page 1.
        m_pageIndex = 1;

        if (m_scrollView==null
            )
        {
        // Created once and reused across openings; its single item's label carries the page text.
        m_scrollView = new TortaDorScollView(this.GetTrans("right_scrollview"), m_scrollViewGB, m_scrollViewScale, ScrollViewDirection.SVD_Vertical, 1, GetTrans("scroll_bar"));
        } 

        if (m_strLs.Count == 0)
        {
string fileName = Application.streamingAssetsPath+"/TableData/userAgreements.txt";
if (File.Exists(TortaDorTools.GetUpdateFileSavePath() + "/Table/userAgreements.txt"))
{
    fileName = TortaDorTools.GetUpdateFileSavePath() + "/Table/userAgreements.txt";
}

            // Loading is asynchronous, and InitValue is deferred to the callback so it never reads
            // an empty list.
            CABLoadSys.Instance.StartStreamFile(fileName, (data) =>
            {
                string dataString = Encoding.UTF8.GetString(data);
                // The split ignores case, so #split# also divides pages.
                m_strLs = new List<string>(Regex.Split(dataString, "#SPLIT#", RegexOptions.IgnoreCase));

                InitValue();

            });
        }
        else
        {
            InitValue();
        }
    }

	void HandlePage(bool next)
	{
		if(next)
		{
			m_pageIndex ++;
			// Next clamps to the page count and previous clamps to 1; for example, with 3 pages,
			// next on page 3 stays at 3.
			m_pageIndex = Mathf.Min(m_strLs.Count,m_pageIndex);
		}
		else
		{
			m_pageIndex --;
			m_pageIndex = Mathf.Max(1, m_pageIndex);
		}

		this.InitValue();
	}

	void InitValue()
	{
		Transform t = m_scrollView.GetScrollView(1, true,0)[0];
		
		this.SetLabel(this.GetTrans("page"), TortaDorString.LinkString(m_pageIndex, "/", m_strLs.Count));
		this.SetLabel(t, m_strLs[m_pageIndex - 1]);


		// Previous is hidden on the first page and next on the last, so a single page shows
		// neither.
		if (m_pageIndex <= 1)
		{
			this.SetActive(this.GetTrans("btnPre"), false);
		}
		else
		{
			this.SetActive(this.GetTrans("btnPre"), true);
		}

		if (m_pageIndex >= m_strLs.Count)
		{
			this.SetActive(this.GetTrans("btnNext"), false);
		}
		else
		{
			this.SetActive(this.GetTrans("btnNext"), true);
		}
	}
}
