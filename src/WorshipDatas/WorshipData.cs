/*
 * Builds a worship entry by scanning the worship resource table for rows whose times and type
 * match a given ID. It copies that row's cost, item list, VIP requirement and value into public
 * fields. ID is a plain time/type pair used as the lookup key and stored again on success.
 */
using System.Collections.Generic;
using zenrelin;

namespace WorshipDatas
{
    public class ID
    {
        public int m_time;
        public int m_type;

        public ID(int time, int type)
        {
            m_time = time;
            m_type = type;
        }
    }

    public class WorshipData
    {
        public ID m_id;
        public List<Item> m_itemList = new List<Item>();
        public int m_costId;
        public int m_costNum;
        public int m_vipNeed;
        public int m_value;

        public WorshipData(ID id)
        {
            // The loop never breaks. If several rows match, the last one wins. If none match,
            // every field keeps its default and m_id stays null.
            foreach (KeyValuePair<object, global::ProtoBuf.IExtensible> cp in GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResWorshipList>())
            {
                ResWorship resWorship = (ResWorship)cp.Value;
                if (id.m_time == resWorship.ID.times && id.m_type == resWorship.ID.type)
                {
                    m_id = new ID(resWorship.ID.times, resWorship.ID.type);
                    m_costId = resWorship.costid;
                    m_costNum = resWorship.costnum;
                    // Clearing first means a later match replaces the items from an earlier one
                    // instead of appending to them.
                    m_itemList.Clear();
                    for (int i = 0; i < resWorship.item.Count; i++)
                    {
                        Item item = new Item(resWorship.item[i].id, resWorship.item[i].num);
                        m_itemList.Add(item);
                    }
                    m_vipNeed = resWorship.VIPneed;
                    m_value = resWorship.WorshipValue;
                }
            }

        }

    }
}
