/*
 * Protobuf-net message with a single integer rodID in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFishBuyfishrodReq")]
  public partial class CSFishBuyfishrodReq : global::ProtoBuf.IExtensible
  {
    public CSFishBuyfishrodReq() {}

    private int _rodID = default(int);
    /// <summary>
    /// Tag 0x08 then the varint; values 128 and above take two value bytes, e.g. 200 becomes 08 C8
    /// 01, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rodID
    {
      get { return _rodID; }
      set { _rodID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
