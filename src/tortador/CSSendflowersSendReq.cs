/*
 * Carries flower_id at tag 1 and sender_rid at tag 2, both ints sent as plain varints. A field
 * equal to 0 is omitted, so a receiver sees a missing value as 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSendflowersSendReq")]
  public partial class CSSendflowersSendReq : global::ProtoBuf.IExtensible
  {
    public CSSendflowersSendReq() {}

    private int _flower_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flower_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }
    /// <summary>
    /// A sender_rid of 7 adds 0x10 0x07. A sender_rid of 0 adds nothing.
    /// </summary>
    private int _sender_rid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sender_rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sender_rid
    {
      get { return _sender_rid; }
      set { _sender_rid = value; }
    }
    /// <summary>
    /// Keeps unknown fields so they survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
