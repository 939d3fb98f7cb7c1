/*
 * Shows a charm-rank reward popup built from two copies of one prize prefab: one for the reward at
 * the player's current tier and one for the tier above it. CreateWindow instantiates and parents
 * both copies once. Each open runs setCommonPara, which reads the current rank and the tier id
 * list from the flower-sending system and looks up the prize entries. It hands those entries to
 * InitPrizeItem to fill the item slots and to SetRewardNote to build the rank text. One stored y
 * value is shared across InitPrizeItem calls to keep the item rows aligned.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;

public class CharmeRankRewardWindow : WindowRoot
{
    /// <summary>
    /// Starts at the sentinel -10000000. The first InitPrizeItem call replaces it with the y of
    /// whichever row node it uses, and every later call reuses that value instead of its own node's
    /// y.
    /// </summary>
    private float m_rewardItemYBak = -10000000; //道具数量不同，比如三个和四个不一样，位置也不一样，故需要计算两个之间的差值，否则四个的时候会被覆盖（注意UI中的位置  y=25）；

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Both copies are renamed "ItemRoot" because InitPrizeItem finds its slot container by
        // that exact name.
        GameObject flowerPrizeItem = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "flowerPrizeRootItem", RessStorgeType.RST_Never) as GameObject;
        flowerPrizeItem.name = "ItemRoot";
        SetParent(GetTrans("present_reward"), flowerPrizeItem.transform, Vector3.zero, Vector3.one);

        GameObject flowerPrizeItem1 = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "flowerPrizeRootItem", RessStorgeType.RST_Never) as GameObject;
        flowerPrizeItem1.name = "ItemRoot";
        // The wanted-reward copy is offset 30 upward and drawn at 0.85 scale, while the present
        // copy sits at the origin at full size.
        SetParent(GetTrans("want_reward"), flowerPrizeItem1.transform, new Vector3(0, 30, 0), new Vector3(0.85f, 0.85f, 1.0f));
    }
    

    private void SetParent(Transform parent, Transform child, Vector3 localPos, Vector3 localScale)
    {
        // Does nothing if either transform is missing; otherwise it activates the child and zeroes
        // its local rotation.
        if (parent != null && child != null)
        {
            SetActive(child, true);
            child.parent = parent;
            child.localPosition = localPos;
            child.localEulerAngles = Vector3.zero;
            child.localScale = localScale;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "bg_blk":
            // The backdrop and the OK button both just close the window.
            case "okBtn":
                {
                    InitWindow(false);
                    
                }
                break;
            default:
                break;
        }
    }

    void InitWindowDetail()
    {
        setCommonPara();
    }

    private void setCommonPara()
    {
        int curRank = GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank();
        Transform presentRewardRootTrans = GetTrans("present_reward");
        Transform wantRewardRootTrans = GetTrans("want_reward");
        zenrelin.ResFlowersPrize curPrize = new zenrelin.ResFlowersPrize();
        int index = 0;
        // Rank 0 is handled as unranked: the present section is hidden and the wanted reward is
        // the last tier in the list.
        if (curRank == 0)
        {
            SetActive(presentRewardRootTrans, false);
            List<int> rankList = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerListIds();
            // Expects a non-empty list; index is the last position.
            index = rankList.Count - 1;

            zenrelin.ResFlowersPrize tempPrize = (zenrelin.ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFlowersPrizeList>(rankList[index]);
            InitPrizeItem(wantRewardRootTrans, tempPrize);

            SetLabel(GetTrans("ranktitle"), TextData.GetText(400261));
            // The note shows the last tier id itself as the target rank.
            SetLabel(GetTrans(wantRewardRootTrans, "note"), "[e4f1ff]" + TextData.GetText(400702) + TextData.GetText(400710, rankList[index].ToString()));
        }
        else
        {
            SetActive(presentRewardRootTrans, true);
            // tempIndex is a position in rankList, not a rank; the tier id at that position is the
            // key into the prize table.
            int tempIndex = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerPrizeNumByIndex(curRank);
            List<int> rankList = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerListIds();

            zenrelin.ResFlowersPrize presentPrize = (zenrelin.ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFlowersPrizeList>(rankList[tempIndex]);
            
            // Picks the tier one position earlier as the wanted reward, unless the current tier id
            // is 1, which reuses its own entry. Example: with rankList [1, 3, 10] and tempIndex 2,
            // the present tier is 10 and the wanted tier is 3; with tempIndex 0, both are tier 1.
            int preIndex = rankList[tempIndex] == 1 ? tempIndex : tempIndex - 1;
            curPrize = (zenrelin.ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFlowersPrizeList>(rankList[preIndex]);

            InitPrizeItem(presentRewardRootTrans, presentPrize);
            // When the player is already in tier 1, the wanted section shows that tier's guild
            // prize list instead of the personal one.
            InitPrizeItem(wantRewardRootTrans, curPrize, (rankList[tempIndex] == 1));
            SetLabel(GetTrans("ranktitle"), TextData.GetText(400265) + curRank);
            SetRewardNote(rankList, tempIndex, GetTrans(presentRewardRootTrans, "note"), "[fabb25]" + TextData.GetText(400703) + "[e4f1ff]");
            // Passing the same tier-1 flag switches the wanted note to the guild-week text.
            SetRewardNote(rankList, preIndex, GetTrans(wantRewardRootTrans, "note"), "[e4f1ff]" + TextData.GetText(400702), (rankList[tempIndex] == 1) );
        }
    }

    /// <param name="index">敬献奖励与基础奖励不同,所以提示语是不同的</param>
    private void SetRewardNote(List<int> rankList, int index, Transform trans, string str,bool showGuildWeekReward = false)
    {
        // Leaves the label untouched when the note node is missing.
        if (null == trans)
        {
            return;
        }

        // Builds a rank-range note. With neighbouring tier ids 10 and 20 it reads "11-20", taking
        // the previous id plus one as the start.
        str = str + "(" + TextData.GetText(400263);
        // Tier id 1 is shown as a single rank. With showGuildWeekReward set, the whole accumulated
        // prefix, colour codes included, is replaced by the guild-week text.
        if (rankList[index] == 1)
        {
            if (showGuildWeekReward)
            {
                str = TextData.GetText(400704);
            }
            else
            {
                str = str + rankList[index] + TextData.GetText(400264) + ")";
            }
        }
        else
        {
            // Neighbouring ids one apart, such as 2 after 1, give the single rank "2" instead of
            // the range "2-2".
            if (rankList[index] - rankList[index - 1] <= 1)
            {
                str = str + rankList[index] + TextData.GetText(400264) + ")";
            }
            else
            {
                str = str + (rankList[index - 1] + 1) + "-" + rankList[index] + TextData.GetText(400264) + ")";
            }
        }
        SetLabel(trans, str);
    }

    private void InitPrizeItem(Transform trans, zenrelin.ResFlowersPrize prize, bool showGuildWeekReward = false)
    {
        // Skips filling when the container or the prize entry is missing, so the previous contents
        // stay on screen.
        if (null == GetTrans(trans, "ItemRoot") || prize == null)
        {
            return;
        }

        // Hides every layout row first, so rows left from an earlier prize with a different item
        // count do not stay visible.
        for (int i = 0; i < GetTrans(trans, "ItemRoot").childCount; i++)
        {
            SetActive(GetTrans(trans, "ItemRoot").GetChild(i), false);
        }

        List<zenrelin.PrizeItem> itemList = showGuildWeekReward ? prize.guildprizeitem : prize.prizeitem;
        if (null != itemList)
        {
            // Rows are named by item count. For example, three items use the node "num3" and its
            // slots item1 to item3.
            Transform itemRootTrans = GetTrans(trans, "num" + itemList.Count);
            if (-10000000 == m_rewardItemYBak)
            {
                m_rewardItemYBak = itemRootTrans.localPosition.y;
            }

            Vector3 localPos = itemRootTrans.localPosition;
            // The row is placed 6 below the stored y rather than 6 below its own current y, so
            // repeated opens do not push it further down.
            itemRootTrans.localPosition = new Vector3(localPos.x, m_rewardItemYBak - 6, localPos.z);
            SetActive(itemRootTrans, true);
            for (int i = 0; i < itemList.Count; i++)
            {
                Transform slot = GetTrans(itemRootTrans, "item" + (i + 1));
                zenrelin.ResItem resItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(itemList[i].id);
                // A slot whose item id has no resource entry keeps whatever icon and count it had
                // before.
                if(resItem != null)
                {
                    SetSprite(GetTrans(slot, "ico"), resItem.icon1);
                    SetLabel(GetTrans(slot, "num"), itemList[i].num);
                }
            }
        }
    }
}
