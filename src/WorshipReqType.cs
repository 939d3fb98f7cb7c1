/// <summary> Worship request: worship or egg. </summary>
public enum WorshipReqType
{
    WORSHIP = 0,
    EGG = 1
}
