/*
 * Shows a reward tip for one of several rankings. The kind comes from the static tipsType, and the
 * rank or table key comes in as the window state. InitWindow stores that state in m_state, and
 * InitWindowDetail dispatches to one setter per kind. Each setter looks up a prize entry, sets the
 * title and note text, fills item slots through SetTransItem and hides the unused ones with
 * SetNoUseTransItemFalse. All these nodes are found under the "animation_ui_root" transform cached
 * when the window is created.
 */
using tortador;
using UnityEngine;
public class CharmeRewardTipsWindow : WindowRoot
{
    public enum TipsType
    {
        NONE =  0,
        RANK_CHARM = 1,   //魅力
        RANK_ESCORT = 2,  //护送
        RANK_RTPVP,			//即时战斗季排名
        RANK_RTPVP1v1,		//即时战斗1v1季排名
        RANK_CHARM_PRIVATE,   //魅力
    }

    /// <summary>
    /// Static, so a caller sets it before opening the window, and it keeps its value between opens
    /// until set again.
    /// </summary>
    public static TipsType tipsType;


    /// <summary>
    /// Holds the open state. Its meaning depends on tipsType: a prize table key, a tier index or a
    /// rank.
    /// </summary>
    int m_state = 0;
    Transform m_itemRoot;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetail();

        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitTrans();
    }

    void InitTrans()
    {
        m_itemRoot = GetTrans("animation_ui_root");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "bg_blk":
            case "okBtn":
                {
                    InitWindow(false);

                }
                break;

        }
    }

    void InitWindowDetail()
    {
        // NONE, or any value without a branch here, leaves the labels and slots from the previous
        // showing.
        if(tipsType == TipsType.RANK_CHARM)
        {
            setCommonPara();
        }

        if (tipsType == TipsType.RANK_ESCORT)
        {
            setEscortPara();
        }

        if (tipsType == TipsType.RANK_RTPVP)
        {
            setRTPvpPara();
        }

        if (tipsType == TipsType.RANK_RTPVP1v1)
        {
            setRTPvp1v1Para();
        }

        if(tipsType == TipsType.RANK_CHARM_PRIVATE)
        {
            setCharmPrivatePara();
        }
        
    }

    private void setCommonPara()
    {
        // Charm prizes are keyed directly by m_state, and this kind lists the guild prize items.
        zenrelin.ResFlowersPrize prize = (zenrelin.ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFlowersPrizeList>(m_state);
        if (prize == null)
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(1230));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(1231));
        for (int i = 0; i < prize.guildprizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), prize.guildprizeitem[i].id, prize.guildprizeitem[i].num);
        }

        SetNoUseTransItemFalse(prize.guildprizeitem.Count);
    }

    private void setCharmPrivatePara()
    {
        // Here m_state is an index, so it is converted to a tier id before the lookup, and the
        // personal prize list is shown.
        int rankId = CSendFlowersSys.Instance.getFlowerPrizeRankIdByIndex(m_state);

        zenrelin.ResFlowersPrize prize = (zenrelin.ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFlowersPrizeList>(rankId);
        if (prize == null)
        {
            return;
        }


        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(3736));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(3737));
        for (int i = 0; i < prize.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)),prize.prizeitem[i].id, prize.prizeitem[i].num);
        }

        SetNoUseTransItemFalse(prize.prizeitem.Count);
    }

    private void setEscortPara()
    {
        // Escort prizes are keyed directly by m_state.
        zenrelin.Escortprize prize = (zenrelin.Escortprize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResEscortprizeList>(m_state);
        if (prize == null)
        {
            return;
        }


        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(100946));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(100947));
        for (int i = 0; i < prize.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), prize.prizeitem[i].id, prize.prizeitem[i].num);
        }

        SetNoUseTransItemFalse(prize.prizeitem.Count);
    }


    /// <summary>
    /// Scans the whole prize table for entries of the requested type whose rank bound is at least
    /// the requested rank. It returns the first match in enumeration order, or null when nothing
    /// matches. Example: with type-1 keys at ranks 1, 10 and 50 enumerated in that order, a request
    /// for rank 7 matches 10 and 50 and returns the rank-10 entry.
    /// </summary>
    private zenrelin.ResBattlePrize GetRTPVPPriceItem(zenrelin.BattlePrizeID ID)
    {
        zenrelin.ResBattlePrize lhsResult = null;
        zenrelin.ResBattlePrize rhsResult = null;

        

        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResBattlePrizeList>())
        {

            var entry = item.Value as zenrelin.ResBattlePrize;
            var key = item.Key as zenrelin.BattlePrizeID;


            if (ID.type == key.type && ID.rank <= key.rank)
            {
                if (lhsResult == null)
                {
                    lhsResult = entry;
                }
                rhsResult = entry;
            }

        }

        if (lhsResult == null)
            lhsResult = rhsResult;

        return lhsResult;
    }

    

    private void setRTPvpPara()
    {
        zenrelin.BattlePrizeID ID = new zenrelin.BattlePrizeID();
        // RANK_RTPVP looks up type 1 and RANK_RTPVP1v1 looks up type 3; in both, m_state is the
        // player's rank.
        ID.type = 1;
        ID.rank = m_state;

        zenrelin.ResBattlePrize prize = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(prize))
            return;

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(182107));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));
        
        for (int i = 0; i < prize.prizeitem.Count; i++)
        {
            // The shown count grows with account level. For example, num 100 with efficient 5 at
            // level 30 shows 250.
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), prize.prizeitem[i].id,
                prize.prizeitem[i].num + prize.prizeitem[i].efficient*CAccMgr.Instance.Level);
        }
        SetNoUseTransItemFalse(prize.prizeitem.Count);
    }

    private void setRTPvp1v1Para()
    {
        zenrelin.BattlePrizeID ID = new zenrelin.BattlePrizeID();
        ID.type = 3;
        ID.rank = m_state;

        zenrelin.ResBattlePrize prize = GetRTPVPPriceItem(ID);
        if (NullUtil.IsNull(prize))
            return;


        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(187093));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));
        for (int i = 0; i < prize.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), prize.prizeitem[i].id,
                prize.prizeitem[i].num + prize.prizeitem[i].efficient * CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(prize.prizeitem.Count);
    }

    private void SetTransItem(Transform trans, int itemID, int itemNum)
    {
        SetActive(trans, true);
        zenrelin.ResItem resItem1 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(itemID);
        Transform transIco = GetTrans(trans, "ico");
        Transform transNum = GetTrans(trans, "num");
        // Expects the item id to exist in the item table; the label joins the item name with the
        // formatted count.
        SetSprite(transIco, resItem1.icon);
        SetLabel(transNum, resItem1.name + " X" + GetShowNumber(itemNum));

        // Attaches the item tooltip to the icon node.
        InitToolShowItem(transIco, resItem1);
    }

    private void SetNoUseTransItemFalse(int useItemNum)
    {
        // Hides the slots after the last used one, up to item4. For example, two items hide item3
        // and item4, and four or more hide none.
        for(int index = useItemNum + 1; index <= 4; index++ )
        {
            SetActive(GetTrans(m_itemRoot, "item" + index), false);
        }
    }
}
