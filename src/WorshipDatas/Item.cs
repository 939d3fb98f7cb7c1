namespace WorshipDatas
{
    /// <summary>
    /// One reward of a worship row: item id and count.
    /// </summary>
    public class Item
    {
        public int m_id;
        public int m_num;

        public Item(int id, int num)
        {
            m_id = id;
            m_num = num;
        }
    }
}
