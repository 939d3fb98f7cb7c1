/// <summary> Monster ids with special handling in the task NPC window. </summary>
public enum EMonsterIDType
{
    ED_WOLF = 1,
    ED_LANYAO_BIANYAO = 2,
    ED_LANYAO_ZHENGSHUI = 3,
    ED_LANYAO_JINXIU = 4,
    ED_LANYAO_WEIDA = 5
}
