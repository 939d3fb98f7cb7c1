/// <summary> Kind of map element point (ReqMapItem.m_pointType) the preloader looks for. </summary>
public enum MapElementType
{
    BORN = 0,
    POINT_ONCE_NORMAL = 1,
    POINT_ROAR = 2,
    POINT_ONCE_ELITE = 3,
    POINT_ONCE_BOSS = 4,
    POINT_NPC_PLOT = 5
}
