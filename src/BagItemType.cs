/// <summary> Kind of bag item. </summary>
public enum BagItemType
{
    COMMON = 0
}
