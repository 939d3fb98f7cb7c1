/*
 * Shows the items granted by using a random bag as a grid of cells. The static
 * OpenRandomBagResultWindow stores an SCBagGiftUseRsp under ETD_RandomBagRes and opens
 * secret_case_get_ui_window. InitWindow reads the response back and closes the window at once if
 * it is null. The scroll view is created on first use and kept in m_scr; each open sets its item
 * count from the response, and it calls SetItemDataToUI to fill each cell.
 */
using UnityEngine;
using zenrelin;
using tortador;
/// <summary>
/// 打开随机宝箱结果窗口
/// </summary>
class HandleRandomBagResultWindow : WindowRoot
{

    private Vector2 m_vec = new Vector2(80, 80);
    private const string m_itemPrefabName = "packItem";
    private TortaDorLimitScrollView m_scr;

    private SCBagGiftUseRsp m_result;
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            m_result = (SCBagGiftUseRsp)UITempDataPool.GetData(EnumUITempData.ETD_RandomBagRes);
            if (m_result == null)
            {
                InitWindow(false);
                return;
            }
            this.InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scr != null)
        {
            // Has the scroll view clear and destroy its contents; the component stays in m_scr, so
            // InitWindowDetail reuses it on the next open.
            m_scr.ClearAndDestoryFromMemory();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        if (gb.transform.parent.name == "scroll_view_root")
        {

           // Cells are named packItem plus their index, so the index is the text after the
           // 8-character prefix: packItem7 gives 7.
           int index= int.Parse(gb.name.Substring(m_itemPrefabName.Length, gb.name.Length - (m_itemPrefabName.Length)));
           
        }
        switch (gb.name)
        {         
            case "okbtn":
            case "bg":
                this.InitWindow(false, 0);
                break;
        }
    }

    private void InitWindowDetail()
    {
        if (null == m_scr)
        {
            // The component, the packItem prefab and the fill callback are set up only once, on
            // the first open.
            m_scr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("scroll_view_root").gameObject);
            GameObject itemTest = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemPrefabName);
            m_scr.Init(this.GetTrans("scroll_view_root"), itemTest, null, null, null, m_vec, new Vector2(4, 5));
            m_scr.SetInitItemCall(SetItemDataToUI);
        }
        // Runs on every open so the grid matches the current response's item count.
        m_scr.InitItemCount(m_result.items.Count, true);


    }
    
    private void SetItemDataToUI(Transform trans,int index)
    {

         // Renaming the cell lets HandleWidgetClick recover its index from the name.
         trans.name = m_itemPrefabName + index;
         SetActive(GetTrans(trans, "chose"), false);
         SetActive(GetTrans(trans, "canStrongAnim"), false);
         SetActive(GetTrans(trans, "label_star"), false);

         // The id is tried against the item table, then the card-state table, then the avatar
         // table. The item branch does not return, so a later card-state or avatar match
         // overwrites its icon, count and quality.
         ResItem rTest = (ResItem)m_resourceSys.GetEntry<ResItemsList>(m_result.items[index].id);
         if (rTest != null)
         {
             CheckGemIsCanShow(trans, rTest, true);
             SetSprite(trans.Find("icon"), rTest.icon);
             SetLabel(trans.Find("num"), m_result.items[index].num);
             SetItemQulity(trans.Find("level"), rTest);

         }

         CardState c = (CardState)m_resourceSys.GetEntry<ResCardStateList>(m_result.items[index].id);
         if (c != null)
         {
             SetSprite(trans.Find("icon"), c.icon);
             SetLabel(trans.Find("num"), m_result.items[index].num);
             SetQulity(trans.Find("level"), c.quality);
             return;

         }

         int avatarID = m_result.items[index].id;
         // When CAccMgr.Instance.Sex is 2, the avatar is looked up at id + 1000, so 5003 is looked
         // up as 6003.
         if (CAccMgr.Instance.Sex == 2)
         {
             avatarID += 1000;
         }
         ResAvatar ra = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(avatarID);
         if (ra != null)
         {
             SetSprite(trans.Find("icon"), ra.icon);
             SetLabel(trans.Find("num"), m_result.items[index].num);
             SetQulity(trans.Find("level"), ra.quality);
             return;
         }
    }

 
    public static void OpenRandomBagResultWindow(SCBagGiftUseRsp res)
    {
        UITempDataPool.InsetData(EnumUITempData.ETD_RandomBagRes, res);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.secret_case_get_ui_window, true, 0, "");
    }
}
