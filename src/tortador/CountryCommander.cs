/*
 * Protobuf-net contract with no declared fields. Every field in a decoded CountryCommander is
 * therefore kept in the extension store and written back unchanged.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryCommander")]
  public partial class CountryCommander : global::ProtoBuf.IExtensible
  {
    public CountryCommander() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
