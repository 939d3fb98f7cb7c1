/*
 * Declares lesc_login, a protobuf-net message with no declared fields; encoding a new instance
 * produces an empty byte sequence.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"lesc_login")]
  public partial class lesc_login : global::ProtoBuf.IExtensible
  {
    public lesc_login() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
