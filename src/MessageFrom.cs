/// <summary> What changed the bag. </summary>
public enum MessageFrom
{
    TypeBag = 0,
    TypeID = 1
}
