/// <summary> Variant of the diamond purchase pop-up. </summary>
public enum DiamondPopUpWindowType
{
    TYPE_CanBuy = 0,
    TYPE_BuyCangbaoge = 1,
    TYPE_GuildWarInspireBuy = 2,
    TYPE_CantBuy = 3,
    TYPE_MoneyCost = 4,
    TYPE_PVPCantBuy = 5,
    TYPE_ShuraCantBuy = 6,
    TYPE_HuanjingBeishu = 7,
    TYPE_ShuraCanBuy = 8,
    TYPE_BuyYuer = 9,
    TYPE_ScnathPoints = 10
}
