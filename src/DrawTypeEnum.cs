/// <summary> Kind of lottery draw shown in the lottery result window. </summary>
public enum DrawTypeEnum
{
    NONE = 0,
    Gold_one = 1,
    Diamond_one = 2,
    Gold_ten = 3,
    Diamond_ten_card = 4,
    Diamond_ten_equip = 5,
    Vip_lottery = 6
}
