/// <summary> Kind of scene trigger data (m_type). </summary>
public enum ETriggerType
{
    RenderSetting = 1,
    TeamFubenOpenging = 2,
    AutoAttackObject = 3,
    BoxDoor = 4
}
