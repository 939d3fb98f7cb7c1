/*
 * Request message with two integers, type on tag 1 and mapID on tag 2, each encoded as a varint.
 * Both start at zero and keep zero when absent, so a receiver cannot tell an unset field from an
 * explicit zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivitySweepReq")]
  public partial class CSActivitySweepReq : global::ProtoBuf.IExtensible
  {
    public CSActivitySweepReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Values under 128 fit in one varint byte; for example, mapID 300 takes two bytes and a
    /// negative mapID takes ten.
    /// </summary>
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
