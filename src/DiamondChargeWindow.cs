/*
 * Drives the in-game diamond purchase window: it builds a scrolling list of purchasable diamond
 * products, shows VIP progress, and sends a tapped purchase to the right payment route for the
 * current SDK platform. The product list comes from CIAPSys and is held in DiamondList;
 * InitDiamondScrollView fills it, initScrollView turns it into rows named after the row prefab
 * plus a list index, and InitDiamondData and setItem fill in each row's labels. RefreshTab, and
 * the pay-method buttons handled by HandleThirdClick, change m_payType and the static selections
 * in CIAPSys, then rebuild the list. A buy click goes through a server can-buy check, then
 * HandleBuy, and a completed charge ends in the static OnChargeFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class DiamondChargeWindow : TopBarRoot
{
    /// <summary>
    /// Row template loaded in CreateWindow; its name plus a list index names every row, and
    /// InitDiamondData, SetBuyBtnGray and HandleBuy find rows by that name.
    /// </summary>
    private GameObject m_ScrollPrefab = null;
    /// <summary>
    /// Created lazily by the first initScrollView call and reused on every later refresh.
    /// </summary>
    private TortaDorScollView m_DiamondScroll = null;
    /// <summary>
    /// Holds the single row construct added in CreateWindow, which is passed to the scroll view
    /// when it is created.
    /// </summary>
    private List<CScrollConstruct> m_DiamondCSC = new List<CScrollConstruct>();
    private Vector2 m_devite = new Vector2(6, .5f);
    /// <summary>
    /// VIP level captured just before a purchase starts, so CheckVipLevelUp can tell afterwards
    /// whether the purchase raised the level.
    /// </summary>
    public static int m_oldVip = 0;
    /// <summary>
    /// Products shown in the list, in showRank order; a row's index in the scroll view is its index
    /// here, so the list must not change between building rows and handling a buy click.
    /// </summary>
    private List<CIAPSys.CDiamond> DiamondList = new List<CIAPSys.CDiamond>();
    /// <summary>
    /// Store product ID sent to the platform SDK for the current purchase, after any per-platform
    /// suffix or prefix change.
    /// </summary>
    string m_PurchaseIdentify;
    /// <summary>
    /// Month-card state from VipSys, read in RequestServerInfo before the rows are built; above 0
    /// shows the days-left text, above 3 disables the month-card buy button.
    /// </summary>
    int s_mouthCardLastDate;
    /// <summary>
    /// Set in HandleBuy to whether the player had never charged before this purchase.
    /// </summary>
    public static bool b_isFirstFlush = false;
    /// <summary>
    /// Pay type passed to the SDK on some platforms; 3 is the default and the only value that shows
    /// first-buy and bonus labels; RefreshTab sets tabs 1 to 4 to 3, 2, 1 and 0.
    /// </summary>
    int m_payType = 3;
    /// <summary>
    /// Index of the tab RefreshTab last applied, used to skip a refresh of the same tab unless
    /// forced.
    /// </summary>
    private int m_diamondState;
    #region ----------第三方渠道----------

    /// <summary>
    /// Pay-method button transforms, looked up on first use in SetChargeBtnShowOrHide and cached
    /// after that.
    /// </summary>
    private Transform t3dGoogle = null;
    private Transform t3dAtm = null;
    private Transform t3dYNMob = null;
    private Transform t3dYNVie = null;
    private Transform t3dYNVina = null;
    private bool IsInitVn = false;
    /// <summary>
    /// Pay-method button names; a button's position in this list is cast straight to EVNPay, so the
    /// order must match that enum.
    /// </summary>
    private static readonly List<string> m_payButtonLst = new List<string>
    {
        "google",
        "ATM",
        "yn_mob",
        "yn_vie",
        "yn_vina",
    };
    /// <summary>
    /// Prefix of the highlight child inside a pay-method button; EnableBtn adds two digits to it.
    /// </summary>
    private static readonly string btnPre = "anniu";
    #endregion
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window init, and the detail setup only runs on
        // open.
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.charge__ui_window);
        }
        else
        {
            // 关闭时检测未完成支付
            if (CIAPSys.Instance.CheckNeedCheck())
            {
                // A null callback means only the check is sent on close; no inquiry button is
                // refreshed because the window is going away.
                CIAPSys.Instance.CheckHasLeftMoney(null);//关闭时强制检查
            }
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.charge__ui_window);
        }
        // Hides the "tab" object on both open and close, whatever the platform.
        SetActive(GetTrans("tab") , false);
    }
    protected override void ClearMemory()
    {
        base.ClearMemory();
    }

    public void InitWindowDetail()
    {
        // Order matters: RequestServerInfo builds the rows before InitAndroidVn, which may replay
        // the saved pay-method selection and force a rebuild through RefreshTab.
        CheckShowChargeBtns();
        RequestServerInfo();
        InitTopBar();
        SetIOSVnThirdBuy();  //IOS越南第三方渠道购买集卡包
        InitAndroidVn();
    }

    void SetIOSVnThirdBuy()
    {
        // Shows the extra buy button only for the vn language; for other languages its state is
        // left as it is.
        Transform tran = GetTrans("animation_ui_root_tmp/btn_buy");
        if (tran != null && LocalSys.Instance.Language == EnumLocalLanguage.vn)
        {
            var lsitDiamond = VipSys.Instance.GetDictDiamondOpen();
            // Key 5 of the open-switch dictionary gates this button; a missing key counts as
            // closed.
            bool buykg = lsitDiamond.ContainsKey(5) && lsitDiamond[5]; //购买开关
            // All three conditions are needed: switch open, account level 10 or more, and the vn
            // iOS platform or the debug platform.
            if (buykg && CAccMgr.Instance.Level >= 10
                && (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios
                || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug))
            {
                SetActive(tran, true);
            }
            else
            {
                SetActive(tran, false);
            }
        }
    }

    /// <summary>
    /// 从而选择显示哪些支付方式
    /// </summary>
    /// <param name="index">支付方式索引</param>
    /// <param name="buy">购买开启状态</param>
    /// <param name="force">强制刷新</param>
    void RefreshTab(int index, bool buy = false, bool force = false)
    {
        // Applies the chosen tab; a repeat of the current tab returns at once unless force is
        // true, which HandleThirdClick uses to rebuild after a pay-method change.
        if (index == m_diamondState && !force) return;
        m_diamondState = index;
        // Only the ESP_idn_RalviLor platforms have the four tab buttons; on others the switch
        // below changes nothing, and for tabs 2 to 4 m_payType stays as it was.
        bool isInFIlipines = Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor ||
                            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1;

        if (isInFIlipines)
        {
            var lsitDiamond = VipSys.Instance.GetDictDiamondOpen();
            if (lsitDiamond.ContainsKey(4))
            {
                // Dictionary keys run in reverse of button names: key 4 drives btn1, 3 drives
                // btn2, 2 drives btn3 and 1 drives btn4. A missing key leaves that button's
                // visibility unchanged.
                SetActive(GetTrans("btn1"), lsitDiamond[4]);
            }
            if (lsitDiamond.ContainsKey(3))
            {
                SetActive(GetTrans("btn2"), lsitDiamond[3]);
            }
            if (lsitDiamond.ContainsKey(2))
            {
                SetActive(GetTrans("btn3"), lsitDiamond[2]);
            }
            if (lsitDiamond.ContainsKey(1))
            {
                SetActive(GetTrans("btn4"), lsitDiamond[1]);
            }
        }

        // Each case sets m_payType and the static CIAPSys.DIAMOND_TYPE, then shows the pressed
        // sprite on the chosen button and the normal sprite on the other three.
        switch (index)
        {
            case 1:
                // Tab 1 is the only case that sets m_payType outside the platform check, so it
                // always returns to the default pay type 3.
                m_payType = 3;

                #region 菲律宾寄售
                if (isInFIlipines)
                {
                    CIAPSys.DIAMOND_TYPE = "idn";
                    SetActive(GetTrans(GetTrans("btn1"), "btn_normal"), false);
                    SetActive(GetTrans(GetTrans("btn1"), "btn_press"), true);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_press"), false);
                }
                #endregion

                break;
            case 2:

                #region 菲律宾寄售
                if (isInFIlipines)
                {
                    m_payType = 2;
                    CIAPSys.DIAMOND_TYPE = "idnA";
                    SetActive(GetTrans(GetTrans("btn1"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn1"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_normal"), false);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_press"), true);

                    SetActive(GetTrans(GetTrans("btn3"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_press"), false);
                }
                #endregion
                break;
            case 3:
                #region 菲律宾寄售
                if (isInFIlipines)
                {
                    m_payType = 1;
                    CIAPSys.DIAMOND_TYPE = "idnB";
                    SetActive(GetTrans(GetTrans("btn1"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn1"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_press"), false);

                    SetActive(GetTrans(GetTrans("btn3"), "btn_normal"), false);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_press"), true);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_press"), false);
                }
                #endregion
                break;
            case 4:
                #region 菲律宾寄售
                if (isInFIlipines)
                {
                    m_payType = 0;
                    CIAPSys.DIAMOND_TYPE = "idnC";
                    SetActive(GetTrans(GetTrans("btn1"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn1"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn2"), "btn_press"), false);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_normal"), true);
                    SetActive(GetTrans(GetTrans("btn3"), "btn_press"), false);

                    SetActive(GetTrans(GetTrans("btn4"), "btn_normal"), false);
                    SetActive(GetTrans(GetTrans("btn4"), "btn_press"), true);
                }
                #endregion
                break;

        }
        // The list is cleared before InitDiamondScrollView because that method only appends;
        // without the clear, products would appear twice.
        DiamondList.Clear();
        InitDiamondScrollView();
        RequestServerInfo();
    }

    //判断充值按钮是否显示
    private void CheckShowChargeBtns()
    {
        // Only ESP_vn_RalviLor hides the pay buttons below level 1; on other platforms they keep
        // their prefab state.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor)
        {
            if (CAccMgr.Instance.Level < 1)
            {
                SetChargeBtnShowOrHide(false);
            }
            else
            {
                SetChargeBtnShowOrHide(true);
            }
        }
    }


    /// <summary>
    /// 设置第三分支付按钮显示状态
    /// </summary>
    /// <param name="isShow"></param>
    private void SetChargeBtnShowOrHide(bool isShow)
    {
        // Each transform is looked up only while its cached field is still null, so a missing
        // child is searched for again on every call.
        if (t3dGoogle == null)
        {
            t3dGoogle = GetTrans("google");
        }
        if (t3dAtm == null)
        {
            t3dAtm = GetTrans("ATM");
        }
        if (t3dYNMob == null)
        {
            t3dYNMob = GetTrans("yn_mob");
        }
        if (t3dYNVie == null)
        {
            t3dYNVie = GetTrans("yn_vie");
        }
        if (t3dYNVina == null)
        {
            t3dYNVina = GetTrans("yn_vina");
        }

        // Null checks skip any pay button the prefab does not contain.
        if (t3dGoogle != null)
        {
            SetActive(t3dGoogle, isShow);
        }
        if (t3dAtm != null)
        {
            SetActive(t3dAtm, isShow);
        }
        if (t3dYNMob != null)
        {
            SetActive(t3dYNMob, isShow);
        }
        if (t3dYNVie != null)
        {
            SetActive(t3dYNVie, isShow);
        }
        if (t3dYNVina != null)
        {
            SetActive(t3dYNVina, isShow);
        }
    }


    void RequestServerInfo()
    {
        {
            // Must be read before initScrollView, because InitDiamondData uses this value to label
            // and enable the month-card row.
            s_mouthCardLastDate = VipSys.Instance.GetYueKaState();
            SetActive(GetTrans("tmp"), false);
            initTopSide();
            // Rebuilds the rows from the current DiamondList; this runs again on every tab change
            // and VIP level-up event.
            initScrollView();
            if (CIAPSys.Instance.IsVTC)
                SetLabel(GetTrans("btn_inquiry"), TextData.GetText(104));
            // The two inquiry buttons are shown only while CIAPSys reports a left-money amount
            // above 0.
            SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.GetLeftMoney() > 0);
            SetActive(GetTrans("btn_inquiry1"), CIAPSys.Instance.GetLeftMoney() > 0);
            if (CIAPSys.Instance.CheckNeedCheck())
            {
                // When CIAPSys says a check is due, it is asked again and the callback applies the
                // same visibility rule to the updated amount.
                CIAPSys.Instance.CheckHasLeftMoney((msg) =>
                {
                    SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.GetLeftMoney() > 0);
                    SetActive(GetTrans("btn_inquiry1"), CIAPSys.Instance.GetLeftMoney() > 0);
                });//刚进来时,如果有需求,主动发送一个请求   
            }
        }
    }

    void initTopSide()
    {
        int cur = VipSys.Instance.GetVipLv();
        int next = 0;
        // The next level is the current level plus one if the VIP table has that level; otherwise,
        // at the top level, it stays the current level.
        if (VipSys.Instance.GetVipByLv(cur + 1) == null)
        {
            next = cur;
        }
        else
        {
            next = cur + 1;
        }
        //是否是预发布服
        if (!VipSys.Instance.IsEverFlush() && !Version.Instance.CheckIsPrePublish())
        {
            // The first-charge icon shows only for a player who has never charged, and never on a
            // pre-publish server.
            SetActive(GetTrans("ico_pricebag"), true);
        }
        else
        {
            SetActive(GetTrans("ico_pricebag"), false);
            SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.IsVTC);
        }
        // next equals cur only at the top VIP level, where a fixed coloured text replaces the
        // "charge more to reach level" text.
        if (next == cur)
        {
            SetLabel(GetTrans("label_sign"), "[19d42b]" + TextData.GetText(2846));
        }
        else
        {
            SetLabel(GetTrans("label_sign"), TextData.GetText(EnumText.ET_DiamondMoreCharge, CIAPSys.GetOffNum().ToString(), next.ToString()));
        }
        // Progress is exp divided by the next level's pointneed; for example exp 150 and pointneed
        // 300 give a slider value of 0.5 and the label "150/300". At the top level the current
        // level's pointneed is used.
        SetSlider(GetTrans("progressRoot"), VipSys.Instance.GetVipExp() * 1.0f / VipSys.Instance.GetVipByLv(next).pointneed);
        SetLabel(GetTrans("label_progress"), VipSys.Instance.GetVipExp() + "/" + VipSys.Instance.GetVipByLv(next).pointneed);
        SetLabel(GetTrans("label_viplevel"), "v");
        SetLabel(GetTrans("label_grade"), cur);
        {
            //如果是预发布服，隐藏
            if (Version.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans("label_viplevel"), false);
                SetActive(GetTrans("label_grade"), false);
                SetActive(GetTrans("label_sign"), false);
            }
        }
    }

    void initScrollView()
    {
        // The scroll view and its item reference are set up once; later calls only rebuild the
        // items.
        if (m_DiamondScroll == null)
        {
            m_DiamondScroll = TortaDorScollView.CreateFourceFirstAdaptSCR(GetTrans("scroll"), m_DiamondCSC);
            m_DiamondScroll.m_hasShowd = false;
            m_DiamondScroll.SetItemRefenceTrans("box");
        }

        List<CScrollGet> scg = new List<CScrollGet>();
        // One item source covers indexes 0 to DiamondList.Count - 1; the callback fills each row
        // from the product at the same index.
        scg.Add(new CScrollGet(0, DiamondList.Count, (trans, transIndex) =>
        {
            // Naming the row after the prefab plus index is what lets the other methods find it
            // later by name.
            trans.name = m_ScrollPrefab.name + transIndex;
            CIAPSys.CDiamond diamondItem = DiamondList[transIndex];
            {
                #region 虚拟货币汇率兑现
                if (m_payType == 3 && CIAPSys.m_curVnSelect == EVNPay.GOOGLE)
                {
                    // Pay type 3 with the first pay method selected shows RMB as a decimal with
                    // two fractional digits; for example 199 becomes "1.99".
                    string realMoney = (diamondItem.RMB / 100).ToString() + "." + (diamondItem.RMB % 100).ToString();
                    SetLabel(GetTrans(trans, "btn_buy")
                        , TextData.GetText(EnumText.ET_DiamondBuy, realMoney));
                }
                else if (CIAPSys.m_curVnSelect == EVNPay.PAY_BLUE_BANK_VN)
                {//银行
                    // The bank pay method shows the raw amount with a VND suffix; every other case
                    // shows the raw amount in the generic buy text.
                    SetLabel(GetTrans(trans, "btn_buy")
                        , TextData.GetText("#STR0#VND", diamondItem.RMB.ToString()));
                }
                else
                {
                    SetLabel(GetTrans(trans, "btn_buy")
                        , TextData.GetText(EnumText.ET_DiamondBuy, diamondItem.RMB.ToString()));
                }
                // For IsVTC, only the first row keeps a buy button.
                if (CIAPSys.Instance.IsVTC)
                    SetActive(GetTrans(trans, "btn_buy"), transIndex == 0);
                #endregion

                #region iconShow
                // Default icon name comes from the product data; the object is later found or
                // created under this exact name.
                string icoShow = diamondItem.itemIcon;     //连接自动生产数据表DiamondBuyIAP

                // On a pre-publish server with pay type 3, the month-card product (ID 0, or ID 1
                // when product 1 is the month card) uses a fixed alternative icon.
                if (diamondItem.ID == 0 || (diamondItem.ID == 1 && CIAPSys.Instance.Product1IsYueka()))
                {
                    if (Version.Instance.CheckIsPrePublish() && m_payType == 3)
                    { //显示高级背囊图标
                        icoShow = "diamondChildItem" + 6;
                    }
                }

                #endregion

                #region 具体实例化
                Transform diamondRoot = GetTrans(trans, "diamondRoot");
                ENUM_SDK_PLATFORM platform = Version.Instance.GetCurrentSdkPlatform();
                if (platform == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1 || platform == ENUM_SDK_PLATFORM.ESP_idn_RalviLor || 
                    platform == ENUM_SDK_PLATFORM.ESP_vn_RalviLor ||
                    (platform == ENUM_SDK_PLATFORM.ESP_Debug && LocalSys.Instance.IsVn)  )
                {
                    //reset pre ,因为越南菲律宾没有换皮肤，但是dt和line不一样，所以需要清理一遍
                    if (diamondRoot.childCount > 0)
                    {
                        // On these platforms a row can still hold an icon from an earlier fill, so
                        // every child whose name differs from the icon wanted now is detached and
                        // destroyed.
                        for (int i = 0; i < diamondRoot.childCount; i++)
                        {
                            Transform preChild = diamondRoot.GetChild(i);
                            if (null != preChild && !preChild.name.Equals(icoShow))
                            {
                                preChild.parent = null;
                                GameObject.Destroy(preChild.gameObject);
                            }
                        }
                    }
                }
                // An icon already under the row is reused; only when none exists is a new one
                // created from the UI item resources.
                Transform itemPrefab = GetTrans(diamondRoot, icoShow);
                if (itemPrefab == null)
                {
                    // The instantiated icon is renamed to the icon name so the lookup above finds
                    // it next time.
                    var diamondAvatar = (ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, icoShow, RessStorgeType.RST_Never, false, this)) as GameObject;
                    if (diamondAvatar != null)
                    {
                        diamondAvatar.name = icoShow;
                        itemPrefab = diamondAvatar.transform;
                    }
                    else
                    {
                        // If the icon asset cannot be created, the row is left without icon, data
                        // or diamond count.
                        return;
                    }
                }
                SetActive(itemPrefab, true);
                #endregion

                // Parenting, then zeroing position and resetting scale, centres the icon in
                // diamondRoot whether it was just created or reused.
                itemPrefab.parent = diamondRoot;
                itemPrefab.localPosition = Vector3.zero;
                itemPrefab.localScale = Vector3.one;

                // Row data is filled here when the scroll view builds the row; initScrollView also
                // fills every index again after the view is built.
                InitDiamondData(transIndex);

                // Outside the vn language, the month-card row at pay type 3 on a normal server
                // shows the diamond icon without the count label, and stops here.
                if (!LocalSys.Instance.IsVn) //菲律宾
                {
                    if (diamondItem.ID == 0 || (diamondItem.ID == 1 && CIAPSys.Instance.Product1IsYueka()))
                    {
                        if (!Version.Instance.CheckIsPrePublish() && m_payType == 3)
                        {
                            SetActive(GetTrans(trans, "ico_diamond1"), true);
                            return;
                        }
                    }
                }
                // All other rows show the icon and, if it has a Label child, the product's diamond
                // count.
                SetActive(GetTrans(trans, "ico_diamond1"), true);
                if (GetTrans(GetTrans(trans, "ico_diamond1"), "Label") != null)
                {
                    SetLabel(GetTrans(GetTrans(trans, "ico_diamond1"), "Label"), diamondItem.diamond);
                }
            }
        })
        );
        m_DiamondScroll.GetScrollView(scg);
        Debug.LogError("SetBuyBtnGray.............");
        SetBuyBtnGray(false);

        for (int i = 0; i < DiamondList.Count; i++)
        {
            InitDiamondData(i);
        }
    }

    IEnumerator WaitSetDepth()
    {
        yield return new WaitForEndOfFrame();
        m_DiamondScroll.SetDepth();
        m_DiamondScroll.getDraggableCamera().transform.localPosition = new Vector3(m_DiamondScroll.getDraggableCamera().transform.localPosition.x, 30, 0);
    }


    private void InitDiamondData(int index)
    {
        // The row is found by name, so this only works after initScrollView has named the rows.
        CIAPSys.CDiamond diamondInfo = DiamondList[index];
        Transform trans = GetTrans(m_ScrollPrefab.name + index, true);

        {
            // A row counts as the month card only off the VN platform and vn language: either ID 1
            // when product 1 is the month card, or ID 0 when it is not.
            bool isYueKaItem = !Version.Instance.IsVNPlatform() && !LocalSys.Instance.IsVn
                && ((diamondInfo.ID == 1 && CIAPSys.Instance.Product1IsYueka())
                || diamondInfo.ID == 0 && !CIAPSys.Instance.Product1IsYueka());

            // Month-card rows on a normal server show card text instead of first-buy bonus labels.
            if (isYueKaItem)
            {
                if (Version.Instance.CheckIsPrePublish())
                {
                    setItem(trans, diamondInfo);
                    SetLabel(GetTrans(trans, "ico_diamond1"), diamondInfo.norRewardnum.ToString());
                    if (Version.Instance.IsSoutheastAsia())
                    {
                        SetActive(GetTrans(trans, "label_pricebaglit"), false);
                        SetActive(GetTrans(trans, "shouchong1"), false);
                    }
                }
                else
                {
                    SetLabel(GetTrans(trans, "desc1"), TextData.GetText(EnumText.ET_YueKaDesc));
                    // The free-bonus text is written only for pay type 3 with a non-zero bonus,
                    // but the label stays hidden in both branches here.
                    if (diamondInfo.norRewardnum != 0 && m_payType == 3)
                    {
                        SetActive(GetTrans(trans, "label_pricebaglit"), false);
                        SetLabel(GetTrans(trans, "label_pricebaglit")
                                    , TextData.GetText(EnumText.ET_DiamondBuyFree, diamondInfo.norRewardnum.ToString()));
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "label_pricebaglit"), false);
                    }
                    // For example a state of 2 shows the days-left text with the buy button
                    // active; a state of 5 shows the text and greys the button, the same limit
                    // HandleBuy checks for ID 1.
                    if (s_mouthCardLastDate > 0)
                    {
                        SetActive(GetTrans(trans, "desc"), true);
                        SetActive(GetTrans(trans, "desc1"), false);
                        SetLabel(GetTrans(trans, "desc"), TextData.GetText(EnumText.ET_YueKaLeftDays, s_mouthCardLastDate.ToString()));
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "desc"), false);
                        SetActive(GetTrans(trans, "desc1"), true);
                    }
                    if (s_mouthCardLastDate > 3)
                    {
                        SetClickable(GetTrans(trans, "btn_buy"), false);
                        SetGray(GetTrans(trans, "btn_buy"), true, false);
                    }
                    else
                    {
                        SetClickable(GetTrans(trans, "btn_buy"), true);
                        SetGray(GetTrans(trans, "btn_buy"), false, false);
                    }
                    SetActive(GetTrans(trans, "shouchong1"), false);
                }
            }
            else if (diamondInfo.ID == 0)
            {
                // Product ID 0 when it is not the month card: on a pre-publish server it uses the
                // common row setup with a fixed count label.
                if (Version.Instance.CheckIsPrePublish())
                {//预发布服，必要条件删掉
                    setItem(trans, diamondInfo);
                    SetLabel(GetTrans(trans, "ico_diamond1"), 680);
                }
                else
                {
                    // Once this product has been bought, the buy button is hidden and both
                    // descriptions are shown; before that, only the first description and the buy
                    // button are shown.
                    if (VipSys.Instance.CheckProductEverBuy(diamondInfo.ID))
                    {
                        SetActive(GetTrans(trans, "btn_buy"), false);
                        SetActive(GetTrans(trans, "desc"), true);
                        SetActive(GetTrans(trans, "desc1"), true);
                        SetLabel(GetTrans(trans, "desc"), TextData.GetText(2841));
                        SetLabel(GetTrans(trans, "desc1"), TextData.GetText(2845));
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "desc"), true);
                        SetActive(GetTrans(trans, "desc1"), false);
                        SetLabel(GetTrans(trans, "desc"), TextData.GetText(2841));
                        SetActive(GetTrans(trans, "btn_buy"), true);
                    }
                    // The first-buy bonus label appears only for pay type 3 and a non-zero
                    // first-buy bonus.
                    if (diamondInfo.fRewardnum != 0 && m_payType == 3)
                    {
                        SetActive(GetTrans(trans, "label_pricebaglit"), true);
                        SetLabel(GetTrans(trans, "label_pricebaglit")
                            , TextData.GetText(EnumText.ET_DiamondBuyFree, diamondInfo.fRewardnum.ToString()));
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "label_pricebaglit"), false);
                    }
                }
            }
            else
            {
                setItem(trans, diamondInfo);
            }
        }
        // Only the row's y is reset to 0; x and z keep whatever the scroll view gave them.
        Vector3 pos = trans.localPosition;
        pos.y = 0;
        trans.localPosition = pos;
    }


    void setItem(Transform trans, CIAPSys.CDiamond diamondItem)
    {
        // A product bought before shows its regular bonus (norRewardnum) and never the first-buy
        // marker; an unbought one shows the first-buy bonus (fRewardnum) with the marker. Both
        // need pay type 3 and a non-zero amount.
        if (VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
        {
            if (diamondItem.norRewardnum != 0 && m_payType == 3)
            {
                SetActive(GetTrans(trans, "label_pricebaglit"), true);
                SetLabel(GetTrans(trans, "label_pricebaglit")
                        , TextData.GetText(EnumText.ET_DiamondBuyFree, diamondItem.norRewardnum.ToString()));
            }
            else
            {
                SetActive(GetTrans(trans, "label_pricebaglit"), false);
            }
            SetActive(GetTrans(trans, "shouchong1"), false);
        }
        else
        {
            if (diamondItem.fRewardnum != 0 && m_payType == 3)
            {
                SetActive(GetTrans(trans, "label_pricebaglit"), true);
                SetActive(GetTrans(trans, "shouchong1"), true);
                SetLabel(GetTrans(trans, "label_pricebaglit")
                        , TextData.GetText(EnumText.ET_DiamondBuyFree, diamondItem.fRewardnum.ToString()));
            }
            else
            {
                SetActive(GetTrans(trans, "label_pricebaglit"), false);
                SetActive(GetTrans(trans, "shouchong1"), false);
            }
        }
        // On ESP_p1767ios, except for a TW pre-publish server, products 5, 6 and 7 never show the
        // first-buy marker, even when the branch above turned it on.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios
            && !LocalSys.Instance.CheckIsTWPrePublish())
        {
            if (diamondItem.ID == 7 || diamondItem.ID == 6 || diamondItem.ID == 5)
            {
                SetActive(GetTrans(trans, "shouchong1"), false);
            }
        }
    }

    /**
     * 创建窗口UI
     * 看到这里我们准备自己的UI控件集合
     * */
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The row prefab must be loaded before the construct is added and before any scroll view
        // is built from it.
        m_ScrollPrefab = ResourceMgr.InitAsset(RessType.RT_UIItem, "DiamondItem") as GameObject;
        m_DiamondCSC.Add(new CScrollConstruct(m_ScrollPrefab, m_devite));
        // Fills DiamondList once when the window is created; later refills go through RefreshTab,
        // which clears the list first.
        InitDiamondScrollView();

        // A VIP level-up refreshes the top bar and rebuilds the rows, so bonus and level text
        // match the new level.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (eventId, p1, p2) =>
        {
            RequestServerInfo();
        });

        // Charge_btn_Gray
        EventSys.Instance.AddHander(EEventType.Charge_btn_Gray, (eventID, p1, p2) =>
        {
            // Rebuilding the rows ends with SetBuyBtnGray(false), so this event makes buy buttons
            // usable again after HandleBuy greyed them.
            initScrollView();
        });

        // Pre-publish servers hide the second checkout button; the small overseas iOS pre-publish
        // build also hides the top block and the first checkout button.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_checkout1"), false);
        }
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            SetActive(GetTrans(GetTrans("topleft"), "top"), false);
            SetActive(GetTrans("btn_checkout"), false);
        }

    }

    private void InitDiamondScrollView()
    {
        {//修改ScrollView可拖动区域
            // The scroll's drag collider is stretched to the full screen width; its height and
            // depth stay unchanged.
            BoxCollider scrollCollider = GetTrans("scroll").GetComponent<BoxCollider>();
            Vector3 collider_size = scrollCollider.size;
            collider_size.x = TortaDorWindowMgr.Instance.GetScreenWidth();
            scrollCollider.size = collider_size;
        }
        // Products are read by consecutive ID, starting at 1 instead of 0 when IsDisableZZCard is
        // true.
        int tmpIndex = LocalSys.Instance.IsDisableZZCard() ? 1 : 0;

        // Reading stops at the first missing ID, so IDs after a gap are never listed.
        while (true)
        {
            var node = CIAPSys.Instance.GetDiamondByID(tmpIndex);
            if (LocalSys.Instance.Language == EnumLocalLanguage.vn)
            {
                // For the vn language a missing ID 0 is skipped and reading goes on at 1; any
                // other missing ID ends the loop.
                if (tmpIndex == 0)
                {
                    if (node == null)
                    {
                        tmpIndex++;
                        continue;
                    }
                }
                else
                {
                    if (node == null) break;
                }
                // A product is listed only if its price is above 0 and CIAPSys reports its ID as
                // open; either way the next ID is tried.
                if (node.RMB > 0 && CIAPSys.Instance.CheckOpen(node.ID))
                    DiamondList.Add(node);
                tmpIndex++;
            }
            else
            {
                if (node == null) break;
                if (node.RMB > 0 && CIAPSys.Instance.CheckOpen(node.ID))
                    DiamondList.Add(node);
                tmpIndex++;
            }
        }
        // Rows are shown in ascending showRank order; List.Sort is not stable, so equal ranks can
        // come out in any order.
        DiamondList.Sort((da, db) => { return da.showRank.CompareTo(db.showRank); });
    }
    /**
     * 处理UI控件事件
     * */
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks the base class does not allow are dropped before anything else runs.
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb == null) return;

        string strBtn = gb.transform.name;
        // Pay-method button names are tried first; a true result means the click is fully handled,
        // while false (for example the first pay method) falls through to the switch, which has no
        // case for those names.
        if (HandleThirdClick(strBtn)) return;
        {
            switch (strBtn)
            {
                case "btn_close":
                    InitWindow(false);
                    break;
                case "btn_checkout":
                case "btn_checkout1":
                    OnCheckoutClicked();
                    break;
                case "btn_buy":
                    CheckCanBuy(gb);
                    break;
                case "ico_pricebag":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_charge_ui_window);
                    break;
                case "btn_inquiry":
                case "btn_inquiry1":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ChargeInquiry_ui_window);
                    break;
                // Tab buttons call RefreshTab without force, so tapping the tab already shown does
                // nothing.
                case "btn1":
                    RefreshTab(1);
                    break;
                case "btn2":
                    RefreshTab(2);
                    break;
                case "btn3":
                    RefreshTab(3);
                    break;
                case "btn4":
                    RefreshTab(4);
                    break;
                case "btn_third_buy":   //IOS越南第三方渠道购买集卡包
                    break;
            }
        }
    }

    void OnCheckoutClicked()
    {
        // If the VIP window is already open, this window is closed first; the VIP window is then
        // opened either way.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.vip_ui_window))
        {
            InitWindow(false);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window);
    }

    void CheckCanBuy(GameObject gb)
    {
        // An empty can-buy request goes to the server first; only a success reply goes on to
        // HandleBuy, and an error code is shown in the error window.
        CSPackageBody body = new CSPackageBody();
        body.playerCanBuyReq = new CSPlayerCanBuyReq();
        SendNetRequest_GetCode(CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, body, (msg) =>
            {
                HandleBuy(gb);
            },
            (err) =>
            {
                HandleErrorWindow.m_yesTextID = 51;
                HandleErrorWindow.m_contentID = (int)err;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
            }
            );
        RefreshTab(m_diamondState, true);
    }

    void HandleBuy(GameObject gb)
    {
        // When the server config disables payment, a notice window opens instead and nothing is
        // bought.
        if (!CSvrConfigSys.Instance.m_canPay)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.user_notice_ui_window, RessType.RT_CommonWindow, true, 1);
            return;
        }
        TortaDorWindowMgr.Instance.Log("handle buy " + gb.name + " " + Version.Instance.GetCurrentSdkPlatform().ToString());

        // Both values are recorded before any purchase route runs, so OnChargeFinish and
        // CheckVipLevelUp can compare against the state from before the purchase.
        b_isFirstFlush = !VipSys.Instance.IsEverFlush();
        m_oldVip = VipSys.Instance.GetVipLv();
        string name = gb.transform.parent.name;
        // The clicked button's parent is the row, named prefab name plus index; skipping 11
        // characters, the length of "DiamondItem", turns "DiamondItem3" into index 3.
        int index = int.Parse(name.Substring(11));
        // Outside the vn language, buying product 1 while the month-card state is above 3 is
        // refused with an error, except on a pre-publish server.
        if (!LocalSys.Instance.IsVn
            && 1 == DiamondList[index].ID && VipSys.Instance.GetYueKaState() > 3 && !Version.Instance.CheckIsPrePublish())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(7214);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow);
            return;
        }
        {
            // Routes are tried in order: VTC, ESP_p1767ios, RalviLor iOS, RalviLor Android, the
            // listed iOS platforms, then the Unity runtime platform.
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios ||
               Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android)
            {
                // Buy buttons are greyed and made unclickable while the purchase runs; a later
                // initScrollView call clears this.
                SetBuyBtnGray(true);
                int buyIAPId = DiamondList[index].ID;

                //月卡特殊处理
                if (buyIAPId == 0)
                {
                    // The month card (ID 0) goes through CIAPSys.CheckCanBuy and is bought only in
                    // its callback; other products are bought at once.
                    CIAPSys.Instance.CheckCanBuy(buyIAPId, ()=> {
                        CIAPSys.Instance.BuyIAP(buyIAPId, 0);
                    });
                }
                else
                {
                    CIAPSys.Instance.BuyIAP(buyIAPId, 0);
                }
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
            {
                SetBuyBtnGray(true);
                CIAPSys.CDiamond diamondItem = DiamondList[index];
                CIAPSys.Instance.m_lastBuyIAPID = diamondItem.ID;
                m_PurchaseIdentify = diamondItem.ProductID;

                // A product with no daily reward that has never been bought uses the "_ext"
                // product ID.
                if (diamondItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
                {
                    m_PurchaseIdentify += "_ext"; // extraneous,多余的
                }
                //1767 月卡特殊处理
                if (diamondItem.ID == 0 || (diamondItem.ID == 1 && CIAPSys.Instance.Product1IsYueka()))
                {
                    // On this platform the month card is ID 0, or ID 1 when product 1 is the month
                    // card, and needs the CheckCanBuy callback before the SDK purchase.
                    CIAPSys.Instance.CheckCanBuy(diamondItem.ID, ()=>{
                        p1767SDKSys.purchase(m_PurchaseIdentify);
                    });
                }
                else
                {
                    p1767SDKSys.purchase(m_PurchaseIdentify);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios)
            {
                SetBuyBtnGray(true);
                CIAPSys.CDiamond diamondItem = DiamondList[index];
                CIAPSys.Instance.m_lastBuyIAPID = diamondItem.ID;
                m_PurchaseIdentify = diamondItem.ProductID;
                // RalviLor iOS builds pass only the product ID; the product ID is still stored for
                // later use.
                RalviLorSDKSys.ralvilorPay(m_PurchaseIdentify);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1 ||
                     Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor ||
                     Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_tl_RalviLor ||
                     Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor)
            {
                SetBuyBtnGray(true);
                ENUM_SDK_PLATFORM platform = Version.Instance.GetCurrentSdkPlatform();
                CIAPSys.CDiamond diamondItem = DiamondList[index];
                CIAPSys.Instance.m_lastBuyIAPID = diamondItem.ID;
                m_PurchaseIdentify = diamondItem.ProductID;

                // On ESP_vn_RalviLor the stored pay-method selection picks the SDK call; for any
                // selection other than the first pay method or the bank, no SDK call is made, but
                // the wait window still opens.
                if (platform == ENUM_SDK_PLATFORM.ESP_vn_RalviLor)
                {
                    if (CIAPSys.m_curVnSelect == EVNPay.GOOGLE)
                    {
                        RalviLorSDKSys.ralvilorPay(diamondItem.ProductID, diamondItem.RMB.ToString(), m_payType);
                    }
                    else if (CIAPSys.m_curVnSelect == EVNPay.PAY_BLUE_BANK_VN)  //银行
                    {
                        RalviLorSDKSys.ralvilorPayVn(EVNPay.PAY_BLUE_BANK_VN.ToString(), diamondItem.RMB.ToString(), diamondItem.diamond.ToString());
                    }
                }
                else
                {
                    // Other RalviLor Android builds send the product ID for pay type 3 and the
                    // diamond count in that slot for other pay types, with the price and pay type
                    // in both cases.
                    if (m_payType == 3)
                    {
                        RalviLorSDKSys.ralvilorPay(diamondItem.ProductID, diamondItem.RMB.ToString(), m_payType);
                    }
                    else
                    {
                        RalviLorSDKSys.ralvilorPay(diamondItem.diamond.ToString(), diamondItem.RMB.ToString(), m_payType);
                    }
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
            }
            else if (
               Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_7K7K_iOS
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ
               || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ)
            {
                // These iOS platforms call CIAPSys.BuyIAP directly, with no month-card check and
                // no product ID change.
                SetBuyBtnGray(true);
                CIAPSys.Instance.BuyIAP(DiamondList[index].ID, 0);
            }
            else
            {
                // Android devices other than the debug SDK platform go through CIAPSys, with the
                // same month-card check used for the other CheckCanBuy routes.
                if (Application.platform == RuntimePlatform.Android
                    && Version.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_Debug)
                {
                    SetBuyBtnGray(true);
                    int buyIAPId = DiamondList[index].ID;

                    //月卡特殊处理
                    if (buyIAPId == 0 || (buyIAPId == 1 && CIAPSys.Instance.Product1IsYueka()))
                    {
                        CIAPSys.Instance.CheckCanBuy(buyIAPId, ()=> {
                            CIAPSys.Instance.BuyIAP(buyIAPId, 0);
                        });
                    }
                    else
                    {
                        CIAPSys.Instance.BuyIAP(buyIAPId, 0);
                    }
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    CIAPSys.CDiamond diamondItem = DiamondList[index];
                    // This CheckCanBuy call takes the price and gives a yes or no; a no shows an
                    // error window, and a yes starts the store purchase.
                    CIAPSys.Instance.CheckCanBuy(diamondItem.RMB,
                        (bool canBuy) =>
                        {
                            if (canBuy == true)
                            {
                                {
                                    CIAPSys.Instance.m_lastBuyIAPID = diamondItem.ID;
                                    m_PurchaseIdentify = diamondItem.ProductID;
                                    TortaDorWindowMgr.Instance.Log("buy id = " + diamondItem.ID + " product id = " + diamondItem.ProductID);
                                    if (TortadorIAPLib._CanPurchase())
                                    {
                                        // The "_ext" suffix is added before the build-specific
                                        // change, so on ESP_ddz_iOS an unbought product without a
                                        // daily reward ends with "_ext_ddz".
                                        if (diamondItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
                                        {
                                            m_PurchaseIdentify += "_ext"; // extraneous,多余的
                                        }
                                        // Each of these iOS builds has its own product ID
                                        // namespace. Some append a suffix, and others replace the
                                        // "ralvetor.dszn" prefix.
                                        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ddz_iOS)
                                        {
                                            m_PurchaseIdentify += "_ddz";
                                        }
                                        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS)
                                        {
                                            m_PurchaseIdentify += "_dsznbk";
                                        }
                                        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_jztg_iOS)
                                        {
                                            m_PurchaseIdentify += "_jztg";
                                        }
                                        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dxt_iOS)
                                        {
                                            m_PurchaseIdentify = m_PurchaseIdentify.Replace("ralvetor.dszn", "dxt");
                                        }
                                        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS)
                                        {
                                            m_PurchaseIdentify = m_PurchaseIdentify.Replace("ralvetor.dszn", "fmxyz");
                                        }
                                        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qtzj_iOS)
                                        {
                                            m_PurchaseIdentify = m_PurchaseIdentify.Replace("ralvetor.dszn", "qtzj");
                                        }
                                        TortaDorWindowMgr.Instance.Log("can buy " + m_PurchaseIdentify);
                                        // The purchase starts only if the store library says
                                        // purchases are possible; the wait window opens in both
                                        // cases.
                                        TortadorIAPLib._BuyIAP(m_PurchaseIdentify);
                                    }
                                    else
                                    {
                                        TortaDorWindowMgr.Instance.Log("can not buy");
                                    }
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
                                }
                            }
                            else
                            {
                                HandleErrorWindow.m_titleStr = TextData.GetText(1114);
                                HandleErrorWindow.m_contentStr = TextData.GetText(2000205);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow);
                            }
                        }
                        );
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor
                        || Application.platform == RuntimePlatform.Android
                        && Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
                {
                    // In the editor, or on Android with the debug platform, a GM "buy_diamond"
                    // command with the product ID stands in for payment, and its reply runs
                    // OnChargeFinish.
                    CSPackageBody body = new CSPackageBody();
                    body.gmExecute = new CSGMExecute();
                    body.gmExecute.cmd = "buy_diamond";
                    body.gmExecute.args = DiamondList[index].ID.ToString();
                    SendNetRequest(
                      CS_CMD.CS_LOGIC_CMD_GM_EXECUTE, body,
                      (msg) =>
                      {
                          OnChargeFinish(DiamondList[index].ID);
                      },
                      null, true, false, true
                      );
                }
            }
        }
    }

    static public bool CheckVipLevelUp()
    {
        // True only when the current VIP level is above the one saved in HandleBuy; before any
        // purchase the saved value is 0.
        return m_oldVip < VipSys.Instance.GetVipLv();
    }

    static public void OpenDiamondChargeWindow()
    {
        // The window is opened only after the charge-info reply is loaded into VipSys, so the list
        // and VIP data are ready when it builds.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null,
            (msg) =>
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    CIAPSys.Instance.InitUnlegalCountry();
                }
                // Store purchases are restored on every platform except the listed iOS platforms,
                // which do nothing here.
                switch (Version.Instance.GetCurrentSdkPlatform())
                {
                    case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
                    case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF:
                    case ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
                    case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
                    case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
                    case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                    case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ:
                    case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ:
                        {

                        }
                        break;
                    default:
                        {
                            TortadorIAPLib._Restore();
                        }
                        break;
                }
                VipSys.Instance.InitDiamondChargeInfo(msg);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window);
            }
            );
    }

    static public void OnChargeFinish(int lastBuyIAPID, int diamondNum = 0)
    {
        // The ever-bought state must be read before AddFirstFlush marks this product, so it
        // reflects the state from before this purchase.
        bool buyFirstFlush = VipSys.Instance.CheckProductEverBuy(lastBuyIAPID);
        VipSys.Instance.AddFirstFlush(lastBuyIAPID);

        // The success window gets the product, that earlier ever-bought flag and the diamond
        // count, which is 0 unless a caller passes one.
        DiamondBuySucceedNormal.InitWithProductId(lastBuyIAPID, buyFirstFlush, diamondNum);
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            WindowRoot.ShowTips(TextData.GetText(2819));
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge_succese_ui_window);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null);
        }
        // Charge info is requested again so VipSys has the updated data, and activity data is
        // flagged to be requested again.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null,
            (msg) =>
            {
                VipSys.Instance.InitDiamondChargeInfo(msg);
            }
            );
        //刷新活动数据
        TaskSys.Instance.SetActivityNeedRequest(true);
    }

    public void SetBuyBtnGray(bool isGray)
    {
        {
            // Each row is found by prefab name plus index and its buy button is greyed and
            // disabled together, or both are cleared.
            for (int i = 0; i < DiamondList.Count; i++)
            {
                Transform trans = GetTrans(m_ScrollPrefab.name + i);
                SetGray(GetTrans(trans, "btn_buy"), isGray, false);
                SetClickable(GetTrans(trans, "btn_buy"), !isGray);
            }
        }
    }

    #region ------------------越南平台渠道----
    /// <summary>
    /// 此函数为越南平台隐藏无关按钮初始化
    /// 屏蔽非越南平台
    /// </summary>
    private void InitAndroidVn()
    {
        //iOS平台隐藏全部支付方式按钮
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iPhone every listed pay-method button is hidden and no selection is restored.
            for (int i = 0; i < m_payButtonLst.Count; i++)
            {
                Transform anNiu = GetTrans(m_payButtonLst[i]);
                if (anNiu != null)
                {
                    SetActive(anNiu, false);
                }
            }
            return;
        }

        //非越南打包平台
        if (Version.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_vn_RalviLor
            && !LocalSys.Instance.IsVn)
        {
            return;
        }

        // On ESP_vn_RalviLor the extra buy button is always hidden, whatever SetIOSVnThirdBuy
        // chose.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor)
        {
            Transform tran = GetTrans("animation_ui_root_tmp/btn_buy");
            if (tran != null)
            {
                SetActive(tran, false);
            }
        }

        // Replays the stored pay-method selection so its button is highlighted; since the
        // selection is unchanged, no forced refresh happens.
        HandleThirdClick(m_payButtonLst[(int)CIAPSys.m_curVnSelect]);
    }

    //处理第三方按钮点击
    private bool HandleThirdClick(string strBtn)
    {
        //非越南平台处理
        if (Version.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_vn_RalviLor
            && !LocalSys.Instance.IsVn)
        {
            // Off the vn platform and language, pay-method names are never handled and the click
            // goes on to the normal switch.
            Debug.LogError("非越南平台！");
            return false;
        }

        // A name not in the pay-method list returns false and changes nothing.
        int index = m_payButtonLst.IndexOf(strBtn);
        bool bHandle = false;
        if (index == -1)
        {        //非按钮
            return bHandle;
        }
        bool isChanged = false;

        // Only the first two pay methods clear all highlights and can mark a change; the card
        // methods at positions 2 to 4 leave highlights as they are, because EnableBtn ignores
        // them.
        if (index == 0 || index == 1)
        {  //GOOGLE or 银行卡
            for (int i = 0; i < m_payButtonLst.Count; i++)
            {
                string buttonName = m_payButtonLst[i];
                EnableBtn(buttonName, i, false);  //按钮状态变换
            }

            //单按钮点击刷新状态
            if ((int)CIAPSys.m_curVnSelect != index)
            {
                // A change is flagged only when a different one of the first two methods is
                // chosen, so tapping the current one does not rebuild the list.
                isChanged = true;
            }
        }

        //选择按钮以及信息更新
        EnableBtn(m_payButtonLst[index], index, true);
        // The previous selection is saved before the new one is stored; the new selection drives
        // the price labels in initScrollView and the SDK call in HandleBuy.
        CIAPSys.m_curVnPreSelect = CIAPSys.m_curVnSelect;
        CIAPSys.m_curVnSelect = (EVNPay)index;

        //如果是点击单按钮则刷新
        if (isChanged)
        {
            //刷新tab
            RefreshTab(1, false, true);
        }

        // Returns true for the bank and the three card methods (cards also open a separate
        // window); the first pay method returns false.
        switch ((EVNPay)index)
        {
            case EVNPay.PAY_BLUE_BANK_VN:   //银行
                bHandle = true;
                break;
            case EVNPay.PAY_BLUE_CARD_YNMOB:   //充值Mobifone卡
            case EVNPay.PAY_BLUE_CARD_YNVIE:   //充值Viettel卡
            case EVNPay.PAY_BLUE_CARD_YNVINA:  //充值Vinaphone卡
                Debug.LogError("打开越南第三方支付弹窗.......");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chuzhihuilv_ui_window);
                bHandle = true;
                break;
            default:
                break;
        }
        return bHandle;
    }

    /// <param name="name"></param>
    /// <param name="index">从０开始</param>
    /// <param name="bable"></param>
    private void EnableBtn(string name, int index, bool bable)
    {
        Transform tranBtn = GetTrans(name);
        // Only positions 0 and 1 have a highlight child; for example position 0 toggles "anniu12"
        // and position 1 toggles "anniu22", while higher positions return without change.
        int nPressIndex = index + 1;
        if (nPressIndex > 2)
        {    //溢出退出
            return;
        }
        Transform btnPress = GetTrans(tranBtn, btnPre + nPressIndex + 2);
        SetActive(btnPress, bable);
    }
    #endregion
}
