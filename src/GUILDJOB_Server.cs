/// <summary> Guild job as sent by the server. </summary>
public enum GUILDJOB
{
    GUILDJOB_BANGZHU = 1,
    GUILDJOB_FUBANGZHU = 2
}
