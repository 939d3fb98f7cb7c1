/*
 * Protobuf-net request message with two optional ints, gid in field 1 and type in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPanTaoHuiOpenReq")]
  public partial class CSGuildPanTaoHuiOpenReq : global::ProtoBuf.IExtensible
  {
    public CSGuildPanTaoHuiOpenReq() {}

    private int _gid = default(int);
    /// <summary>
    /// Key 0x08; gid = 300 encodes as 08 AC 02, three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// Key 0x10; here type is field 2, while CSGuildPanTaoHuiAuto puts type at field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
