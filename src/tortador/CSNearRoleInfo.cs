/*
 * Request message with no declared fields, so the message type alone is the request; encoded, it
 * is empty unless decoding kept unknown fields.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNearRoleInfo")]
  public partial class CSNearRoleInfo : global::ProtoBuf.IExtensible
  {
    public CSNearRoleInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
