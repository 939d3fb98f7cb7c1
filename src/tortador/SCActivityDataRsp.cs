/*
 * Declares a protobuf-net message with no fields of its own; any fields it receives are kept only
 * in the extension slot.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityDataRsp")]
  public partial class SCActivityDataRsp : global::ProtoBuf.IExtensible
  {
    public SCActivityDataRsp() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
