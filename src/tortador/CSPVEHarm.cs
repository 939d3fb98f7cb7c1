/*
 * Message declaring no fields, so its encoded form is empty apart from any unknown fields retained
 * by its extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVEHarm")]
  public partial class CSPVEHarm : global::ProtoBuf.IExtensible
  {
    public CSPVEHarm() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
