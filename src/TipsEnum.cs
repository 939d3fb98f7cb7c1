/// <summary> Kind of object the equip tips window shows. </summary>
public enum TipsEnum
{
    TE_Card = 0,
    TE_ShopCard = 1,
    TE_Mount = 2,
    TE_ShiPing = 3,
    TE_Item = 4,
    TE_FuWen = 5,
    TE_Wing = 6,
    TE_Avatar = 7,
    TE_Equip = 8,
    TE_FishRod = 9,
    TE_Fish = 10,
    TE_AvatarSys = 11,
    TE_PetSkill = 12,
    TE_Pet = 13,
    TE_CardSkill = 14
}
