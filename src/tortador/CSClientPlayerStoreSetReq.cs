/*
 * Protocol-buffer message with no declared fields; it encodes to an empty payload and keeps only
 * unknown fields carried over from input.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientPlayerStoreSetReq")]
  public partial class CSClientPlayerStoreSetReq : global::ProtoBuf.IExtensible
  {
    public CSClientPlayerStoreSetReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
