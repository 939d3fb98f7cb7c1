/*
 * Copies one guild donation config row into plain fields: its id, the item it costs, the guild
 * experience it grants and the list of items it gives.
 */
using System.Collections.Generic;
using zenrelin;

public class GuildDonateData
{
    public int m_id;
    public zenrelin.ItemNum m_costItem;
    public int m_guildExp;
    public List<ItemNum> m_getItemList = new List<ItemNum>();

    public GuildDonateData(ResGuildDonate donate)
    {
        m_id = donate.ID;
        m_costItem = donate.cost;
        m_getItemList.AddRange(donate.item);
        m_guildExp = donate.gonghuiExp;
    }
}
