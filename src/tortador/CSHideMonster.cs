/*
 * Message with no declared fields: its encoding is empty unless its extension object holds unknown
 * fields, so only its type carries meaning.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHideMonster")]
  public partial class CSHideMonster : global::ProtoBuf.IExtensible
  {
    public CSHideMonster() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
