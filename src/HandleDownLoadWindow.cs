/*
 * Drives and displays a resource package download that DownLoadSys performs, then shows the reward
 * for finishing it. CreateWindow caches the child transforms and registers two event handlers.
 * Each InitWindow(true) rebuilds the UI from DownLoadSys's current package state, so reopening the
 * window picks up a download or decompress already under way. Coroutines poll DownLoadSys every
 * frame, first for download progress and then for decompress progress. Once both finish, the award
 * button is enabled unless the reward was already taken; claiming it sends a request, and the
 * reply event closes this window and opens a reward window.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using zenrelin;

public class HandleDownLoadWindow : WindowRoot
{
    Transform m_awardTrans;
    Transform m_stopBtnTrans;
    Transform m_accomplishTrans;
    Transform m_progressTrans;
    Transform m_downloadTrans;
    Transform m_completeTrans;
    Transform m_startBtnLabelTrans;
    Transform m_itemRoot;
    UISlider m_progress;

    /// <summary>
    /// Base id of the award table in ConstantsData. The value at the base is the reward count;
    /// reward i stores its item or card id at base + i*10 and its amount at base + i*10 + 1, so
    /// reward 2 reads ids 341020 and 341021.
    /// </summary>
    const int m_awardConfigStartId = 341000;

    /// <summary>
    /// True while this window's download coroutine runs; HandleStartBtnClick uses it to toggle
    /// between starting and stopping.
    /// </summary>
    bool m_isStartDownLoad;
    /// <summary>
    /// Written when the coroutines finish; button decisions read DownLoadSys's own flags instead.
    /// </summary>
    bool m_isDownLoadSuc=false;
    bool m_isDecompressSuc = false;
    Coroutine m_downloadCor;
    /// <summary>
    /// Remembers whether the connection check last enabled the stop button, so it is only regrayed
    /// when connectivity actually changes.
    /// </summary>
    bool m_canClickStopBtn=true;
    bool m_open;
    /// <summary>
    /// m_open is kept so RefreshDownLoadWindow does nothing while the window is closed.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        m_open = open;
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        // Handlers are registered here rather than in InitWindow, so repeated opening does not add
        // them again.
        base.CreateWindow();

        m_awardTrans=GetTrans("awardbtn");
        m_stopBtnTrans=GetTrans("stopbtn");
        m_accomplishTrans = GetTrans("accomplishbtn");
        m_downloadTrans = GetTrans("download");
        m_progressTrans = GetTrans("progress");
        m_completeTrans = GetTrans("download_complete");
        m_itemRoot = GetTrans("item");
        m_progress = GetTrans("progress").GetComponent<UISlider>();
        m_startBtnLabelTrans = GetTrans(m_stopBtnTrans, "btn_title");
        

        SetLabel(m_awardTrans, TextData.GetText(EnumText.ET_DownLoadAward));

        SetLabel(m_stopBtnTrans, TextData.GetText(EnumText.ET_DownLoadStart));

        SetActive(m_completeTrans, false);
        SetActive(m_downloadTrans, true);
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_OnGetDownloadReward, OnGetDownLoadReward);
        EventSys.Instance.AddHander(EEventType.RefreshDownloadWindow, RefreshDownLoadWindow);
    }
    void InitWindowDetail()
    {
        // Progress starts at 0, and InitProgressState then overwrites it with DownLoadSys's value
        // for most states.
        SetCurrentProgress(0f,EnumText.ET_DOWNLOADPROGRESS);
        if (DownLoadSys.Instance.m_isDownLoadSuc == false)
        {
            SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadStart));
            SetBtnState(false);
        }
        else
        {
            SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadSuc));
            SetBtnState(true);
        }
        SetupAward();
        m_isStartDownLoad = false;
        m_isDownLoadSuc = false;
        InitProgressState();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        // Both the close button and the background close the window.
        if (gb == null)
        {
            return;
        }
        switch(gb.name)
        {
            case "closebtn":
                {
                    InitWindow(false);
                }
                break;
            case "bg_btn":
                {
                    InitWindow(false);
                }
                break;
            case "stopbtn":
                {
                    HandleStartBtnClick();
                }
                break;
            case "awardbtn":
                {
                    // The result arrives later through the Dradera_Msg_OnGetDownloadReward event,
                    // handled by OnGetDownLoadReward.
                    DownLoadSys.Instance.SendGetDowndloadAwardReq();
                }
                break;
        }

    }

    void InitProgressState()
    {
        // DownLoadStart and DecompressStart restart the matching polling coroutine so the bar
        // keeps moving after the window is reopened.
        switch(DownLoadSys.Instance.m_curPackageState)
        {
            case AssetsPackageState.None:
            case AssetsPackageState.ReadFileEnd:
                {
                    SetCurrentProgress(DownLoadSys.Instance.DownLoadProgress, EnumText.ET_DOWNLOADPROGRESS);
                }
                break;
            case AssetsPackageState.DownLoadStart:
                {
                    StartDownLoad();
                    SetCurrentProgress(DownLoadSys.Instance.DownLoadProgress, EnumText.ET_DOWNLOADPROGRESS);
                }
                break;
            case AssetsPackageState.DownLoadStop:
                {
                    SetCurrentProgress(DownLoadSys.Instance.DownLoadProgress, EnumText.ET_DOWNLOADPROGRESS);
                }break;
            case AssetsPackageState.DecompressStart:
                {
                    StartDecompressFile();
                    SetCurrentProgress(DownLoadSys.Instance.DecompressProgress, EnumText.ET_DOWNLOADPROGRESS);
                }break;
            case AssetsPackageState.AssetsReady:
                {
                    SetBtnState(true, true);
                    SetCurrentProgress(1f, EnumText.ET_DOWNLOADPROGRESS);
                }
                break;
            case AssetsPackageState.AssetsCheck:
                {
                    // Both buttons are grayed here but stay clickable.
                    SetGray(m_awardTrans, true);
                    SetClickable(m_awardTrans, true);
                    SetGray(m_stopBtnTrans, true);
                    SetClickable(m_stopBtnTrans, true);
                    SetActive(m_completeTrans, false);
                    SetActive(m_downloadTrans, true);
                    SetLabel(m_downloadTrans, TextData.GetText(2000313));
                }break;
            case AssetsPackageState.DownLoadComplete:
            // These states keep whatever InitWindowDetail or RefreshDownLoadWindow already set.
            case AssetsPackageState.DecompresFail:
                break;
        }
    }

    void HandleStartBtnClick()
    {
        // Clicks are ignored once DownLoadSys reports the download finished.
        if (DownLoadSys.Instance.m_isDownLoadSuc)
        {
            return;
        }
        if (m_isStartDownLoad == false)
        {
            // Polling only starts when DownLoadSys agrees to resume; on false the button and label
            // stay unchanged.
            if (DownLoadSys.Instance.ResumeDownLoad())
            {
                StartDownLoad();
            }
        }
        else
        {
            m_isStartDownLoad = false;
            StopDownLoad();
        }
    }

    void StartDownLoad()
    {
        if (m_downloadCor != null)
        {
            // Dropping the reference does not stop an earlier coroutine.
            m_downloadCor = null;
        }
        // Started by name so StopDownLoad can stop it with StopCoroutine using the same string.
        m_downloadCor = StartCoroutine("StartDownLoadCoroutine");
        SetBtnState(false);
        SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadStop));
        m_isStartDownLoad = true;
    }


    /// <summary>
    /// Each pass waits Time.deltaTime seconds, about one frame. While CNetSys reports no connection
    /// the stop button is grayed, and it is restored when the connection returns. When the download
    /// finishes, the stop button is disabled for good and decompression polling begins.
    /// </summary>
    IEnumerator StartDownLoadCoroutine()
    {
        while (!DownLoadSys.Instance.m_isDownLoadSuc)
        {
            SetCurrentProgress(DownLoadSys.Instance.DownLoadProgress, EnumText.ET_DOWNLOADPROGRESS);
            if (CNetSys.Instance.CheckConnected() == false)
            {
                if (m_canClickStopBtn)
                {
                    m_canClickStopBtn = false;
                    SetGray(m_stopBtnTrans, true,true);
                }
            }
            else
            {
                if (m_canClickStopBtn == false)
                {
                    SetGray(m_stopBtnTrans, false,true);
                    m_canClickStopBtn = true;
                }
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        SetCurrentProgress(DownLoadSys.Instance.DownLoadProgress,EnumText.ET_DOWNLOADPROGRESS);
        m_isDownLoadSuc = true;
        SetGray(m_stopBtnTrans, true);
        SetClickable(m_stopBtnTrans, false);
        StartDecompressFile();
    }

    void StartDecompressFile()
    {
        SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadSuc));
        // Started from an enumerator rather than by name, so StopDownLoad's StopCoroutine call
        // does not affect it.
        StartCoroutine(StartDecompressCoroutine());
    }

    IEnumerator StartDecompressCoroutine()
    {
        // Shows the decompress text template instead of the download one.
        while (!DownLoadSys.Instance.m_isDecompressSuc)
        {
            SetCurrentProgress(DownLoadSys.Instance.DecompressProgress, EnumText.ET_DECOMPRESSPROGRESS);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        SetCurrentProgress(DownLoadSys.Instance.DecompressProgress, EnumText.ET_DECOMPRESSPROGRESS);
        m_isDecompressSuc = true;
        // Enables the award button only if the reward has not been claimed yet.
        SetBtnState(true,true);       
    }

    /// <summary>
    /// With (false), the award and stop buttons flip and the download panel shows. With (true,
    /// false), both buttons are grayed, and the panels keep their current state so decompress
    /// progress stays visible. Only (true, true) switches to the complete panel and can enable the
    /// award.
    /// </summary>
    void SetBtnState(bool downSuc,bool decomSuc = false)
    {
        bool canClick = downSuc&&decomSuc&&!DownLoadSys.Instance.IsGetReward;
        SetGray(m_awardTrans,!canClick);
        SetClickable(m_awardTrans,canClick);

        SetGray(m_stopBtnTrans,downSuc);
        SetClickable(m_stopBtnTrans,!downSuc);

        if (!downSuc)
        {
            SetActive(m_completeTrans, false);
            SetActive(m_downloadTrans, true);
        }
        else
        {          
            if (decomSuc)
            {
                SetActive(m_completeTrans, true);
                SetActive(m_downloadTrans, false);
            }
        }
    }

    void SetCurrentProgress(float progress,EnumText textType)
    {
        m_progress.value = progress;
        // Progress is a fraction; 0.4567 becomes "45.67" and fills the template's placeholder.
        SetLabel(m_downloadTrans, TextData.GetText(textType, new string[]{(progress*100).ToString("F2")}));
    }

    void SetupAward()
    {
        // Child slots are named "quality0", "quality1" and so on; slot i-1 shows reward i. The
        // loop stops at the first missing slot and hides slots past the configured count.
        Transform itemitem=null;
        ResItem item = null;
        CardState card = null;
        int id = -1;
        int size=(int)ConstantsData.GetValue(m_awardConfigStartId);
        for (int i = 1, count = m_itemRoot.childCount;i<=count;i++)
        {
            itemitem = GetTrans(m_itemRoot, "quality" + (i-1));
            if(itemitem==null)
            {
                break;
            }
            if (i>size)
            {
                SetActive(itemitem,false);
                continue;
            }

            bool isCard = false;
            id = (int)ConstantsData.GetValue(m_awardConfigStartId+i*10);
            // The id is first looked up as an item and then as a card; a slot matching neither is
            // hidden.
            item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            if (item == null)
            {
                card = ResourceSys.Instance.GetEntry<ResCardStateList>(id) as CardState;
                if(card==null)
                {
                    SetActive(itemitem,false);
                    continue;
                }
                isCard = true;
            }
            SetActive(itemitem,true);

            if (isCard)
            {
                SetQulity(itemitem,card.quality);
                SetSprite(GetTrans(itemitem, "ico"), card.icon);
                InitToolShowCardItem(itemitem,card,false);
            }
            else
            {
                SetItemQulity(itemitem,item);
                SetSprite(GetTrans(itemitem, "ico"), item.icon);
                int xx = (int)ConstantsData.GetValue(m_awardConfigStartId + i * 10 + 1);
                // Large amounts are shown scaled by 1/10000 with text 400140 appended: 250000
                // shows 25, and 123456 rounds to 12.
                if (xx >= 100000)
                {
                    xx = Convert.ToInt32(xx * 0.0001f);
                    SetLabel(GetTrans(itemitem, "num"), TortaDorString.LinkString(xx, TextData.GetText(400140)));
                }
                else
                {
                    SetLabel(GetTrans(itemitem, "num"), xx);
                }                
                InitToolShowItem(itemitem,item, false);
            }         
        }
    }

    void StopDownLoad()
    {
        // Only the named download coroutine is stopped; decompress polling is never started by
        // that name.
        StopCoroutine("StartDownLoadCoroutine");
        DownLoadSys.Instance.StopDownLoad();
        SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadStart));
        m_isStartDownLoad = false;
    }

    void OnGetDownLoadReward(EEventType eventId, object p1, object p2)
    {
        // A null first parameter is the success case; any other value is ignored and the window
        // stays open.
        if (p1 == null)
        {
            InitWindow(false);
            List<RewardItem> rewards = new List<RewardItem>();
            int size = (int)ConstantsData.GetValue(m_awardConfigStartId);
            for(int i=1;i<=size;i++)
            {
                // Each reward is rebuilt from the same table as SetupAward, with the third
                // argument fixed at 0.
                rewards.Add(new RewardItem((int)ConstantsData.GetValue(m_awardConfigStartId+i*10),(int)ConstantsData.GetValue(m_awardConfigStartId+i*10+1),0));
            }
            // The reward data is stored before the reward window is opened, so that window can
            // read it.
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
            return;
        }
    }

    void RefreshDownLoadWindow(EEventType eventId, object p1, object p2)
    {
        // Mirrors InitWindowDetail but keeps the current progress bar and award slots and does not
        // touch the local flags.
        if (m_open)
        {
            if (DownLoadSys.Instance.m_isDownLoadSuc == false)
            {
                SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadStart));
                SetBtnState(false);
            }
            else
            {
                SetLabel(m_startBtnLabelTrans, TextData.GetText(EnumText.ET_DownLoadSuc));
                SetBtnState(true);
            }
            InitProgressState();
        }
    }

}
