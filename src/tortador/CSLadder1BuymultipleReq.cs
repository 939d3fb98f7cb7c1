/*
 * Request message with no declared fields, so its type is its whole content; its encoding is empty
 * unless decoded unknown fields are kept.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLadder1BuymultipleReq")]
  public partial class CSLadder1BuymultipleReq : global::ProtoBuf.IExtensible
  {
    public CSLadder1BuymultipleReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
