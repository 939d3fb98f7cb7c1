/*
 * Maps the wire value 9 to ItemPos_Weapon for protobuf-net.
 */
namespace tortador
{
  [global::ProtoBuf.ProtoContract(Name=@"ItemPos")]
  public enum ItemPos
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ItemPos_Weapon", Value=9)]
    ItemPos_Weapon = 9,
  }

}
