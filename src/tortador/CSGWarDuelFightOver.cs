/*
 * Protobuf-net message carrying three optional ints, round, turn and is_win, as fields 1 to 3,
 * each written as a plain varint.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelFightOver")]
  public partial class CSGWarDuelFightOver : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelFightOver() {}

    private int _round = default(int);
    /// <summary>
    /// Field 1 has key byte 0x08; with IsRequired false a zero value is not written, so readers see
    /// 0 whether it was sent or absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private int _turn = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
      get { return _turn; }
      set { _turn = value; }
    }
    private int _is_win = default(int);
    /// <summary>
    /// TwosComplement means a plain varint with no zigzag mapping, so a negative is_win costs ten
    /// bytes while 1 costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_win
    {
      get { return _is_win; }
      set { _is_win = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
