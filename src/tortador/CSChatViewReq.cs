/*
 * Protocol-buffer message with no fields of its own, so an instance serializes to zero bytes; its
 * only state is the holder for unknown fields read from the wire.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChatViewReq")]
  public partial class CSChatViewReq : global::ProtoBuf.IExtensible
  {
    public CSChatViewReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
