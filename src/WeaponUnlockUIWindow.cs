/*
 * Shows the unlock offer for one weapon type and sends the unlock request. A caller first sets the
 * static weapon type, and optionally an item and slot, through SetData, then opens the window.
 * Opening reads the unlock config, works out the diamond cost, fills the labels and previews the
 * player model. A click on the unlock button sends the request, and its reply pushes a tip popup,
 * asks to wear the chosen item if one was set, and closes the window.
 */
using UnityEngine;

public class WeaponUnlockUIWindow : WindowRoot
{

    //头像
    private Transform m_icoTrans = null;


    //硬直
    private Transform m_hardTrans = null;

    //花费
    private Transform m_costTrans = null;

    //备注
    private Transform m_noteTrans = null;
    //备注1
    private Transform m_note1Trans = null;

    /// <summary>
    /// Only the type is known here, so any item left from an earlier call is cleared and nothing is
    /// worn after unlock.
    /// </summary>
    public static void SetData(int weaponType)
    {
        m_weaponType = weaponType;
        m_weapon = null;
        m_pos = EquipPos.None;
    }

    /// <summary>
    /// The type comes from ed.m_tableData.set, so ed must not be null; after unlock, ed is worn at
    /// ep.
    /// </summary>
    public static void SetData(EquipData ed, EquipPos ep)
    {
        m_weapon = ed;
        m_pos = ep;
        m_weaponType = ed.m_tableData.set;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // Closing clears the type and item, so SetData has to run again before the next
            // opening.
            m_weapon = null;
            m_weaponType = 0;
        }
        return ;
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();

