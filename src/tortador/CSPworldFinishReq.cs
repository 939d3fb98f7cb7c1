/*
 * The largest request here. It has scalar ints at tags 1 to 8 and at 15 and 16, int lists at tags
 * 9, 10, 11 and 14, a string at tag 12, and a list of nested NPCInfo messages at tag 13. Any
 * scalar left at 0, and md5 while null, is omitted. All five lists are created with the object,
 * are never null and cannot be replaced. Callers fill them with Add before sending.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldFinishReq")]
  public partial class CSPworldFinishReq : global::ProtoBuf.IExtensible
  {
    public CSPworldFinishReq() {}

    /// <summary>
    /// The eight scalars at tags 1 to 8 all follow this pattern: plain varint, omitted when 0, so a
    /// missing hit or boss reads back as 0.
    /// </summary>
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _hit = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    private int _conStrike = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"conStrike", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int conStrike
    {
      get { return _conStrike; }
      set { _conStrike = value; }
    }
    private int _cardNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardNum
    {
      get { return _cardNum; }
      set { _cardNum = value; }
    }
    private int _boss = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boss
    {
      get { return _boss; }
      set { _boss = value; }
    }
    private int _unique = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unique", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int unique
    {
      get { return _unique; }
      set { _unique = value; }
    }
    private int _used_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"used_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int used_time
    {
      get { return _used_time; }
      set { _used_time = value; }
    }
    /// <summary>
    /// Not marked IsPacked, so each ID is written as its own tag-9 key plus varint. Three IDs under
    /// 128 cost six bytes, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _trapIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"trapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> trapIDs
    {
      get { return _trapIDs; }
    }
    /// <summary>
    /// Same unpacked encoding as trapIDs but under tag 10. Entries keep their list order on the
    /// wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _weaponsets = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(10, Name=@"weaponsets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> weaponsets
    {
      get { return _weaponsets; }
    }
    /// <summary>
    /// Unpacked int list at tag 11. Reading appends to this existing instance rather than swapping
    /// it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _triggeredTrapIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"triggeredTrapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> triggeredTrapIDs
    {
      get { return _triggeredTrapIDs; }
    }
    /// <summary>
    /// Null by default and omitted while null. When set, it is written as length-prefixed UTF-8 at
    /// tag 12.
    /// </summary>
    private string _md5 = default(string);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string md5
    {
      get { return _md5; }
      set { _md5 = value; }
    }
    /// <summary>
    /// Each NPCInfo becomes its own length-prefixed tag-13 record. Reading appends entries to this
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.NPCInfo> _NPCs = new global::System.Collections.Generic.List<global::tortador.NPCInfo>();
    [global::ProtoBuf.ProtoMember(13, Name=@"NPCs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.NPCInfo> NPCs
    {
      get { return _NPCs; }
    }
    /// <summary>
    /// Unpacked int list at tag 14, encoded like trapIDs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _killMonsterIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(14, Name=@"killMonsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> killMonsterIDs
    {
      get { return _killMonsterIDs; }
    }
    /// <summary>
    /// Tag 15 is the highest tag whose field key fits in one byte: (15 &lt;&lt; 3) | 0 = 120, which
    /// is below 128.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Tag 16 gives a key of (16 &lt;&lt; 3) | 0 = 128, so this field's key takes two bytes on the
    /// wire.
    /// </summary>
    private int _friendRid = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"friendRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendRid
    {
      get { return _friendRid; }
      set { _friendRid = value; }
    }
    /// <summary>
    /// Keeps unknown fields so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
