/*
 * Shows a reward tips popup. Opening sets up the camera, then reads a CFubenRewardData from
 * UITempDataPool; which slot it reads depends on the static CurRewardTipsEnum, so callers set both
 * before opening. The window fills up to five item rows, sizes the background to the item count,
 * then places the root at the anchor or at the given position. Clicking btn_close closes it.
 */
using UnityEngine;
using zenrelin;


public class HandleRewardTipsWindow : WindowRoot
{
    /// <summary>
    /// Set by callers before opening. It picks the data slot, the title font size, whether stars
    /// show, and the row and offset rules.
    /// </summary>
    public static RewardTipsEnum CurRewardTipsEnum;

    /// <summary>
    /// Thresholds for the computed local position. Both stay 0, so the popup opens toward the
    /// screen centre.
    /// </summary>
    private float x_value = 0;
    private float y_value = 0;

    private CFubenRewardData m_data = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail();
        }
        else
        {
            base.InitWindow(open, state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before base handling.
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string btnName = gb.name;

        switch (btnName)
        {
            case "btn_close":
                this.InitWindow(false);
                break;

            default:
                break;
        }
    }

    void InitWindowDetail()
    {
        // GuildFuben and WingsAct read ETD_GuildFuben, and every other value reads
        // ETD_FubenReward. The cast expects a CFubenRewardData in that slot.
        if(CurRewardTipsEnum==RewardTipsEnum.GuildFuben || CurRewardTipsEnum == RewardTipsEnum.WingsAct)
        {
            m_data = (CFubenRewardData)UITempDataPool.GetData(EnumUITempData.ETD_GuildFuben);
        }
        else
        {
            m_data = (CFubenRewardData)UITempDataPool.GetData(EnumUITempData.ETD_FubenReward);
        }

        UILabel title_label = GetTrans("title").GetComponent<UILabel>();
        if (CurRewardTipsEnum == RewardTipsEnum.WingsAct)
        {
            SetActive(GetTrans("stars"), false);
            title_label.fontSize = 20;
        }
        else
        {
            title_label.fontSize = 22;
        }

        Transform root = GetTrans("root");
        Transform item_root_trans = GetTrans("item_root");

        ResItem data = null;
        Transform item_trans = null;
        // Only five rows exist. Rows past the item count are hidden, and items past five are never
        // shown.
        for (int i=0;i<5;i++)
        {
            item_trans = GetTrans(item_root_trans, "tips_fuben_item" + i);
            if(i<m_data.m_itemList.Count)
            {
                if(null==item_trans)
                {
                    // A missing row is created from the tips_fuben_item asset and stacked 88 units
                    // below the previous one, so row 2 sits at y = -176.
                    item_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "tips_fuben_item", RessStorgeType.RST_Never, false, this)).transform;
                    item_trans.parent = item_root_trans;
                    item_trans.localPosition = i * new Vector3(0, -88, 0);
                    item_trans.localScale = Vector3.one;
                    item_trans.name = "tips_fuben_item" + i;
                }
                if(CurRewardTipsEnum == RewardTipsEnum.WingsAct)
                {
                    item_trans.localPosition = new Vector3(-40, item_trans.localPosition.y, 0);
                }
                else
                {
                    item_trans.localPosition = new Vector3(0, item_trans.localPosition.y, 0);
                }
                SetActive(item_trans, true);
                // If the id has no entry, the row stays visible with whatever it showed before.
                data = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_data.m_itemList[i].m_id);
                if(null != data)
                {
                    SetSprite(GetTrans(item_trans, "ico"), data.icon);
                    SetItemQulity(GetTrans(item_trans, "frame"), data);
                    SetLabel(GetTrans(item_trans, "label2"), data.name + "×" + m_data.m_itemList[i].m_num.ToString());
                }
            }
            else
            {
                if(null!=item_trans)
                {
                    SetActive(item_trans, false);
                }
            }
        }

        Transform bg_trans = GetTrans(root, "bg1");
        UISprite bg_sprite = bg_trans.GetComponent<UISprite>();
        if(null!=bg_sprite)
        {
            // Height grows by 88 per extra row, so three items give 158 + 176 = 334. The centre
            // moves down by half the extra height, to y = -88, which keeps the background over the
            // rows.
            bg_sprite.height = 158 + 88*(m_data.m_itemList.Count - 1);
            bg_trans.localPosition = new Vector3(0, -88, 0) * 0.5f * (m_data.m_itemList.Count - 1);
        }

        // Starts from the anchor's world position, which an explicit m_pos then overrides.
        if(null != m_data.m_touchTrans )
        {
            root.position = m_data.m_touchTrans.position;
        }

        Vector2 size = bg_trans.GetComponent<UISprite>().localSize;

        if(m_data.m_pos != Vector3.zero)
        {
            root.position = m_data.m_pos;
        }
        else
        {
            Vector3 pos = root.localPosition;
            // Removes the drag camera's local offset. Outside WingsAct, the camera parent's y is
            // removed as well.
            if (null != m_data.m_dragCameraTrans)
            {
                if (CurRewardTipsEnum == RewardTipsEnum.WingsAct)
                {
                    pos = new Vector3(pos.x - m_data.m_dragCameraTrans.localPosition.x,
                                      pos.y - m_data.m_dragCameraTrans.localPosition.y,
                                      0);
                }
                else
                {
                    pos = new Vector3(pos.x - m_data.m_dragCameraTrans.localPosition.x,
                                  pos.y - (m_data.m_dragCameraTrans.parent.localPosition.y + m_data.m_dragCameraTrans.localPosition.y),
                                  0);
                }
            }
            float offset_x = 0f;
            float offset_y = 0f;
            // With pos.x = 120, offset_x = -size.x/2, so the popup shifts left by half its width.
            if (pos.x > x_value)
            {
                offset_x = -size.x / 2;
            }
            else
            {
                offset_x = size.x / 2;
            }
            if (pos.y > y_value)
            {
                offset_y = -size.y / 2;
            }
            else
            {
                offset_y = size.y / 2;
            }

            // Subtracting the background's y keeps the background, not the root, where the offsets
            // put it. With three items the root is raised by 88.
            root.localPosition = new Vector3(pos.x + offset_x,
                                        pos.y + offset_y - bg_trans.localPosition.y,
                                        0);
        }

        
        SetLabel(GetTrans("title"), m_data.m_title);
    }
}
