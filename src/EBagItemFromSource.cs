/// <summary> Where a bag item came from. </summary>
public enum EBagItemFromSource
{
    EBIFS_Create = 0
}
