/*
 * Protobuf-net message pairing an integer id (field 1) with an optional nested TreasurePossition
 * message (field 2).
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDigTreasureReq")]
  public partial class CSDigTreasureReq : global::ProtoBuf.IExtensible
  {
    public CSDigTreasureReq() {}

    private int _id = default(int);
    /// <summary>
    /// Written as a plain varint; a value of 0 is omitted, and a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::tortador.TreasurePossition _treasure_pos = null;
    /// <summary>
    /// Serialized as a length-delimited sub-message under tag 0x12; when null, nothing is written
    /// and a reader leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"treasure_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.TreasurePossition treasure_pos
    {
      get { return _treasure_pos; }
      set { _treasure_pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
