/*
 * Drives a window that combines three runes of the same kind into the rune one level higher,
 * opened either from the bag or from a rune set in an equipped hole. InitWindow resets the cost
 * state and calls InitLeftWindow, which fills up to three material slots and the diamond
 * shortfall, then shows the next-level result with its gold cost and how many combines the stack
 * allows. A click is checked against diamonds and gold before SendComposeNetReq greys the buttons
 * and sends the request chosen by the static comType. On success the effect plays, m_isPlayAnimal
 * blocks bag-refresh events, and after two seconds the window either redraws or closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using zenrelin;


public class HandleFuWenComposeWindow:WindowRoot 
{
    #region ExtraUIBind
    #endregion

    /// <summary>
    /// Static, so every instance shares it; it picks the request in SendComposeNetReq and the stack
    /// count shown in InitNextLevelFuWen, and None sends nothing.
    /// </summary>
    public static ComposeType comType = ComposeType.None;

    public enum ComposeType
    {
        None,
        HoleCompose, //身上孔位中镶嵌符文合成
        BagCompose //背包内合成
    }

    #region Defines

    /// <summary>
    /// Holds at most three materials; its count sets the diamond shortfall and whether combining
    /// needs diamonds.
    /// </summary>
    private List<CFuWenSys.CBagData> m_useList = new List<CFuWenSys.CBagData>();
    private Transform m_highItemRootTrans;
    private Transform m_lowItemRootTrans;
    private Transform m_costLabelTrans;
    private Transform m_composeBtnTrans;
    private Transform m_allComposeBtnTrans;
    private Transform m_diamondBox;
    private Transform m_composeNum;
    private CFuWenSys.CFuWenData m_selectFuWen;
    private Compose m_compose;
    /// <summary>
    /// Mirrors the last open flag passed to InitWindow; the bag-refresh handler does nothing while
    /// it is false.
    /// </summary>
    private bool m_open = false;
    private int m_remainExp;
    private Transform m_fxTrans;
    private CFuWenSys.CBagData m_selectBagData;
    /// <summary>
    /// True from a success callback until DelayRefresh or CloseWindow runs, so a bag-refresh event
    /// cannot redraw the slots while the effect plays.
    /// </summary>
    private bool m_isPlayAnimal = false;
    private int needUseDiamondNum;
    /// <summary>
    /// Toggled by the select_box click and set back to false by ResetData on every open.
    /// </summary>
    private bool isUseDiamond;
    private int needMoneyNum;

    #endregion

    #region ExtraUIBind
    #endregion

    /// <summary>
    ///1.进背包点击
    ///2.从孔位镶嵌附文进
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0) 
    {
        InitCamera(open);
        base.InitWindow(open, state);
        m_open = open;
        if (open)
        {
            // Drops any DelayRefresh or CloseWindow still queued from an earlier combine, so it
            // cannot fire on the newly opened window.
            CancelInvoke();
            ResetData();
            InitWindowDetail();
        }
    }

    private void ResetData()
    {
        needMoneyNum = 0;
        isUseDiamond = false;
        needMoneyNum = 0;
        // Hides the check mark so it matches isUseDiamond being false.
        SetActive(m_diamondBox,false);
    }

    public override void ClearEventHandler() 
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_highItemRootTrans = GetTrans(GetTrans("content"), "item2");
        m_lowItemRootTrans = GetTrans(GetTrans("content"), "item1");
        m_costLabelTrans = GetTrans("txt_cost");
        m_composeBtnTrans = GetTrans("btn_compose");
        m_allComposeBtnTrans = GetTrans("btn_all_select");
        m_diamondBox = GetTrans(GetTrans("select_box"),"ico");
        m_composeNum = GetTrans(m_highItemRootTrans,"txt_compose_num");


        // Registered once per window creation; refreshes only while the window is open and no
        // success effect is playing.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, (eventId, p1, p2) =>
        {
            if (m_open && !m_isPlayAnimal)
            {
                InitLeftWindow();
            }
        });

        SetLabel(GetTrans("note"),TextData.GetText(185056));
        SetLabel(GetTrans(GetTrans("btn_compose"),"btn_title"),TextData.GetText(185057));
        SetLabel(GetTrans(GetTrans("btn_all_select"),"btn_title"),TextData.GetText(185058));
        m_fxTrans = GetTrans("fx_baoshixitong_hecheng");
    }


    private void InitWindowDetail()
    {
        // If the selection, its item info or its base data is null, the slots are left as they
        // were.
        m_selectFuWen = CFuWenSys.Instance.m_select_composeItem;
        SetActive(m_fxTrans,false);
        BtnGray(false);
        m_isPlayAnimal = false;
        if (m_selectFuWen != null && m_selectFuWen.m_itemInfo != null && m_selectFuWen.m_baseData != null)
        {
            InitLeftWindow();
        }
    }

    private void InitLeftWindow()
    {
        InitCurLevelFuWens();
        InitNextLevelFuWen();
    }

    /// <summary>
    /// 	1.进背包点击
    ///2.从孔位镶嵌附文进
    /// </summary>
    private void InitCurLevelFuWens()
    {
        m_useList.Clear();

        List<CFuWenSys.CBagData> list = CFuWenSys.Instance.GetSameIDListFromBag(m_selectFuWen.m_baseData.m_ID);
        //从身上镶嵌孔位合成


        m_selectBagData = CFuWenSys.Instance.GetBagDataByID(
            new CFuWenSys.CFuWenBagID(m_selectFuWen.m_baseData.m_ID,m_selectFuWen.m_baseData.m_caseID));

        if (m_selectBagData == null)
        {
            // Not in the bag, so the hole at the selection's position and attribute type is
            // checked instead.
            CFuWenSys.CFuWenData data = CFuWenSys.Instance.GetHoleDataByPosAndIndex(m_selectFuWen.m_pos,
                m_selectFuWen.m_baseData.m_attrType);

            if (data != null)
            {
                // A same-ID rune in the hole counts as the first material, using its bag entry if
                // one exists or a new entry with count 1.
                if(data.m_baseData.m_ID == m_selectFuWen.m_baseData.m_ID)//孔位显示
                {
                    CFuWenSys.CBagData bagData = CFuWenSys.Instance.GetBagDataByID(new CFuWenSys.CFuWenBagID(data.m_baseData.m_ID,data.m_baseData.m_caseID));
                    if (bagData != null)
                    {
                        m_selectBagData = bagData;
                    }
                    else
                    {
                        m_selectBagData = new CFuWenSys.CBagData(m_selectFuWen,1);
                    }
                    m_useList.Add(m_selectBagData);
                }
                else// 从背包打开
                {
                    // Anything else gets a count-0 entry that is used only for the locked icons
                    // and the costs, never added as a material.
                    m_selectBagData = new CFuWenSys.CBagData(m_selectFuWen,0);
                }
            }
            else//从背包打开
            {
                m_selectBagData =new CFuWenSys.CBagData(m_selectFuWen,0);
            }
        }
        else
        {
            list.Remove(m_selectBagData);
            m_useList.Add(m_selectBagData);
        }


        //1从大到小排序
        list.Sort((x,y) => Sort_Func(x,y));

        // Tops the list up to three; for example, a selected bag stack plus four other same-ID
        // entries gives 1 + 2 = 3.
        for (int i = 0; i < list.Count; i++)
        {
            if (m_useList.Count >= 3)
                break;

            m_useList.Add(list[i]);
        }


        // Slots frame1 to frame3: filled ones show the material's icon, quality and "+level", and
        // empty ones show the selected item's icon greyed with the lock label.
        for (int i = 0; i < 3; i++)
        {
            if (i < m_useList.Count)
            {
                var itemTrans = GetTrans(m_lowItemRootTrans, "frame" + (i + 1));
                SetActive(GetTrans(itemTrans, "lock"), false);
                var iconTrans = GetTrans(itemTrans, "ico");
                SetGray(GetTrans(itemTrans, "ico"), false);
                SetItemQulity(GetTrans(itemTrans,"quality"), m_useList[i].m_item);


                CheckGemIsCanShow(iconTrans, m_useList[i].m_item, true, iconTrans);

                InitToolShowItem(itemTrans,m_useList[i].m_item);
                SetSprite(iconTrans, m_useList[i].m_data.m_itemInfo.icon);
                if (m_useList[i].m_data.m_baseData.m_level > 0)
                    SetLabel(GetTrans(itemTrans, "label"), "+" + m_useList[i].m_data.m_baseData.m_level);
                else
                {
                    SetLabel(GetTrans(itemTrans, "label"), "");
                }
            }
            else
            {
                var itemTrans = GetTrans(m_lowItemRootTrans, "frame" + (i + 1));
                SetSprite(GetTrans(itemTrans, "ico"), m_selectBagData.m_item.icon);
                CheckGemIsCanShow(itemTrans, m_selectBagData.m_item, true, GetTrans(itemTrans, "ico"));

                InitToolShowItem(itemTrans,m_selectBagData.m_item);
                SetGray(GetTrans(itemTrans, "ico"),true);
                SetSprite(GetTrans(itemTrans, "quality"),"frame_common_level1");
                SetActive(GetTrans(itemTrans,"lock"),true);
                SetLabel(GetTrans(itemTrans,"lock"),TextData.GetText(185055));
                SetLabel(GetTrans(itemTrans, "label"), "");
            }
        }
        // Must run after m_useList is final, because the shortfall comes from its count.
        SetDiamond(m_selectBagData,m_useList.Count);
    }

    private void SetDiamond(CFuWenSys.CBagData data,int count)
    {
        if (count >= 3)
        {
            needUseDiamondNum = 0;
        }
        else
        {
            // Each missing material costs the item's value in diamonds; one material with value 20
            // gives (3 - 1) * 20 = 40.
            needUseDiamondNum =( 3 - count) * (data.m_item.value);
        }


        SetLabel(GetTrans(GetTrans("diamond"),"value"),needUseDiamondNum);
    }

    /// <summary>
    /// 2.显示右边进阶材料，左边消耗3个Lvl1,按钮强化
    /// </summary>
    private void InitNextLevelFuWen()
    {
        // The next-level item ID is the current ID plus 10; if no entry exists, the right side is
        // not drawn and needMoneyNum keeps its previous value.
        int nextFuWenID = m_selectFuWen.m_itemInfo.ID + 10;

        ResItem fuwenItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(nextFuWenID);
        if (fuwenItem != null)
        {
            SetLabel(GetTrans("txt_title"),TextData.GetText(3001)+ fuwenItem.name);

            var iconTrans = GetTrans(m_highItemRootTrans, "ico");
            SetSprite(iconTrans, fuwenItem.icon);
            SetItemQulity(GetTrans(m_highItemRootTrans,"quality"), fuwenItem);

            CheckGemIsCanShow(iconTrans, fuwenItem, true, iconTrans);

            InitToolShowItem(iconTrans,fuwenItem);

            // The gold cost comes from the next-level row looked up with 1, and its result is used
            // without a null check.
            ResFuWenShuXing fuWenXinxi = CFuWenSys.GetResFuWenShuXing(m_selectFuWen.m_itemInfo.ID + 10, 1);
            needMoneyNum = fuWenXinxi.gold;
            SetLabel(GetTrans(GetTrans("normal"),"btn_title"),GetShowNumber(needMoneyNum));


            // In hole mode the equipped rune adds one to the stack, so five in the bag shows 6 / 3
            // = 2; in bag mode it shows 5 / 3 = 1 by integer division.
            int remainder = comType == ComposeType.HoleCompose ? (m_selectBagData.m_num + 1) : (m_selectBagData.m_num);
            SetLabel(m_composeNum, remainder / 3);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // 防止点击缩放按钮，导致合成
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        if (gb.name == "btn_compose")
        {
            OnClickFuWenClick(isUseDiamond,false);
        }
        else if (gb.name == "btn_close" || gb.name == "bg_blk")
        {
            InitWindow(false);
        }
        else if (gb.name == "btn_all_select")
        {
            OnClickFuWenClick(isUseDiamond, true);
        }
        else if (gb.name == "select_box")
        {
            isUseDiamond = !isUseDiamond;
            SetActive(m_diamondBox,isUseDiamond);
        }
    }
    #region 去合成弹窗

    private void OnClickFuWenClick(bool useDiamond,  bool composeAll)
    {
        // With fewer than three materials, diamonds are required and checked before gold; with
        // three, only gold is checked.
        if (m_useList.Count < 3)
        {
            if (useDiamond)
            {
                if (needUseDiamondNum> PackSys.CreateInstance().GetDiamond())
                {
                    HandleDiamondNotEngough();
                    return;
                }
                if (needMoneyNum>PackSys.CreateInstance().GetMoney())
                {
                    HandleCoinNotEngough();
                    return;
                }
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(185063));
                return;
            }
        }
        else
        {
            if (needMoneyNum > PackSys.CreateInstance().GetMoney())
            {
                HandleCoinNotEngough();
                return;
            } 
        }
        SendComposeNetReq(useDiamond,composeAll);
    } 

    #endregion


    #region 请求服务器处理

    private void SendComposeNetReq(bool useDiamond,bool composeAll)
    {
        // The buttons stay grey until DelayRefresh or the failure callback clears them, or until
        // InitWindowDetail runs on the next open.
        BtnGray(true);
        if (m_selectFuWen != null && m_selectFuWen.m_baseData != null)
        {
            int removeId = m_selectFuWen.m_itemInfo.ID;
            CombainWindow.GetComposeFuWenByDebrisID(removeId);

            if (comType == ComposeType.HoleCompose)
            {
                // Hole mode sends the selection with a count-1 entry for the next-level ID and no
                // position, while bag mode sends only the selection; both share the failure
                // callback.
                CFuWenSys.CBagData nextBagData = new CFuWenSys.CBagData(new CFuWenSys.CFuWenData(m_selectFuWen.m_itemInfo.ID + 10, 0, 0, 0, EquipPos.None), 1);
                CFuWenSys.Instance.SendEquipFuWenComposeReq(m_selectFuWen, nextBagData, useDiamond,composeAll,OnEquipFuWenComposeReqCB,OnEquipFuWenComposeReqFailCB);
            }
            else if (comType == ComposeType.BagCompose)
            {
                CFuWenSys.Instance.SendUnEquipFuWenComposeReq(m_selectFuWen, useDiamond, composeAll, OnUnEquipFuWenComposeReqCB,OnEquipFuWenComposeReqFailCB);
            }
        }
    }

    /// <summary>
    /// 请求服务器强化成功
    /// <para>结束遮罩，刷新背包界面，刷新强化界面</para>
    /// <para>服务器请求成功，升级播特效并舍弃每次点强化，当前窗口继续强化</para>
    /// </summary>
    private void OnEquipFuWenComposeReqCB()
    {
        m_isPlayAnimal = true;
        // Turning the effect off before on restarts it when it is already showing.
        SetActive(m_fxTrans,false);   
        SetActive(m_fxTrans,true);

        // Re-reads the shared selection; if it can still be combined the window redraws, otherwise
        // it closes. Invoke calls DelayRefresh and CloseWindow by their string names, so renaming
        // either one stops them from running.
        m_selectFuWen =CFuWenSys.Instance.m_select_composeItem;
        //播放动画，更新基础数据，提示强化等级
        PlayUISound(EnumUISounds.UI_forge_gem);
        if (m_selectFuWen != null && m_selectFuWen.m_itemInfo != null && m_selectFuWen.m_baseData != null &&CFuWenSys.Instance.CheckFuWenCanCompose(m_selectFuWen) )
        {
            Invoke("DelayRefresh", 2f);
        }
        else
        {
            Invoke("CloseWindow", 2f);
        }
    }

    /// <summary>
    /// 请求服务器强化成功
    /// <para>结束遮罩，刷新背包界面，刷新强化界面</para>
    /// <para>服务器请求成功，升级播特效并舍弃每次点强化，当前窗口继续强化</para>
    /// </summary>
    private void OnUnEquipFuWenComposeReqCB()
    {
        m_isPlayAnimal = true;
        SetActive(m_fxTrans,false);
        SetActive(m_fxTrans,true);

        // Moves the selection to the first bag entry with the same base ID, if any remain;
        // otherwise it keeps the old selection, and the window redraws either way.
        List<CFuWenSys.CBagData> sameList = CFuWenSys.Instance.GetSameIDListFromBag(m_selectFuWen.m_baseData.m_ID);
        if (sameList.Count > 0)
        {
            m_selectFuWen = sameList[0].m_data;
        }

        //播放动画，更新基础数据，提示强化等级
        PlayUISound(EnumUISounds.UI_forge_gem);

        Invoke("DelayRefresh",2f);
    }

    void CloseWindow()
    {   
        m_isPlayAnimal = false;
        // Closing this way does not clear the grey buttons; InitWindowDetail clears them on the
        // next open.
        InitWindow(false);
    }

    void DelayRefresh()
    {
        m_isPlayAnimal = false;
        BtnGray(false);
        // Redraws both sides from the current m_selectFuWen after the effect delay.
        InitLeftWindow();
    }

    /// <summary>
    /// 请求服务器强化失败
    /// </summary>
    private void OnEquipFuWenComposeReqFailCB()
    {
        // Only restores the buttons; m_isPlayAnimal and the queued calls are not changed.
        BtnGray(false);
    }


    private void BtnGray(bool enabe)
    {
        // Greys both combine buttons together with the money icon and the gold label.
        SetGray(m_composeBtnTrans, enabe,true);
        SetGray(m_allComposeBtnTrans, enabe, true);
        SetGray(GetTrans("money"), enabe, false);
        SetGray(GetTrans(GetTrans("normal"),"btn_title"), enabe, false);

    }

    #endregion
    /// <summary>
    /// Orders higher level first, then higher exp, then higher ID. Levels 3 against 2 returns -1,
    /// so x comes first; equal level and exp with IDs 5 and 7 returns -5 + 7 = 2, so the ID 7 entry
    /// comes first.
    /// </summary>
    int Sort_Func(CFuWenSys.CBagData x, CFuWenSys.CBagData y)
    {
        if (x.m_data.m_baseData.m_level < y.m_data.m_baseData.m_level)
        {
            return 1;
        }
        if (x.m_data.m_baseData.m_level > y.m_data.m_baseData.m_level)
        {
            return -1;
        }
        if (x.m_data.m_baseData.m_exp < y.m_data.m_baseData.m_exp)
        {
            return 1;
        }
        if (x.m_data.m_baseData.m_exp > y.m_data.m_baseData.m_exp)
        {
            return -1;
        }
        return -x.m_data.m_baseData.m_ID + y.m_data.m_baseData.m_ID;
    }
}
