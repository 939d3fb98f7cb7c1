/*
 * Shows a popup for a newly obtained weapon or bag item and offers to equip or use it. The static
 * setters SetEquipData and SetBagItem choose the mode before opening: each one clears the other's
 * data, and SetEquipData also fills the static old and new combat values. On each opening the
 * button countdown is reset and the view is filled. For a weapon, FixedUpdate runs a countdown
 * once per second, and when it ends the Equip coroutine wears the weapon after half a second
 * unless the button was pressed first. The window closes itself when the weapon main window opens,
 * when a specific window becomes current, or when the shown bag item runs out.
 */
using tortador;
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class NewWeaponGetUIWindow : WindowRoot
{
    /// <summary>
    /// Caption text for the second button. ResetBtn and the per-second tick rebuild it, and
    /// FixedUpdate copies it to the label while a countdown is showing.
    /// </summary>
    private StringBuilder m_btnLabelText = new StringBuilder();
    /// <summary>
    /// These fields are static so they can be set before the window exists. After either setter
    /// runs, only one of m_ed and m_bi is non-null.
    /// </summary>
    private static EquipData m_ed;
    private static EquipPos m_pos;

    private static BagItem m_bi;

    /// <summary>
    /// Y position for the name when the combat row is hidden. SetUIElement replaces the default
    /// with the midpoint between the name and combat rows.
    /// </summary>
    private float m_nameCenterYPos = 179f;
    private UnityEngine.Transform m_titleTrans;
    private UnityEngine.Transform m_btnLabelTrans;
    private UnityEngine.Transform m_nameTrans;
    private UnityEngine.Transform m_zdlTrans;
    private UnityEngine.Vector3 m_nameTransPos = new UnityEngine.Vector3(-715f, 160f, 0f);
    /// <summary>
    /// Countdown in seconds, set to 2 on each opening. The ticks show 2, then 1; at 0 the caption
    /// changes and auto-equip is armed; then it reaches -1 and stops.
    /// </summary>
    private int m_leftTime;
    private bool m_isShowTime = false;
    private bool m_isTimeToEquip = false;
    private bool m_EquipDone = false;
    public static int m_oldCombatValue = 0;
    public static int m_newCombatValue = 0;

    /// <summary>
    /// Adds up fixed time steps so FixedUpdatePerSecond runs about once per second.
    /// </summary>
    private float m_lastUpdateTime;



    public static void SetEquipData(EquipData ed, EquipPos pos)
    {
        m_ed = ed;
        m_pos = pos;

        m_bi = null;
        // The ref arguments write the old and new combat values into the public static fields that
        // InitWindowDetail and OnBtn2Clicked read.
        EquipSys.Instance.CheckEquipCombat(m_ed, (int)m_pos, ref m_oldCombatValue, ref m_newCombatValue);
    }

    public static void SetBagItem(BagItem bi)
    {
        m_bi = bi;
        m_ed = null;
        m_pos = EquipPos.None;
    }

    public static BagItem GetBagItem()
    {
        return m_bi;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 950);
        base.InitWindow(open, state);
        if (open)
        {
            // ResetBtn must run first: it stops any pending Equip coroutine and rebuilds the
            // caption that InitWindowDetail then copies to the button.
            ResetBtn();
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Its widgets are made at its first opening (WindowRoot.InitWindow, after InitCamera), not as it is loaded:
    /// its anchor takes the window's own camera (SetUIElement).
    /// </summary>
    public override void InitDic()
    {
        if (m_cameraStruct != null)
        {
            base.InitDic();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        // The handler is registered in CreateWindow, so it is added once per created window. It
        // closes this popup when the weapon main window is opened.
        eventSys.AddHander(EEventType.OpenNewWin, delegate (EEventType eventID, System.Object p1, System.Object p2)
        {
   
            if ((TortaDorWindowEnum)p1 == TortaDorWindowEnum.weapon_main_ui_window)
            {
               
                this.InitWindow(false, 0);
            }
        });
        
    }

    private void SetUIElement()
    {
        this.m_titleTrans = this.GetTrans("title");
        this.m_btnLabelTrans = this.GetTrans(this.GetTrans("btn2"), "btn_title");
        this.m_nameTrans = this.GetTrans("name");
        this.m_zdlTrans = this.GetTrans("zdl");
        if(null != this.m_nameTrans)
        {
            this.m_nameTransPos = this.m_nameTrans.localPosition;
            if(this.m_zdlTrans != null)
            {
                // For example, a name at y 160 and a combat row at y 100 give a centre of 130.
                this.m_nameCenterYPos = (this.m_nameTransPos.y + this.m_zdlTrans.localPosition.y)/2;
            }
        }
        
        UIAnchor anchor = this.GetTrans("animation_ui_roo").GetComponent<UIAnchor>();
        anchor.uiCamera = this.m_cameraStruct.m_camera;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks the base check rejects stop here, before the base handler runs.
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (null == gb)
        {
            return;
        }

        string btnName = gb.name;
        if (btnName == "closebtn")
        {
            this.OnCloseBtnClicked();
            return;
        }
        // Any name other than closebtn and btn2 is ignored.
        if (!(btnName == "btn2"))
        {
            return;
        }
        this.OnBtn2Clicked();
    }

    private void InitWindowDetail()
    {
        this.m_leftTime = 2;
        UnityEngine.Transform trans = this.GetTrans("ico");
        UnityEngine.Transform qualityTrans = this.GetTrans("quality");
        UnityEngine.Transform pinJieTrans = this.GetTrans("pinjie");
        // The pinjie widget starts hidden; only the weapon path fills it in through
        // SetEquipPinJie.
        base.SetActive(pinJieTrans, false);
        if (null != m_ed)
        {
            LoadIcon(trans, m_ed.m_tableData.icon);
            SetQulity(qualityTrans, m_ed.m_tableData.quality);
            SetActive(this.m_zdlTrans, true);
            SetLabel(this.m_titleTrans, TextData.GetText(103054));
            SetLabel(this.m_btnLabelTrans, m_btnLabelText.ToString());
            SetEquipPinJie(pinJieTrans, m_ed.m_promotionLv);
            TortaDorString.LinkString(new System.Object[]{"[f6b202]",TextData.GetText(182133)});
            // Equal values show the up arrow.
            if (m_newCombatValue >= m_oldCombatValue)
            {
                SetActive(GetTrans(m_zdlTrans, "up"), true);
                SetActive(GetTrans(m_zdlTrans, "down"), false);
            }
            else
            {
                SetActive(GetTrans(m_zdlTrans, "up"), false);
                SetActive(GetTrans(m_zdlTrans, "down"), true);
            }
            // The difference can be negative; for example, old 500 and new 450 show -50 with the
            // down arrow.
            SetLabel(GetTrans(m_zdlTrans, "val"),TortaDorString.LinkString(new System.Object[]{"[f6b202]",(m_newCombatValue - m_oldCombatValue)}));
           
            SetLabel(m_nameTrans, TortaDorString.LinkString(new System.Object[]{"[26d4df]",m_ed.m_tableData.name}));
            // A weapon restores the name's original position, because the combat row is visible.
            m_nameTrans.localPosition = m_nameTransPos;
        }
        else if(null != m_bi)
        {
            zenrelin.ResItem item =  ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(m_bi.id) as zenrelin.ResItem;
            if(null == item) 
            {
                // For an unknown item id the view keeps whatever it showed before.
                return;
            }
            SetActive(m_zdlTrans, false);
            LoadIcon(trans, item.icon);
            SetQulity(qualityTrans, item.quality);
            SetLabel(this.m_titleTrans, TextData.GetText(103055));
            SetLabel(this.m_btnLabelTrans, TextData.GetText(2925));
            SetLabel(this.m_nameTrans, TortaDorString.LinkString(new System.Object[]{"[26d4df]",item.name}));
            // The combat row is hidden, so the name moves to the centre Y worked out in
            // SetUIElement.
            m_nameTrans.localPosition = new Vector3(m_nameTransPos.x, m_nameCenterYPos, 0);

           
        }
        
    }

    private void OnCloseBtnClicked()
    {
        EquipSys.Instance.ClearNeedRemindItem();
        InitWindow(false, 0);
    }

    private void OnBtn2Clicked()
    {
        if (m_ed != null)
        {
            if (EquipSys.Instance.CheckCanWearEquip(m_ed, m_pos))
            {
                WearEquip();
            }
            else
            {
                if (!EquipSys.Instance.CheckHasUnlockWeapon(m_ed))
                {
                    HandleErrorWindow.m_yesTextID = 4213;
                    HandleErrorWindow.m_contentID = 100006;
                    // Local copies make the dialog callback use the weapon and slot as they were
                    // at this click.
                    EquipData ed = m_ed;
                    EquipPos pos = m_pos;
                    HandleErrorWindow.m_okCallBack = delegate (System.Object p1, System.Object p2)
                    {
                        WeaponUnlockUIWindow.SetData(ed, pos);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true, 0, "");
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
                }
                if (!EquipSys.Instance.CheckHasBetterEquip() )
                {
                    EquipSys.Instance.CheckHasCanUseItem();
                }
            }
            // A manual press cancels the pending auto-equip.
            StopCoroutine("Equip");
            // Shows the negated absolute difference; for example, |450 - 500| * -1 = -50.
            SetLabel(GetTrans(GetTrans("zdl"), "value"), Mathf.Abs(m_newCombatValue - m_oldCombatValue) * (-1));
            ResetBtn();
  
            InitWindow(false, 0);
        }
        else if(m_bi != null)
        {
            zenrelin.ResItem item =  ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(m_bi.id) as zenrelin.ResItem;
            if(null == item) 
            {
                return;
            }
            // Types not matched below do nothing, but the window still closes at the end.
            if(item.type == (int)EquipTools.EPackageType.ReceivePrice || item.type == (int)EquipTools.EPackageType.Sale)
            {
                HandlePriceBagWindow.InitData(item, null, true,m_bi.gettime,false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
            }
            else if(item.type == (int)EquipTools.EPackageType.Random)
            {
                HandleRandomBagOpenWindow.OpenRandomBagOpenWindow(m_bi.id);
            }
            else if(item.type == (int)EquipTools.EPackageType.GiftBag)
            {
                CSPackageBody csbody = new CSPackageBody();
                csbody.bagGiftUseReq = new CSBagGiftUseReq();
                csbody.bagGiftUseReq.id = m_bi.id;
                csbody.bagGiftUseReq.num = 1;
                // Uses one gift per request. The reply refreshes the weapon window and shows a tip
                // built from the item's first attr value.
                CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, csbody, delegate(SCPackage msg) {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
                    ShowTips(TextData.GetText(2949, new string[]{item.attr[0].ToString()}));
                },null,true,false,null,true,false);
            }else if(item.type == (int)ELogicConfigTools.EPackageType.WeaponRandom){
                HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_bi.id, false);
			}

            
            if (!EquipSys.Instance.CheckHasCanUseItem() )
            {
                EquipSys.Instance.CheckHasBetterEquip();
            }
        }
        // Closes the window for both modes; only the unknown-item return above skips this.
        InitWindow(false, 0);
    }

    private void FixedUpdate()
    {
        // The weapon countdown only runs after the first per-second tick sets m_isShowTime.
        if (m_isShowTime&&m_ed != null)
        {
            SetLabel(this.m_btnLabelTrans, this.m_btnLabelText.ToString());
            EquipByTime();
            WindowRoot _wnd = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            // If that window has become current, this popup closes instead of waiting.
            if(_wnd != null &&_wnd.m_currentWindowEnum == TortaDorWindowEnum.dazaochenggong_ui_window)
            {
                InitWindow(false, 0);
                EquipSys.Instance.CheckHasBetterEquip();
                return;
            }
        }
        if(m_bi != null && EquipSys.Instance != null)
        {
            int _id = m_bi.id;
            // Once the pack no longer holds the item, the popup closes and the reminder for that
            // id is dropped.
            if(PackSys.CreateInstance().GetSPItemCountByID(_id) <= 0)
            {
                InitWindow(false, 0);
                EquipSys.Instance.DelNeedRemindItem(_id);
                EquipSys.Instance.CheckHasCanUseItem();
            }
        }

        m_lastUpdateTime += Time.fixedDeltaTime;
        // The check uses > 1, so a tick fires just after one second; resetting to 0 drops the
        // excess time.
        if(m_lastUpdateTime > 1)
        {            
            m_lastUpdateTime = 0f;
            FixedUpdatePerSecond();
        }
    }

    private void FixedUpdatePerSecond()
    {
        if(m_leftTime != -1)
        {
            if(m_leftTime != 0)
            {
                m_isShowTime = true;
                // The caption is cleared and rebuilt as the text plus "(n)" for the remaining
                // seconds.
                m_btnLabelText.Remove(0, m_btnLabelText.Length);
                m_btnLabelText.Append(TextData.GetText(2319));
                m_btnLabelText.Append("(");
                m_btnLabelText.Append(m_leftTime);
                m_btnLabelText.Append(")");
            }
            else
            {
                m_isShowTime = true;
                m_btnLabelText.Remove(0, m_btnLabelText.Length);
                m_btnLabelText.Append(TextData.GetText(2320));
                m_isTimeToEquip = true;
            }
            // Counting down past 0 to -1 stops further ticks until the next opening sets 2 again.
            m_leftTime--;
        }
    }

    private void  EquipByTime()
    {
        if(m_isTimeToEquip)
        {
            UnityEngine.Transform btn = GetTrans("btn2");
            SetGray(btn, true);
            SetUntouched(btn,false);
            // Started by name so that StopCoroutine("Equip") in ResetBtn and OnBtn2Clicked can
            // stop it. The button is greyed out first.
            StartCoroutine("Equip");
        }
    }

    IEnumerator Equip()
    {
        
        yield return new WaitForSeconds(0.5f);
        if (null != m_ed)
        {
            // m_EquipDone decides whether the button is reset. It is cleared only when the weapon
            // is not yet unlocked.
            m_EquipDone = true;
            if (EquipSys.Instance.CheckCanWearEquip(m_ed, m_pos))
            {
                WearEquip();
            }
            else
            {
                if (!EquipSys.Instance.CheckHasUnlockWeapon(m_ed))
                {
                    m_EquipDone = false;
                }
                if (!EquipSys.Instance.CheckHasBetterEquip() )
                {
                    EquipSys.Instance.CheckHasCanUseItem();
                }
            }
            if (m_EquipDone)
            {
                ResetBtn();
            }
         
            InitWindow(false, 0);
        }
       
    }



    void WearEquip()
    {
        // This is the piece now worn in the target slot; it may be null if the slot is empty.
        EquipData equiped = EquipSys.Instance.GetEquipedEquip((int)m_pos);
        // Captured so the dialog callbacks use this weapon and slot even if m_ed or m_pos change
        // before the choice is made.
        EquipData ed = m_ed;
        EquipPos posBak = m_pos;
        // With nothing in the slot there is nothing to inherit from: the piece is worn as it is.
        if (null != equiped)
        {
            // The inherit source is a copy of the worn piece, paired with the new weapon's
            // strength level.
            ShowInheritWindow.SetInheritEquipedEquip(new EquipData(equiped), m_ed.m_strengthLv);
            // When red inherit is possible, a dialog asks the player: yes sends flag 1, no sends
            // flag 0.
            if (EquipSys.Instance.IsCanRedInherit((int)m_pos, m_ed))
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(2003104);
                HandleErrorWindow.m_yesTextID = 2000101;
                HandleErrorWindow.m_noTextID = 2000102;
                HandleErrorWindow.m_okCallBack = delegate(System.Object p1, System.Object p2)
                {
                    SendWearEquip(ed, (int)posBak, 1);
                };
                HandleErrorWindow.m_noCallBack = delegate(System.Object p1, System.Object p2)
                {
                    SendWearEquip(ed, (int)posBak, 0);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
            }
            else
            {
                SendWearEquip(m_ed, (int)posBak, 0);
            }
        }
        else
        {
            SendWearEquip(m_ed, (int)posBak, 0);
        }
    }

    /// <summary>
    /// justeQuipUp is passed to ReqWearEquip, and a value of 0 makes the second argument of
    /// ShowEquipInherit true.
    /// </summary>
    void SendWearEquip(EquipData m_equip, int posBak, int justeQuipUp = 0)
    {
        EquipSys.Instance.ReqWearEquip(m_equip, (EquipPos)posBak, delegate(SCPackage msg)
        {
            EventSys.Instance.AddEvent(EEventType.WeaponChange, null, null);
            EventSys.Instance.AddEvent(EEventType.SwapWeapon, null, null);


            if (!EquipSys.Instance.CheckHasBetterEquip() )
            {
                EquipSys.Instance.CheckHasCanUseItem();
            }
            // An accepted equip-case reply opens the inherit view; otherwise combat-value and
            // weapon-refresh events are raised.
            if (msg != null && msg.body != null && msg.body.equipCaseIdRsp != null && msg.body.equipCaseIdRsp.baccept != 0)
            {
                ShowInheritWindow.ShowEquipInherit(posBak, justeQuipUp == 0);
            }
            else
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
            }
        }, justeQuipUp);
    }

    void ResetBtn()
    {
        // Puts the button back in its start state: the coroutine is stopped, the grey is removed,
        // the auto-equip flag is cleared, and the caption reads the text followed by "(3)".
        StopCoroutine("Equip");
        m_EquipDone = false;
        UnityEngine.Transform btn = GetTrans("btn2");
        SetGray(btn,false);
        Settouched(btn,false);
        m_isTimeToEquip = false;
        m_btnLabelText.Remove(0, m_btnLabelText.Length);
        m_btnLabelText.Append(TextData.GetText(2319));
        m_btnLabelText.Append("(");
        m_btnLabelText.Append(3);
        m_btnLabelText.Append(")");
    }
}
