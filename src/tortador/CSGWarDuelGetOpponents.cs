/*
 * Protobuf-net message with two optional ints, round in field 1 and turn in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelGetOpponents")]
  public partial class CSGWarDuelGetOpponents : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelGetOpponents() {}

    private int _round = default(int);
    /// <summary>
    /// Encoded as key 0x08 then the varint; round = 300 becomes 08 AC 02, and round = 0 is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private int _turn = default(int);
    /// <summary>
    /// Field 2 uses key 0x10; turn and round are encoded independently, so either may be left at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
      get { return _turn; }
      set { _turn = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
