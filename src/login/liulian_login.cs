/*
 * Declares liulian_login, a protobuf-net message with no fields of its own; a new instance encodes
 * to zero bytes, and unknown input tags go to extensionObject.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"liulian_login")]
  public partial class liulian_login : global::ProtoBuf.IExtensible
  {
    public liulian_login() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
