/*
 * Carries one int cid under tag 1. A cid of 0 is not sent and is indistinguishable from an absent
 * field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardMJTangReq")]
  public partial class CSCardMJTangReq : global::ProtoBuf.IExtensible
  {
    public CSCardMJTangReq() {}

    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// Lazily created store for unrecognised wire fields, preserved across a decode and re-encode
    /// of this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
