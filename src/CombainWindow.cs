/*
 * A crafting window that turns bag materials into the item set by the static InitByItem, using the
 * compose recipe keyed by that item's ID. Opening or refocusing runs InitWindowDetail, which works
 * out how many batches the bag can afford, fills up to three material slots and records their item
 * ids in m_itemIds for later icon clicks. The plus, minus and max buttons move m_curNum within
 * 1..m_maxNum and refresh the count and price labels. The compose button checks the bag again,
 * sends the request, and on reply refreshes related windows and shows a floating tip. Two static
 * lookups build and cache maps from a material id to the recipe that uses it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using ProtoBuf;

/// <summary>
/// 自动生成UI窗口模板
/// </summary>
public class CombainWindow : WindowRoot
{
    // Open state for composing from bag debris (碎片合成).
    public const int WIN_STATE_SUIPIAN_HECHENG = (int)CombainEnum.NormalInit;

    // 次数
    private int m_maxNum;
    /// <summary>
    /// Chosen batch count. The buttons keep it between 1 and m_maxNum, but it is 0 whenever
    /// m_maxNum is 0.
    /// </summary>
    private int m_curNum;

    // 传入数据
    private static ResItem m_item;
    /// <summary>
    /// One item id per input slot, indexed by the digit in the input_0..input_2 names, with 0 in
    /// slots left unused; icon clicks read it.
    /// </summary>
    private List<int> m_itemIds = new List<int>();
    /// <summary>
    /// Recipe loaded by InitWindowDetail. RefreshNum reads the count of its last cost entry as the
    /// per-batch price shown in cost_gold.
    /// </summary>
    private Compose compositem;
    /// <summary>
    /// Open state passed to InitWindow; InitWindowDetail uses it to choose how the owned count of
    /// the target item is taken.
    /// </summary>
    private int win_state;

    // 合成找的表
    private static Dictionary<int, Compose> m_composeDic;
    /// <summary>
    /// Both maps are static and built lazily on first lookup, then reused for the life of the
    /// process.
    /// </summary>
    private static Dictionary<int, Compose> m_composeFuWenDic; 

    public CombainWindow()
    {
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public static void InitByItem(ResItem item)
    {
        // Static, so it must be called before the window opens, and the item is kept across
        // openings until replaced.
        m_item = item;
    }

    /// <summary>
    /// 重载InitWindow函数，在优先级之前加入摄像机的配置即可
    /// </summary>
    /// <param name="open">open</param>
    /// <param name="state">自定义参数(int)</param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            // Stored before InitWindowDetail, because that method reads win_state to count owned
            // items.
            win_state = state;
            InitWindowDetail();
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Rebuilding on focus re-reads bag counts, so the maximum batch count and the material
        // labels track changes made in other windows.
        InitWindowDetail();
    }

    /// <summary>
    /// 窗口内的控件点击响应函数
    /// </summary>
    /// <param name="gb">点中的gameobject对象</param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);
        if (gb == null)
            return;

        string strName = gb.name;
        int itemIndex = -1;

        switch (strName)
        {
            // 响应合成按钮
            case "Btn":
                {
                    Compose compose = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID) as Compose;
                    for (int i = 0; i < compose.cost.Count; i++)
                    {
                        BagItem item = PackSys.CreateInstance().GetItemByID(compose.cost[i].id);
                        // Each material is checked against the total for the chosen batch count, one
                        // at least (a count of 0 is refused too); the first one short stops the
                        // request, with gold getting its own prompt.
                        if (compose.cost[i].num * Math.Max(m_curNum, 1) > item.num)
                        {
                            if (compose.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))//金币不足用另外的弹出窗口
                                ShowTips("[f51414]" + TextData.GetText(EnumText.ET_WS_NOTMETIAL));
                            else
                                HandleCoinNotEngough();
                           
                            // Returning here means no request is sent when any material falls
                            // short.
                            return;
                        }

                    }
                    // 构造通讯包
                    CSPackageBody pkg = new CSPackageBody();
                    pkg.bagComposeReq = new CSBagComposeReq();
                    pkg.bagComposeReq.id = m_item.ID;
                    pkg.bagComposeReq.num = m_curNum;
                    // The callback runs only when the server answers, so everything below reflects
                    // a compose the server handled.
                    SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, pkg, delegate(SCPackage msg)
                    {
                        PlayUISound(EnumUISounds.UI_Equip_Cube_1);
                        // If the item description window is present, it is recentred and closed so
                        // it does not cover the result.
                        Transform tran= TortaDorUITools.GetTrans(transform.parent, "EquipDescrib_ui_window");
                        if (tran != null)
                        {
                            tran.localPosition = new Vector3(0f, 0f, 0f);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, false);
                        }

                        // Setting the bag window open again with its own stored state, only when
                        // it is already open, makes it redraw with the new counts.
                        WindowRoot pakwin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
                        if (pakwin != null && pakwin.m_open)
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, pakwin.m_selfOpenState);

                        // 刷新装备界面
                        if (m_item.type != (int)ItemType.Debris)
                        {
                            SDispatcher.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow); 
                        }
                        // Plays the success effect that InitWindowDetail hides again on the next
                        // rebuild.
                        SetActive(GetTrans("fx_hechengchenggong"), true);
                        // The tip is built before this window's status is set, so it uses the
                        // m_curNum that was just sent.
                        SetTipData(m_item);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true);
                    });
                }
                break;

            // 关闭
            case "bgBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, false);
               
                break;

            // 数量减按钮
            case "btn_reduce":
                OnReduceClicked();
                break;

            // 数量加按钮
            case "btn_plus":
                OnPlusClicked();
                break;

            // 数量最大值按钮
            case "btn_max":
                OnMaxClicked();
                break;
        }

        // 点击碎片/材料图标
        if (strName.Contains("input_"))
        {
            // Takes the last character of the clicked name as the slot index, so input_2 and
            // input_equip_2 both give slot 2.
            itemIndex = Int32.Parse(strName.Substring(strName.Length - 1));
        }

        if (itemIndex >= 0 && itemIndex < 3)
        {
            ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_itemIds[itemIndex]) as ResItem;
            // Opens the description window for the material in the clicked slot, looked up through
            // m_itemIds.
            EquipDescribWindow.InitWindowByEquip(EquipType.Jinjie, item);
            EquipDescribWindow.SetIsNeedGetTargetNum(true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
        }
    }

    private void OnReduceClicked()
    {
        // Lowers the count, floors it at 1, then caps it at the maximum. For example, with
        // m_maxNum 0 the count goes 0, then -1, then 1, then 0, so it stays 0.
        m_curNum--;
        if (m_curNum < 1)
        {
            m_curNum = 1;
        }

        if (m_curNum > m_maxNum)
        {
            m_curNum = m_maxNum;
        }
        RefreshNum();
    }

    private void OnPlusClicked()
    {
        // Only the upper bound is applied here, so a count of 0 with m_maxNum 0 stays 0.
        m_curNum++;
        if (m_curNum > m_maxNum)
        {
            m_curNum = m_maxNum;
        }
        RefreshNum();
    }

    private void OnMaxClicked()
    {
        m_curNum = m_maxNum;
        RefreshNum();
    }

    private void RefreshNum()
    {
        SetLabel(GetTrans("label_value_center"), m_curNum + "/" + m_maxNum);
        // Price is the last recipe entry's count times the batch count, shown against the coins
        // the bag holds. For example, 500 per batch times 3 gives 1500.
        SetPrice(GetTrans("cost_gold"), compositem.cost[compositem.cost.Count - 1].num * m_curNum, PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num);
    }

    /// <summary>
    /// 刷新窗口细节
    /// </summary>
    private void InitWindowDetail()
    {
        // Cleared before the null check so no slot ids from an earlier item survive. The list is
        // refilled only when a recipe exists.
        m_itemIds.Clear();
        if (m_item == null)
        {
            return;
        }
        SetActive(GetTrans("fx_hechengchenggong"), false);
        // 输出区
        LoadIcon(GetTrans("output_equip_ico"), m_item.icon);
        SetItemQulity(GetTrans("output_equip_frame"), m_item);
        SetLabel(GetTrans("title"), m_item.name);
        //数量
        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), m_item.icon);
        SetItemQulity(GetTrans(GetTrans("IconIcon"), "squre_quality"), m_item);
        int ownNum = 0;
        // Equipment opening counts unequipped copies, and normal opening counts the bag stack. Any
        // other state leaves the owned count at 0.
        if (win_state == (int)CombainEnum.EquipInit)
            ownNum = EquipSys.Instance.GetUnEquipedEquipNum(m_item.ID);
        else if(win_state==(int)CombainEnum.NormalInit)
        {
            ownNum = PackSys.CreateInstance().GetItemByID(m_item.ID).num;
        }
        SetItemOwnLable(GetTrans(GetTrans("new"), "equiplabel_num"), ownNum);
        

        // Recipe is keyed by the target item's ID. When none exists, the count, slots and price
        // keep whatever they showed before.
        compositem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID) as Compose;
        SetLabel(GetTrans("CombainName"), m_item.name);
        if (compositem != null)
        {
            int cost_count = 0;
            int max_num = int.MaxValue;
            int item_num;
            List<int> tran_index = new List<int>();
            for (int i = 0; i < compositem.cost.Count; i++)
            {
                // Only entries with a positive count and an id other than 100000 count toward the
                // visible input slots; every entry with a positive count, including that id,
                // still limits m_maxNum below.
                if (compositem.cost[i].num > 0 && compositem.cost[i].id != 100000)
                {
                    cost_count++;
                }

                // Each entry allows owned divided by needed batches, with integer division. For
                // example, 10 owned of 3 gives 3, and 1200 coins of 500 gives 2, so m_maxNum is 2.
                // Entries needing 0 do not limit, so a recipe of only such entries leaves
                // int.MaxValue.
                item_num = PackSys.CreateInstance().GetItemByID(compositem.cost[i].id).num;
                item_num = compositem.cost[i].num > 0 ? item_num / compositem.cost[i].num : int.MaxValue;
                max_num = Math.Min(max_num, item_num);
            }
            m_maxNum = max_num;
            // The count starts at 1, or at 0 when not even one batch is affordable.
            m_curNum =  1> m_maxNum? 0:1;
            SetLabel(GetTrans("label_value_center"), m_curNum + "/" + m_maxNum);

            bool bShow = true;
            // One material uses the centre slot and hides the slot backgrounds, two use the outer
            // slots, and three use all three. Any other count leaves slot visibility as it was and
            // tran_index empty.
            switch (cost_count)
            {
                case 1:
                    SetActive(GetTrans("input_0"), false);
                    SetActive(GetTrans("input_1"), true);
                    tran_index.Add(1);
                    SetActive(GetTrans("input_2"), false);
                    bShow = false;
                    break;
                case 2:
                    SetActive(GetTrans("input_0"), true);
                    tran_index.Add(0);
                    SetActive(GetTrans("input_1"), false);
                    SetActive(GetTrans("input_2"), true);
                    tran_index.Add(2);
                    break;
                case 3:
                    SetActive(GetTrans("input_0"), true);
                    tran_index.Add(0);
                    SetActive(GetTrans("input_1"), true);
                    tran_index.Add(1);
                    SetActive(GetTrans("input_2"), true);
                    tran_index.Add(2);
                    break;
            }
            // Three placeholders let the slot index from tran_index be assigned directly.
            m_itemIds.Add(0);
            m_itemIds.Add(0);
            m_itemIds.Add(0);

            SetActive(GetTrans(GetTrans("input_root"), "bg"), bShow);
            SetActive(GetTrans(GetTrans("input_root"), "bg1"), bShow);
            SetActive(GetTrans(GetTrans("input_root"), "bg2"), bShow);

            int indexs = 0;
            // Walks the first cost_count entries by position. indexs advances only on entries with
            // a positive count, so tran_index[indexs] always names the next visible slot.
            for (int i = 0; i < cost_count; i++)
            {
                SetActive(GetTrans("tips_" + i), false);
                if (compositem.cost[i].num > 0)
                {
                    ResItem temItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compositem.cost[i].id) as ResItem;
                    BagItem bgItem = PackSys.CreateInstance().GetItemByID(compositem.cost[i].id);
                    m_itemIds[tran_index[indexs]] = compositem.cost[i].id;
                    LoadIcon(GetTrans("input_equip_" + tran_index[indexs]), temItem.icon);
                    SetQulity(GetTrans("square" + tran_index[indexs]), temItem.quality, (temItem.type == (int)ItemType.EquipAccessory || temItem.type == (int)ItemType.EquipWeapon));
                    // Green when the bag holds enough for one batch, red otherwise, written as
                    // owned / needed.
                    if (bgItem.num >= compositem.cost[i].num)
                    {
                        SetLabel(GetTrans("input_equip_cost_" + tran_index[indexs]), "[0eef48]" + bgItem.num + "[0eadef] / " + compositem.cost[i].num);
                    }
                    else
                    {
                        SetLabel(GetTrans("input_equip_cost_" + tran_index[indexs]), "[f82b2b]" + bgItem.num + "[0eadef] / " + compositem.cost[i].num);
                    }
                    indexs++;
                }
            }

            SetPrice(GetTrans("cost_gold"), compositem.cost[compositem.cost.Count - 1].num * m_curNum, PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num);
        }
    }

    /// <summary>
    /// 显示飘字/tips
    /// </summary>
    /// <param name="info">道具信息</param>
    private void SetTipData(ResItem info)
    {
        // A new tip object is created for each successful compose and placed under drop_tip_root
        // at unit scale.
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "drop_tip", RessStorgeType.RST_Never, false,this);
        Transform transTemp = go.transform;
        transTemp.parent = GetTrans("drop_tip_root");
        transTemp.localPosition = Vector3.zero;
        transTemp.localScale = Vector3.one;
        if (info != null && transTemp != null)
        {
            SetActive(transTemp, true);
            SetSprite(GetTrans(transTemp, "icon"),info.icon);
            // Name is coloured by quality and followed by the batch count, for example X3.
            SetLabel(GetTrans(transTemp, "name"), GetqulityColor(info.quality)+info.name+" X"+m_curNum);
            SetItemQulity(GetTrans(transTemp, "quality"), info);
            CheckGemIsCanShow(transTemp, info, true);
            PlayTweensInChildren(transTemp, true);
        }
        SetTweenEndFunc(transTemp);
    }

    /// <summary>
    /// 设置执行动画之后 的操作
    /// </summary>
    /// <param name="trans"></param>
    private void SetTweenEndFunc(Transform trans)
    {
        UITweener[] temUitwer = trans.GetComponentsInChildren<UITweener>();
        if (temUitwer != null && temUitwer.Length > 0)
        {
            // Only the first tweener in the tip gets the handler. Clearing it first keeps repeated
            // calls from stacking hide callbacks.
            temUitwer[0].onFinished.Clear();
            temUitwer[0].onFinished.Add(new EventDelegate(delegate()
            {
                SetActive(trans, false);
            }));
        }
    }

    /// <summary>
    /// Each compose recipe is indexed under each of its first three material ids. When two recipes
    /// share a material, the first one enumerated keeps the key. Returns null for an id no recipe
    /// uses.
    /// </summary>
    public static Compose GetComposeByDebrisID(int id)
    {
        if (NullUtil.IsNull(m_composeDic))
        {
            m_composeDic = new Dictionary<int, Compose>();
            foreach (KeyValuePair<object, IExtensible> item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeList>())
            {
                Compose tempData = item.Value as Compose;
                if (!m_composeDic.ContainsKey(tempData.cost[0].id))
                {
                    m_composeDic.Add(tempData.cost[0].id, tempData);
                }

                if (tempData.cost.Count >= 2 && !m_composeDic.ContainsKey(tempData.cost[1].id))
                {
                    m_composeDic.Add(tempData.cost[1].id, tempData);
                }

                if (tempData.cost.Count >= 3 && !m_composeDic.ContainsKey(tempData.cost[2].id))
                {
                    m_composeDic.Add(tempData.cost[2].id, tempData);
                }
            }
        }
        if (m_composeDic.ContainsKey(id))
        {
            return m_composeDic[id];
        }
        return null;
    }

    /// <summary>
    /// Same lazy cache over the rune compose table, but only the first material of each recipe is
    /// used as a key.
    /// </summary>
    public static Compose GetComposeFuWenByDebrisID(int id)
    {
        if (NullUtil.IsNull(m_composeFuWenDic))
        {
            m_composeFuWenDic = new Dictionary<int, Compose>();
            foreach (KeyValuePair<object, IExtensible> item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeFuWenList>())
            {
                Compose tempData = item.Value as Compose;
                if (!m_composeFuWenDic.ContainsKey(tempData.cost[0].id))
                {
                    m_composeFuWenDic.Add(tempData.cost[0].id, tempData);
                }
            }
        }
        if (m_composeFuWenDic.ContainsKey(id))
        {
            return m_composeFuWenDic[id];
        }
        return null;
    }
}
