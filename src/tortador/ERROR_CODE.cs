/*
 * Protobuf enum whose two names, ERROR_OK and ERROR_SUCCESS, both map to wire value 0.
 */
namespace tortador
{
  [global::ProtoBuf.ProtoContract(Name=@"ERROR_CODE")]
  public enum ERROR_CODE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_OK", Value=0)]
    ERROR_OK = 0,

    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_SUCCESS", Value=0)]
    ERROR_SUCCESS = 0,
  }

}
