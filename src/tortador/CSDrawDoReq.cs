/*
 * Protobuf-net message of four independent integer fields numbered 1 to 4, each sent as a varint
 * and omitted when zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDrawDoReq")]
  public partial class CSDrawDoReq : global::ProtoBuf.IExtensible
  {
    public CSDrawDoReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _isFree = default(int);
    /// <summary>
    /// Although flag-like, isFree is an int, so any value passes through unchanged; for example 1
    /// encodes as 10 01 and 0 produces no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isFree
    {
      get { return _isFree; }
      set { _isFree = value; }
    }
    private int _isBatch = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isBatch
    {
      get { return _isBatch; }
      set { _isBatch = value; }
    }
    private int _isQuan = default(int);
    /// <summary>
    /// Field 4 uses tag byte 0x20, so isQuan = 2 is written as 20 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isQuan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isQuan
    {
      get { return _isQuan; }
      set { _isQuan = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
