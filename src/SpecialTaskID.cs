/// <summary> Special task ids. </summary>
public enum SpecialTaskID
{
    STID_VipLevel = 1
}
