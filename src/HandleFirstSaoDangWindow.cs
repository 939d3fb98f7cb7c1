/*
 * Shows a confirmation popup for a one-tap fish sweep and sends the sweep request when the player
 * confirms. Callers set the static type field before opening the window. Each open then runs three
 * steps in order: it switches the visible root, looks up the child transforms for that type once,
 * and fills in the labels. Fish is the only handled type. Its info step reads the fish data and
 * selected rod from SceneManager, shows the remaining times, the cost and a tip, and picks one of
 * two bottom button rows. Confirming checks the diamond balance and sends the fish sweep. Its
 * reply stores the returned fish ids, asks for fresh fish data, opens the result window and closes
 * this one.
 */
using tortador;
using zenrelin;
using UnityEngine;

public class HandleFirstSaoDangWindow : WindowRoot
{
    public enum WindowType
    {
        TYPE_NONE = 0,
        TYPE_Fish
    }

    private Transform title;

    private Transform Btn_Type_1;
    private Transform ok_type_1;

    private Transform Btn_Type_2;
    private Transform ok_type_2;
    private Transform return_type_2;

    public static CallBack m_CallBack;
    /// <summary>
    /// Read on every open and on every OK click. With TYPE_NONE, none of the switches match, so
    /// nothing is shown or sent.
    /// </summary>
    public static WindowType type = WindowType.TYPE_NONE;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open == true)
        {
            // The detail is filled only when opening, so closing does not read fish data or touch
            // the labels.
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitTransform_Create();
        InitConstant_Create();
        InitVariable_Create();
        AddWindowEvent_Create();
    }

    void InitTransform_Create()
    {
        title = GetTrans("title");

        Btn_Type_1 = GetTrans("BTN_TYPE_1");
        ok_type_1 = GetTrans(Btn_Type_1, "ok_type_1");

        Btn_Type_2 = GetTrans("BTN_TYPE_2");
        ok_type_2 = GetTrans(Btn_Type_2, "ok_type_2");
        return_type_2 = GetTrans(Btn_Type_2, "return_type_2");

        // Both type roots are cached at creation so that SetWindowByType can toggle them on every
        // open.
        Type_Tower = GetTrans("TYPE_Tower");
        
        Type_Fish = GetTrans("TYPE_Fish");
    }

    void InitConstant_Create()
    {
    }
    
    void InitVariable_Create()
    {
    }

    void AddWindowEvent_Create()
    {
        EventSys eventSys = EventSys.Instance;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // When CheckBtnCanClick rejects the click, neither the base handling nor the switch below
        // runs.
        bool rst = CheckBtnCanClick(gb);
        if (rst == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            // Both confirm buttons share one handler. SelectBottomBtnType decides which of them is
            // visible.
            case "ok_type_1":
            case "ok_type_2":
                {
                    OnClickOKBtn(type);
                }
                break;

            case "bg_blk":
            case "close_btn":
            // The return button in the second button row closes the window in the same way as the
            // background and the close button.
            case "return_type_2":
                {
                    InitWindow(false);
                }
                break;
        }
    }
    
    void InitWindowDetail()
    {
        // The order matters. InitWindowTypeTrans must set Fish_Init before InitWindowInfo runs,
        // because InitFishWindowInfo returns early while that flag is false.
        SetWindowByType(type);
        InitWindowTypeTrans(type);
        InitWindowInfo(type);
    }

    void SetWindowByType(WindowType type)
    {
        switch(type)
        {
            case WindowType.TYPE_Fish:
                {
                    SetActive(Type_Tower, false);
                    SetActive(Type_Fish, true);
                }
                break;
        }
    }

    #region Init

    void InitWindowTypeTrans(WindowType w_type)
    {
        switch (w_type)
        {
            case WindowType.TYPE_Fish:
                {
                    // The flag makes the child lookups run once per window instance. Later opens
                    // reuse the cached transforms.
                    if (!Fish_Init)
                    {
                        InitFishTrans();

                        Fish_Init = true;
                    }
                }
                break;
        }
    }

    bool Tower_Init = false;
    Transform Type_Tower;
    Transform floor;
    Transform floor_start;
    Transform to_label;
    Transform floor_end;

    Transform cost;
    Transform saodang_cost;

    void InitTowerTrans()
    {
        floor = GetTrans(Type_Tower, "floor_root");
        floor_start = GetTrans(floor, "floor_start");
        to_label = GetTrans(floor, "to");
        floor_end = GetTrans(floor, "floor_end");

        cost = GetTrans(Type_Tower, "cost_root");
        saodang_cost = GetTrans(cost, "saodang_cost");
    }

    bool Fish_Init  =   false;
    Transform Type_Fish;
    Transform fish_saodang_time;
    Transform fish_cost;
    Transform fish_rod;

    Transform rod;
    Transform tip_label;

    void InitFishTrans()
    {
        fish_saodang_time = GetTrans(Type_Fish, "fish_saodang_time");
        fish_cost = GetTrans(Type_Fish, "fish_cost");
        fish_rod = GetTrans(Type_Fish, "fish_rod");

        rod = GetTrans(fish_rod, "rod");
        tip_label = GetTrans(Type_Fish, "tip_label");
    }
    #endregion


    void InitWindowInfo(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_Fish:
                {
                    InitFishWindowInfo();
                }
                break;
        }
    }

    /// <summary>
    /// State 1 shows only the Btn_Type_1 row and state 2 shows only the Btn_Type_2 row. Any other
    /// value falls back to the state 1 layout.
    /// </summary>
    void SelectBottomBtnType(int state)
    {
        switch(state)
        {
            case 1:
                {
                    SetActive(Btn_Type_1, true);
                    SetActive(Btn_Type_2, false);
                }
                break;

            case 2:
                {
                    SetActive(Btn_Type_1, false);
                    SetActive(Btn_Type_2, true);
                }
                break;

            default:
                {
                    SetActive(Btn_Type_1, true);
                    SetActive(Btn_Type_2, false);
                }
                break;
        }
    }

    void InitFishWindowInfo()
    {
        if (!Fish_Init)
        {
            return;
        }

        SCFishDataRsp fishData = SceneManager.Instance.GetFishData();
        // Looks up the reward entry for the current target's rewardID and casts it to Fishbonus,
        // whose itemlevel decides the button layout below.
        Fishbonus aTopPrize = (Fishbonus)ResourceSys.Instance.GetEntry<ResFishbonusList>(fishData.target.rewardID);

        SetLabel(title, TextData.GetText(69051));
        UILabel title_label = title.GetComponent<UILabel>();
        title_label.applyGradient = true;
        title_label.gradientTop = new Color(0.89f, 0.95f, 1f);
        title_label.gradientBottom = new Color(0.7f, 0.8f, 0.98f);

        // When the prize itemlevel is 5 or the target status is 1, a single OK button is shown and
        // the tip is filled with the argument 35. Otherwise both OK and return buttons are shown,
        // with a different tip.
        if (aTopPrize.itemlevel == 5 || fishData.target.status == 1)
        {
            SelectBottomBtnType(1);
            SetLabel(GetTrans(ok_type_1, "label"), TextData.GetText(69057));
            SetLabel(tip_label, TextData.GetText(69053, new string[]{35.ToString()}));
        }
        else
        {
            SelectBottomBtnType(2);
            SetLabel(GetTrans(ok_type_2, "label"), TextData.GetText(69057));
            SetLabel(GetTrans(return_type_2, "label"), TextData.GetText(69058));
            SetLabel(tip_label, TextData.GetText(69052));
        }
        
        int times           =   fishData.surplus_times;

        SetLabel(fish_saodang_time, TextData.GetText(69054));
        Transform saodang_root = GetTrans("fish_saodang_time_root");
        SetLabel(GetTrans(saodang_root, "times"), TextData.GetText(69059, new string[] { times.ToString() }));

        SetLabel(fish_cost, TextData.GetText(69055));
        Transform fish_cost_root = GetTrans("fish_cost_root");
        // The diamond cost is the remaining times multiplied by constant 240017. For example, 3
        // remaining times and a constant of 20 give 60. CheckNeedCouponShow may replace this with
        // a single coupon.
        CheckNeedCouponShow(fish_cost_root, NEED_COUPOU_ID, times * (int)ConstantsData.GetValue(240017));

        SetFishRodInfo(SceneManager.Instance.SelectRod);
    }

    // need coupou show 
    const int NEED_COUPOU_ID = 40065;
    /// <summary>
    /// Starts from the icon of item 100030 and the given diamond count. If the pack holds at least
    /// one of the coupon item, the coupon's icon and a cost of 1 replace them. If an entry lookup
    /// returns null, the icon keeps its earlier value, which is the empty string when both lookups
    /// fail.
    /// </summary>
    void CheckNeedCouponShow(Transform costRootTrans, int coupouId, int diamondNeedNum)
    {
        string iconStr = "";
        int costNum = 0;

        ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100030);
        if (item != null)
        {
            iconStr = item.icon1;
        }
        costNum = diamondNeedNum;

        if (PackSys.CreateInstance().GetItemByID(coupouId).num > 0)
        {
            ResItem resItems1 = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(coupouId);
            if (resItems1 != null)
            {
                iconStr = resItems1.icon1;
            }
            costNum = 1;
        }
        SetSprite(GetTrans(costRootTrans, "ico_diamond"), iconStr);
        // Writes the cost as "x" followed by the number, for example "x60", or "x1" when a coupon
        // is held.
        SetLabel(GetTrans(costRootTrans, "saodang_cost"), "x" + costNum);
    }

    /// <summary>
    /// Rod ids 1 to 3 each set an icon, a quality frame and a composed name. Any other id sets only
    /// the header label and leaves the rod widgets as they were.
    /// </summary>
    void SetFishRodInfo(int rodID)
    {
        SetLabel(fish_rod, TextData.GetText(69056));

        if (rodID == 1)
        {
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "rod_ico"), "ico_yugan_001");
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "square_quality"), "frame_common_level2");
            SetLabel(GetTrans(fish_rod, "rod_name"), TextData.GetText(69065) + "(" + TextData.GetText(69039) + ")");
        }
        else if (rodID == 2)
        {
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "rod_ico"), "ico_yugan_002");
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "square_quality"), "frame_common_level3");
            SetLabel(GetTrans(fish_rod, "rod_name"), TextData.GetText(69066) + "(" + TextData.GetText(69040) + ")");
        }
        else if (rodID == 3)
        {
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "rod_ico"), "ico_yugan_003");
            SetSpriteFromSelfAtlas(GetTrans(fish_rod, "square_quality"), "frame_common_level4");
            SetLabel(GetTrans(fish_rod, "rod_name"), TextData.GetText(69067) + "(" + TextData.GetText(69041) + ")");
        }
    }

    void OnClickOKBtn(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_Fish:
                {
                    DealFishST();
                }
                break;
        }
    }

    void DealFishST()
    {
        SCFishDataRsp fishData = SceneManager.Instance.GetFishData();

        // Compares the diamond balance with surplus_times multiplied by constant 240017. When the
        // balance is short, it shows the shared not-enough prompt and sends nothing.
        if (PackSys.CreateInstance().GetDiamond() < fishData.surplus_times * (int)ConstantsData.GetValue(240017))
        {
            WindowRoot.HandleDiamondNotEngough();

            return;
        }

        CSPackageBody body = new CSPackageBody();
        CSFishSweepReq req = new CSFishSweepReq();

        // The sweep uses whichever rod is currently selected in SceneManager, which is the same
        // rod the window displayed.
        req.rodID = SceneManager.Instance.SelectRod;

        body.fishSweepReq = req;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_FISH_SWEEP, body, delegate(SCPackage msg_1)
        {
            // Stores the swept fish ids on SceneManager so that the result window can read them.
            SceneManager.Instance.FishIDS   =   msg_1.body.fishSweepRsp.fishIDs;

            CSPackageBody body2 = new CSPackageBody();
            // Refreshes the fish data. Only that reply raises FishWindowEvent with the value 1.
            // The steps below run without waiting for it.
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA, body2, delegate(SCPackage msg_2)
            {
                EventSys.Instance.AddEvent(EEventType.FishWindowEvent, 1);
            });

            // The result window's static type is set before that window is opened, so it reads
            // TYPE_FISH when it initialises.
            HandleSaoDangShowWindow.type = HandleSaoDangShowWindow.WindowType.TYPE_FISH;

            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.show_saodang_ui_window, true);

            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_AKeyFish);
            InitWindow(false);
        });
    }
}
