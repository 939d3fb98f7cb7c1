/*
 * Displays a read-only view of the equipped set: two titles based on the suit star count, and ten
 * equipment slots showing icon, strength level, quality frame, stars, effects and promotion marks.
 * Each open redraws everything from the equipment and client data systems. A click on the
 * background closes the window.
 */
using UnityEngine;
using zenrelin;

class SuitActiveWindow : WindowRoot
{
    public Transform m_titleTrans = null;
    public Transform m_titleTrans1 = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open,false,false);
        base.InitWindow(open, state);
        // Closing does nothing beyond the base handling; slot visuals stay until the next open
        // redraws them.
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    void SetUIElement()
    {
        m_titleTrans = GetTrans("title");
        m_titleTrans1 = GetTrans("title2");
    }

    #region handle window operate

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        var name = gb.name;
        // Only the background closes the window; other clicks go to the base handler alone.
        if (name == "bg_blk")
        {
            InitWindow(false, 0);
        }
    }

    #endregion

    #region init window data

    /// <summary>
    /// 打开界面时，初始化界面
    /// </summary>
    public void InitWindowDetail()
    {
        int star = ClientDataSys.Instance.GetSuitStar();
        string starStr = star.ToString();
        // A star count of 0 uses the titles with no number; otherwise the count is filled into
        // both titles.
        if (star == 0)
        {
            SetLabel(m_titleTrans, TextData.GetText(2000510));
            SetLabel(m_titleTrans1, TextData.GetText(2000512));
        }
        else
        {
            SetLabel(m_titleTrans, TextData.GetText(2000511, starStr));
            SetLabel(m_titleTrans1, TextData.GetText(2000513, starStr));
        }
        // Slots run from 1 to 10, and each index names both the child node "equip" + i and the
        // slot passed to GetEquipedEquip.
        for (int i = 1; i <= 10; ++i)
        {

            Transform trans = GetTrans("equip" + i);
            EquipData equip = EquipSys.Instance.GetEquipedEquip(i);
            // A null equip leaves that slot's visuals as the previous open left them.
            if (equip != null)
            {
                Transform quality = GetTrans(trans, "quality");
                Transform ico = GetTrans(trans, "ico");
                Transform num = GetTrans(trans, "num");
                Transform lvup = GetTrans(trans, "lvup");
                Transform star1 = GetTrans(trans, "label_star");

                Transform fxRoot = GetTrans(trans, "fx_root");

                Transform awakeRedPoint = GetTrans(trans, "awakeRedPoint");

                Transform pinjie = GetTrans(trans, "pinjie");

                Transform bgico = GetTrans(trans, "bgico");
                // An unusable equip hides every detail and shows only the empty-slot background
                // icon.
                if (!EquipSys.CheckEquipAvailable(equip))
                {
                    SetActive(ico, false);
                    SetActive(num, false);
                    SetActive(lvup, false);
                    SetActive(quality, false);
                    SetActive(star1, false);
                    SetActive(fxRoot, false);
                    SetActive(awakeRedPoint, false);
                    SetActive(pinjie, false);
                    SetActive(bgico, true);
                }
                else
                {
                    ResItem itemData = equip.m_tableData;

                    // When the item has no table data, the slot is left unchanged.
                    if (null != itemData)
                    {
                        SetActive(ico, true);
                        LoadIcon(ico, itemData.icon);
                        // Example: strength level 3 shows "+3"; level 0 hides the label.
                        if (equip.m_strengthLv > 0)
                        {
                            SetActive(num, true);
                            SetLabel(num, "[4be432]+" + equip.m_strengthLv);
                        }
                        else
                        {
                            SetActive(num, false);
                        }

                        SetActive(awakeRedPoint, false);
                        SetActive(lvup, false);
                        SetActive(bgico, false);
                        SetActive(quality, true);
                        SetQulity(quality, itemData.quality);
                        // The star label is shown only when the item's star count is above zero.
                        SetActive(star1, itemData.star > 0);
                        SetLabel(star1, GetEquipStarText(itemData.star));

                        AddFXForEquipNew(trans, equip.m_promotionLv, equip.m_tableData.quality, 1f, 101);

                        SetEquipPinJie(pinjie, equip.m_promotionLv);
                    }
                }
            }
        }
    }
    #endregion
}
