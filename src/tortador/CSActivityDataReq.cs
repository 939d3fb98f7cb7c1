/*
 * Empty protobuf-net request that declares no fields, so its encoded body holds nothing beyond
 * unknown fields kept in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivityDataReq")]
  public partial class CSActivityDataReq : global::ProtoBuf.IExtensible
  {
    public CSActivityDataReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
