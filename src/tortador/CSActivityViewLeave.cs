/*
 * Empty protobuf-net request with no declared fields; its encoding is empty apart from any
 * retained unknown fields.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivityViewLeave")]
  public partial class CSActivityViewLeave : global::ProtoBuf.IExtensible
  {
    public CSActivityViewLeave() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
