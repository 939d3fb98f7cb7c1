/*
 * Lets a player send a gift to the host of the current voice channel. CreateWindow maps each
 * numbered gift button to its gift table entry by position. InitWindowDetail selects the first
 * gift on each open, OnSelectBtnClick moves the selection, and OnSendGiftClick checks the player
 * and the cost item count before sending the request. The send button is greyed while a request is
 * pending. It is re-enabled by the reply, by a failure, or by a timeout timer whose id is kept in
 * m_grayBtnTimer.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;

public class HostSendFlowersWindow : WindowRoot
{
    /// <summary>
    /// -1 means no timeout timer is pending; it is set back to -1 whenever the timer is removed or
    /// fires.
    /// </summary>
    private int m_grayBtnTimer = -1;
    private Transform m_giveBtn;
    private Transform m_giveBtnLabel;
    private string m_hostName = "";

    private class GiftTypeData
    {
        public Transform m_btnOn;
        public Transform m_btnOff;
        public zenrelin.AnchorGift m_res;
    }

    private GiftTypeData m_curSelect = null;
    private Dictionary<Transform, GiftTypeData> m_btnDic = new Dictionary<Transform, GiftTypeData>();
       

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, false, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // Closing clears the host name and removes any pending timeout timer.
            m_hostName = "";
            TimerSys.Instance.RemoveTimerEvt(m_grayBtnTimer);
            m_grayBtnTimer = -1;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_curSelect = null;



        Transform transRoot = GetTrans("giving_window");
        m_giveBtn = GetTrans(transRoot, "btn");
        m_giveBtnLabel = GetTrans(m_giveBtn, "num");



        m_btnDic.Clear();
        bool noMoreGift = false;
        // Button btnN uses gift entry N. Scanning stops at the first missing button, and once a
        // gift entry is missing, the buttons after it are hidden.
        for (int i = 1; i <= 10; ++i)
        {
            Transform btn = GetTrans(transRoot, "btn" + i);

            if(btn == null)
            {
                break; 
            }

            if (noMoreGift)
            {
                SetActive(btn, false);
                continue;
            }

            zenrelin.AnchorGift giftData = ResourceSys.Instance.GetEntry<zenrelin.ResAnchorGiftList>(i) as zenrelin.AnchorGift;

            if(giftData == null)
            {
                noMoreGift = true;
                continue;
            }

            GiftTypeData data = new GiftTypeData();
            data.m_res = giftData;
            data.m_btnOn = GetTrans(btn, "on");
            data.m_btnOff = GetTrans(btn, "off");

            m_btnDic.Add(btn, data);

            Transform label = GetTrans(btn, "label");
            SetLabel(label, giftData.name);
            SetActive(data.m_btnOff, false);
        }
    }

    private void InitWindowDetail()
    {

        m_hostName = RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name;

        // Without a host name there is no recipient, so the window closes right after opening.
        if(string.IsNullOrEmpty(m_hostName))
        {
            InitWindow(false);
            return;
        }


        foreach (var iter in m_btnDic)
        {
            // btn1 becomes the default selection on every open, and the other buttons show their
            // off overlay. The send button's label shows the amount of the selected gift's first
            // cost entry.
            if (iter.Key.name == "btn1")
            {
                m_curSelect = iter.Value;
                SetActive(m_curSelect.m_btnOff, false);

                SetLabel(m_giveBtnLabel, m_curSelect.m_res.cost[0].num);
            }
            else
            {
                SetActive(iter.Value.m_btnOff, true);
            }

        }

        SetGray(m_giveBtn, false, true);
        
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;




        base.HandleWidgetClick(gb);


        if (gb == null)
            return;


        // Gift button clicks are consumed here and never reach the switch.
        if( OnSelectBtnClick(gb) )
        {
            return;
        }

        switch (gb.name)
        {
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                    return;
                }
            // Only the send button breaks out of the switch to OnSendGiftClick; every other name
            // returns.
            case "btn":
                {
                    break;
                }
            default:
                {
                    return;
                }
        }

        OnSendGiftClick();
    }


    private bool OnSelectBtnClick(GameObject gb)
    {


        GiftTypeData data;
        // The keys are the button transforms themselves, so only clicks on a button's own object
        // count. The method returns true for any gift button, even when no selection exists and
        // nothing changes.
        if (m_btnDic.TryGetValue(gb.transform, out data))
        {
            if (m_curSelect != null)
            {
                SetActive(m_curSelect.m_btnOff, true);
                m_curSelect = data;
                SetActive(m_curSelect.m_btnOff, false);

                SetLabel(m_giveBtnLabel, m_curSelect.m_res.cost[0].num);

            }

            return true;
        }

        return false;
    }

    private void OnSendGiftClick()
    {

        if (m_curSelect == null)
        {
            return;
        }


        // A player who is the channel's host cannot gift to themselves.
        if (CAccMgr.Instance.RID == RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_rid)
        {
            WindowRoot.ShowTips(TextData.GetText(2000168));
            return ;
        }


        zenrelin.Item cost = m_curSelect.m_res.cost[0];
        // Compares the pack's count of the first cost item with the required amount. A shortfall
        // goes to the not-enough handler and nothing is sent.
        if (PackSys.CreateInstance().GetItemByID(cost.id).num < cost.num)
        {
            HandleNotEnough(cost.id);
            return ;
        }

        SetGray(m_giveBtn, true, true);

        // Fallback that re-enables the button after 10 if no reply has arrived; the m_open check
        // covers a window that was closed in the meantime.
        m_grayBtnTimer = TimerSys.Instance.AddTimerEventByLeftTime(()=> {

            m_grayBtnTimer = -1;
            if(m_open)
            {
                SetGray(m_giveBtn, false, true);


            }
            return;
        }, 10);

        CSPackageBody pack = new CSPackageBody();
        pack.voiceAnchorGift = new CSVoiceAnchorGift();
        pack.voiceAnchorGift.id = m_curSelect.m_res.ID;

        // The reply and failure callbacks both cancel the fallback timer and re-enable the button
        // if the window is still open. Only the reply shows the sent-amount tip and logs the
        // event.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_ANCHOR_GIFT, pack, (SCPackage msg) =>
        {
            TimerSys.Instance.RemoveTimerEvt(m_grayBtnTimer);
            m_grayBtnTimer = -1;
            if (m_open)
            {
                SetGray(m_giveBtn, false, true);
            }


            WindowRoot.ShowTips(TextData.GetText(2000166, cost.num.ToString()));

            DataEyeSys.Instance.onEventHostFlower(cost.num);

            
        }, () =>
        {
            TimerSys.Instance.RemoveTimerEvt(m_grayBtnTimer);
            m_grayBtnTimer = -1;
            if (m_open)
            {
                SetGray(m_giveBtn, false, true);
            }
            
        });
    }

}
