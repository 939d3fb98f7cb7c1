/*
 * Empty protobuf message; GetExtensionObject passes extensionObject by reference so the library
 * can create and fill unknown-field storage in place.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRelive")]
  public partial class CSTWorldRelive : global::ProtoBuf.IExtensible
  {
    public CSTWorldRelive() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