        return ;
    }
    /// <summary>
    /// 设置相关UI元素
    /// </summary>
    void SetUIElement()
    {
        m_icoTrans = GetTrans("weapon_pic");

        m_hardTrans = GetTrans("label_hardness");

        m_costTrans = GetTrans("cost_value");

        m_noteTrans = GetTrans("note");
        // The second note label sits under the tentimes/bgs path.
        m_note1Trans = GetTrans(GetTrans(GetTrans("tentimes"), "bgs"), "note");
        // The model root is scaled by half the screen height.
        GetTrans("PlayerControl").localScale = Vector3.one * TortaDorWindowMgr.Instance.GetScreenHeight() / 2;
    }


    void InitWindowDetail()
    {
        zenrelin.ResWeaponSeries config = EquipSys.GetWeaponUnlockConfig(m_weaponType);

        // With no config for the type, the window closes at once and resets the static state.
        if (config == null)
        {
            InitWindow(false);
            return;
        }
        LoadIcon(m_icoTrans, config.skill_icon);

        // Cost is the first item's num, or 0 when the config lists no items.
        int cost = 0;
        if (config.items.Count > 0)
        {
            cost = config.items[0].num;
        }

        // A constant cost replaces it in two cases: at most one active weapon while the type isn't
        // DualWeapon, or exactly two active weapons with DualWeapon already unlocked.
        if((EquipSys.Instance.CheckActivedWeaponNum() <= 1 && m_weaponType!= (int)EquipWeaponType.DualWeapon)
            || (EquipSys.Instance.CheckActivedWeaponNum() == 2 && EquipSys.Instance.CheckHasUnlockWeapon((int)EquipWeaponType.DualWeapon))
            )
        {
            cost = (int)ConstantsData.GetValue(501229);
        }

        // If the player has fewer diamonds than the cost, the number gets a red color tag.
        if (PackSys.CreateInstance().GetDiamond() < cost)
        {
            SetLabel(m_costTrans, ("[f51414]" + cost));
        }
        else
        {
            SetLabel(m_costTrans, cost);
        }

        SetLabel(m_noteTrans, TextData.GetText(1537));
        SetLabel(GetTrans(m_noteTrans, "label"), TextData.GetText(1537));

        SetLabel(m_note1Trans, config.text1);
        UILabel lab = m_note1Trans.gameObject.GetComponent<UILabel>();
        // The first matching text picks the gradient; if neither text matches, the gradient is
        // left as it was.
        if (lab.text.Contains(TextData.GetText(400637)))
        {
            lab.gradientTop = new Color(255 / 255f, 167 / 255f, 124 / 255f);
            lab.gradientBottom = new Color(255 / 255f, 70 / 255f, 70 / 255f);
        }
        else if (lab.text.Contains(TextData.GetText(400638)))
        {
            lab.gradientTop = new Color(109 / 255f, 236 / 255f, 1);
            lab.gradientBottom = new Color(69 / 255f, 143 / 255f, 1);
        }
        SetLabel(m_hardTrans, config.text2);

        //玩家预设外观
        EquipData weapon = EquipSys.GetWeaponBySet(m_weaponType);
        InitPlayerPrefab(weapon, CClothesSys.Instance.getCurClothesModelName(), null, -1, RessStorgeType.RST_Never, EquipSys.Instance.GetSelfEquipSuitBuffItem());
        Transform playerTrans = GetTrans("PlayerControl");
        // Wings show only at or above the level set for function 43, and only while m_hideSelfWing
        // is false.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(43))
        {
            //设置翅膀
            if (!m_hideSelfWing)
            {
                ShowWing(playerTrans, CClothesSys.Instance.GetUseWingItem(), CClothesSys.Instance.GetUseWingScaleForSex(), true, -1, CAccMgr.Instance.Sex);
            }
        }

        //购买按钮
        Transform unlockbtn = GetTrans("unlockbtn");
        // The button is grayed for RocketGun below level 15, the same rule OnUnlockClicked checks.
        bool huoxing = (CAccMgr.Instance.Level < 15) && (m_weaponType == (int)EquipWeaponType.RocketGun);
        SetGray(unlockbtn, huoxing);
        SetLabel(GetTrans("btn", unlockbtn), TextData.GetText(4213));

        //角色X重载buff
        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(playerTrans);


        // The current layer is captured now and applied again to the model 0.1 seconds later.
        var layer = playerTrans.gameObject.layer;
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            SetLayer(playerTrans.gameObject, layer);
        } , 0.1f);

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // The click gate runs before base handling, and a null object returns only after base
        // handling.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string name = gb.name;

        switch (name)
        {
            case "closebtn":
            case "bg":
                InitWindow(false);
                break;

            case "unlockbtn":
                OnUnlockClicked();
                break;

            default:
                break;
        }
    }

    void OnUnlockClicked()
    {
        // Below level 15, RocketGun gets a tip and no request is sent.
        if (CAccMgr.Instance.Level < 15 && m_weaponType == (int)EquipWeaponType.RocketGun)
        {
			ShowTips(TextData.GetText(1786));
            return;
        }
        // The reply callback reads the static fields when it runs, not when it was created.
        EquipSys.Instance.ReqOpenWeapon((EquipWeaponType)m_weaponType, delegate(tortador.SCPackage msg)
        {
            if (m_weaponType == (int)EquipWeaponType.DualWeapon)
            {
                DataEyeSys.Instance.onDayOnceEventClick(DataEyeEvent_click.DataEye_ShuangQiang);
            }
            zenrelin.ResWeaponSeries config = EquipSys.GetWeaponUnlockConfig(m_weaponType);
            if (config == null)
            {
                InitWindow(false);
                return;
            }
            PopupItem popup = new PopupItem();
            popup.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
            popup.p1 = 1;
            popup.p2 = config.weapongift;
            PopupWindowManager.getinstance().PushWindow(popup);

            // A wear request is sent only if SetData gave an item; WeaponChange fires only for the
            // main weapon slot.
            if (m_weapon != null)
            {
                EquipSys.Instance.ReqWearEquip(m_weapon, m_pos, delegate(tortador.SCPackage msg1)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);
                    if (m_pos == EquipPos.MainWeapon)
                    {
                        EventSys.Instance.AddEvent(EEventType.WeaponChange);
                    }
                });
            }
            // The window closes without waiting for the wear reply.
            InitWindow(false);
        }
        );
    }

    /// <summary>
    /// These static fields are shared by every instance and carry SetData's values into the next
    /// opening.
    /// </summary>
    private static int m_weaponType;

    private static EquipData m_weapon;

    private static EquipPos m_pos;
}
