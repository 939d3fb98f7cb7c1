/*
 * Protocol-buffer message with no declared fields, so it encodes to zero bytes; it keeps only
 * unknown fields carried over from input.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryUpgradeTechnology")]
  public partial class CSCountryUpgradeTechnology : global::ProtoBuf.IExtensible
  {
    public CSCountryUpgradeTechnology() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
