/*
 * Protobuf-net message that combines two varint ints, status and mapID, with four repeated CSItem
 * lists, a rewardTimes count and a repeated Star list. The lists are allocated once and exposed
 * without setters, so a reader or caller fills them in place. The ints start at 0. Field numbers 1
 * to 8 fix the wire layout and must match the peer's.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityFinishRsp")]
  public partial class SCActivityFinishRsp : global::ProtoBuf.IExtensible
  {
    public SCActivityFinishRsp() {}

    /// <summary>
    /// A status of 0 matches the implicit default and reads back the same as an absent field.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// The four CSItem lists use fields 3 to 6 and are independent of one another. Each element is
    /// encoded as a nested length-delimited message, so field 3 entries begin with tag byte (3
    /// &lt;&lt; 3) | 2 = 0x1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.CSItem> _currdropItems = new global::System.Collections.Generic.List<global::tortador.CSItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"currdropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CSItem> currdropItems
    {
      get { return _currdropItems; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.CSItem> _hideMonsterItem = new global::System.Collections.Generic.List<global::tortador.CSItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CSItem> hideMonsterItem
    {
      get { return _hideMonsterItem; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.CSItem> _additionalItems = new global::System.Collections.Generic.List<global::tortador.CSItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CSItem> additionalItems
    {
      get { return _additionalItems; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.CSItem> _vipawardItems = new global::System.Collections.Generic.List<global::tortador.CSItem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"vipawardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CSItem> vipawardItems
    {
      get { return _vipawardItems; }
    }
    /// <summary>
    /// A scalar placed among the repeated fields. Protobuf readers accept fields in any order, so
    /// only the number 7 ties it to the peer.
    /// </summary>
    private int _rewardTimes = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rewardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardTimes
    {
      get { return _rewardTimes; }
      set { _rewardTimes = value; }
    }
    /// <summary>
    /// Star elements at field 8 begin with tag byte (8 &lt;&lt; 3) | 2 = 0x42.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.Star> _starCond = new global::System.Collections.Generic.List<global::tortador.Star>();
    [global::ProtoBuf.ProtoMember(8, Name=@"starCond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.Star> starCond
    {
      get { return _starCond; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
