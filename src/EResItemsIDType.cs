/// <summary> Item ids of resource items. </summary>
public enum EResItemsIDType
{
    RID_Exp = 1,
    RID_QianNeng = 2
}
