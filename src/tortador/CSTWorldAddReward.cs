/*
 * Fieldless protobuf message, so it writes no declared data; unrecognised incoming fields are kept
 * in extension storage created only when first needed.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldAddReward")]
  public partial class CSTWorldAddReward : global::ProtoBuf.IExtensible
  {
    public CSTWorldAddReward() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
