/*
 * A message with no fields. Only its type conveys the request, and it encodes to zero bytes unless
 * unknown fields were kept.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResetModelReq")]
  public partial class CSResetModelReq : global::ProtoBuf.IExtensible
  {
    public CSResetModelReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
