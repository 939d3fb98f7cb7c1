using System.Collections.Generic;
using zenrelin;

public class WeaponBagItem
    {
        // m_type values: the item table's type where the item has one, else the tooltip kind.
        public const int ITEM = 1;
        public const int DEBRIS = 5;
        public const int FUWEN = 9;
        public const int SPECIAL = 10;
        // A choice bag is kind 14, as PackWindow opens it; kind 11, a price bag, opens in the bag's gift window
        // (WeaponMainUIWindow.OnBagClicked) and never reaches the tips.
        public const int BAG_SELECT_PRICE_GIFT = 14;
        public const int TASK_ITEM = 18;
        public const int PET_CALL = 15;
        public const int TREASURE_MAP = 26;
        public const int BAG_GIFT = 21;
        public const int FUWEN_DEBRIS = 22;
        public const int VIP_CARD = 25;
        public const int EQUIP = 80;
        public const int MOUNT_EQUIP = 81;
        public const int AVATAR = 100;
        public const int WING = 101;

        public int m_quality;

        public int m_num;//数量或强化等级

        public int m_type;//0：武器，1：药水

        public int m_gettime;

        public int m_openTime;//开启时间

        public string m_icon = "";
        public EquipData m_equip = null;

        public ResItem m_item = null;
        public ResAvatar m_avatar = null;
        public CFuWenSys.CFuWenData m_fuwen = null;

        public ResWingItem m_wing = null;
}

public class WeaponBagItemSelect : WeaponBagItem
{
    /// <summary>
    /// Per the field's note, the parent item is sold only once the auto-sold equip count reaches
    /// zero.
    /// </summary>
    public List<int> m_eqIdentifiers = new List<int>();//自动出售装备数量为零后，父物品才出售用

    private int _selectNum = 0;

    /// <summary>
    /// Selection is derived from the count: selected only when m_selectNum is above 0, so 0 or a
    /// negative value means unselected.
    /// </summary>
    public bool m_select
    {
        get
        {
            return _selectNum > 0;
        }
    }

    public int m_selectNum
    {
        get
        {
            return _selectNum;
        }
        set
        {
            _selectNum = value;
        }
    }
}
