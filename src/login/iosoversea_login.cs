/*
 * Declares iosoversea_login, a protobuf-net message with no fields of its own; an instance encodes
 * to nothing except any unknown tags kept in extensionObject.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"iosoversea_login")]
  public partial class iosoversea_login : global::ProtoBuf.IExtensible
  {
    public iosoversea_login() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
