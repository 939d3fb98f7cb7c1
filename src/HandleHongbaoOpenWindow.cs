/*
 * Runs the screen for opening one hongbao item. On open it reads the item ID from UITempDataPool
 * and resolves it to a ResItem. Pressing btn_use sends a bag-gift-use request for one unit. The
 * response callback switches from the "open" panel to the "opened" panel and shows the first
 * awarded item, a random message and how many of the item remain. Clicks are blocked for one
 * second after a response, and every close goes through InitWindow(false).
 */
using System;
using System.Collections;
using tortador;
using zenrelin;
using UnityEngine;

internal class HandleHongbaoOpenWindow : WindowRoot
{
    /// <summary>
    /// Set in InitWindow from the temp-data ID; if it resolves to null, the window closes instead
    /// of opening.
    /// </summary>
    private ResItem m_hongbao_item;
    /// <summary>
    /// While true, HandleWidgetClick ignores every click, the close button included.
    /// </summary>
    private bool m_disableClick;
    private int m_lastRandomTextID;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            // Unboxing cast: whoever opens the window must have stored an int under
            // ETD_OpenHongbaoID.
            var mbi = (int)UITempDataPool.GetData(EnumUITempData.ETD_OpenHongbaoID);
            m_hongbao_item =
                (ResItem)m_resourceSys.GetEntry<ResItemsList>(mbi);
            if (m_hongbao_item == null)
            {
                // Closing recursively and returning keeps InitWindowDetail from running without an
                // item.
                InitWindow(false);
                return;
            }

            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (m_disableClick) return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;
        var varName = gb.name;
        if (varName == "btn_use")
        {
            SendOpenHongbao();
            return;
        }

        if (varName != "closebtn")
        {
            return;
        }

        InitWindow(false);
    }

    private void InitWindowDetail()
    {
        if (NullUtil.IsNull(m_hongbao_item))
        {
            InitWindow(false);
            return;
        }

        SetActive(GetTrans("open"), true);
        SetActive(GetTrans("opened"), false);
    }

    /// <summary>
    /// Function:流程+参数 SendOpenHongbao,GetOpenRsp.
    ///Description:SendOpenHongbao 发送开红包消息，
    /// 并在回调中处理GetOpenRsp消息 .
    ///  @param null.
    ///@return void.
    /// </summary>
    private void SendOpenHongbao()
    {
        // The click does nothing unless the pack holds at least one of this item.
        if (PackSys.CreateInstance().GetItemByID(m_hongbao_item.ID).num <= 0)
        {
            return;
        }

        const CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE;
        var req = new CSPackageBody();
        req.bagGiftUseReq = new CSBagGiftUseReq { id = m_hongbao_item.ID, num = 1 };

        SendNetRequest(cmd, req, SetOpenedDetail);
    }

    private void SetOpenedDetail(SCPackage msg)
    {
        // If any level of the response is missing, the window closes instead of showing a partial
        // result.
        if (msg == null || msg.body == null || msg.body.bagGiftUseRsp == null || msg.body.bagGiftUseRsp.items == null)
        {
            InitWindow(false);
            return;
        }

        // Starts the one-second click lock first, so the result cannot be skipped by clicks made
        // during the switch.
        StartCoroutine(SetDisableClickFlag());
        PlayUISound(EnumUISounds.General_Fish_Perfect_1);
        SetActive(GetTrans("open"), false);
        SetActive(GetTrans("opened"), false);
        SetActive(GetTrans("opened"), true);
        // Puts the detail panel (alpha 0.01) and the reward (scale 0.1) into a near-invisible
        // starting state.
        ResetAnimStatus();
        var items = msg.body.bagGiftUseRsp.items;
        // Only the first awarded entry is shown, and the code assumes the list is not empty.
        var item = items[0];
        var awardItem = (ResItem)m_resourceSys.GetEntry<ResItemsList>(item.id);

        // Re-reads the pack count after the response to decide what the detail area shows.
        var item_info = PackSys.CreateInstance().GetItemByID(m_hongbao_item.ID);
        var reward = GetTrans("reward");
        SetSprite(GetTrans(reward, "icon"), awardItem.icon1);
        SetLabel(GetTrans(reward, "value"), item.num);
        SetRandomWords();
        var detail_info = GetTrans("detail_info");
        // With some left, every child of detail_info is shown, including the text 8251 filled with
        // the count; otherwise only random_words stays visible.
        if (item_info.num > 0)
        {
            SetAllActive(detail_info, true);
            SetLabel(GetTrans(detail_info, "remain_hongbao"), TextData.GetText(8251, item_info.num.ToString()));
        }
        else
        {
            ShowChild(detail_info, "random_words");
        }
    }

    IEnumerator SetDisableClickFlag()
    {
        m_disableClick = true;
        // Unity's WaitForSeconds uses scaled time, so the lock lasts one game second.
        yield return new WaitForSeconds(1);
        m_disableClick = false;
    }

    private void ResetAnimStatus()
    {
        var detail_ui = GetTrans("detail_info").GetComponent<UIPanel>();
        if (detail_ui != null)
        {
            detail_ui.alpha = 0.01f;
        }

        GetTrans("reward").localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    private void SetRandomWords()
    {
        var mbi = 0;
        ResText text_data = null;
        while (text_data == null)
        {
            // Range(0, 20) excludes its upper bound, so the candidate IDs run from 8231 to 8250;
            // the loop retries until one exists in ResTextList.
            mbi = 8231 + UnityEngine.Random.Range(0, 20);
            text_data = (ResText)m_resourceSys.GetEntry<ResTextList>(mbi);
            if (mbi != m_lastRandomTextID && text_data != null)
            {
                m_lastRandomTextID = mbi;
            }
        }

        SetLabel(GetTrans(GetTrans("detail_info"), "random_words"), text_data.text);
    }
}
