/*
 * Carries an int cid and a bool wakeup, both optional, under tags 1 and 2 of a protobuf-net
 * message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardZhuLingReq")]
  public partial class CSCardZhuLingReq : global::ProtoBuf.IExtensible
  {
    public CSCardZhuLingReq() {}

    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// The bool is written as a one-byte varint only when true. False is the default and is left
    /// off, so an absent wakeup reads back as false.
    /// </summary>
    private bool _wakeup = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wakeup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wakeup
    {
      get { return _wakeup; }
      set { _wakeup = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
