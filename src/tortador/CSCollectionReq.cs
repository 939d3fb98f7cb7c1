/*
 * Protocol-buffer message with an int type under field 1 and a flag under field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCollectionReq")]
  public partial class CSCollectionReq : global::ProtoBuf.IExtensible
  {
    public CSCollectionReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private bool _is_new = default(bool);
    /// <summary>
    /// Encoded as varint 1 with tag key 0x10 when true; false is never written, so a peer that does
    /// not send field 2 at all is read as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_new
    {
      get { return _is_new; }
      set { _is_new = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
