/*
 * Protobuf-net message with two optional ints, start in field 1 and num in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildFightRankInfo")]
  public partial class CSGuildFightRankInfo : global::ProtoBuf.IExtensible
  {
    public CSGuildFightRankInfo() {}

    private int _start = default(int);
    /// <summary>
    /// Key 0x08; start = 0 is not sent, and the reader still gets 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start
    {
      get { return _start; }
      set { _start = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// Key 0x10; start = 20, num = 10 encodes as 08 14 10 0A, four bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
