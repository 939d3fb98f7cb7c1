/*
 * Protobuf-net request message holding one optional int, gid, in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildApplyInfoReq")]
  public partial class CSGuildApplyInfoReq : global::ProtoBuf.IExtensible
  {
    public CSGuildApplyInfoReq() {}

    private int _gid = default(int);
    /// <summary>
    /// Encoded as key 0x08 and a varint; gid = 128 takes two bytes, 80 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
