/*
 * Protobuf-net request message with two optional ints, off as field 1 and num as field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildListReq")]
  public partial class CSGuildListReq : global::ProtoBuf.IExtensible
  {
    public CSGuildListReq() {}

    private int _off = default(int);
    /// <summary>
    /// off = 0 is skipped on the wire, so off = 0, num = 20 encodes as just 10 14.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"off", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int off
    {
      get { return _off; }
      set { _off = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// Key 0x10; num is sent independently of off.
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
