/// <summary> Creation kind of a real-time object. </summary>
public enum ECreateProperType
{
    CPT_RealTime = 0,
    CPT_TeamFubenRt = 1,
    CPT_Monster = 2
}
