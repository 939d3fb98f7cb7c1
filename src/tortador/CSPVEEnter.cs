/*
 * Field-less message: its type alone is the signal, and it encodes to nothing unless unknown
 * fields were kept from an earlier decode.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVEEnter")]
  public partial class CSPVEEnter : global::ProtoBuf.IExtensible
  {
    public CSPVEEnter() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
