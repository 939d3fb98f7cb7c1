/*
 * Defines a BOSSrandom row (an ID with a list of int named BOSSID) and ResBOSSrandomList holding
 * those rows, for protobuf-net to read. ID goes through an EvalueInit wrapper's m_value, and both
 * lists are read-only fields that reading adds to.
 */
namespace zenrelin
{
  /// <summary>
  /// The bosses one team dungeon monster slot picks from at random.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BOSSrandom")]
  public partial class BOSSrandom : global::ProtoBuf.IExtensible
  {
    public BOSSrandom() {}

    /// <summary>
    /// Made once with 0; ID reads and sets its m_value.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// Not marked packed, so each id is written as its own tag-2 varint; an empty list writes
    /// nothing and reads back as an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _BOSSID = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"BOSSID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> BOSSID
    {
      get { return _BOSSID; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The BOSSrandom table: one BOSSrandom per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBOSSrandomList")]
  public partial class ResBOSSrandomList : global::ProtoBuf.IExtensible
  {
    public ResBOSSrandomList() {}

    private readonly global::System.Collections.Generic.List<BOSSrandom> _list = new global::System.Collections.Generic.List<BOSSrandom>();
    /// <summary>
    /// Each row read is added here in message order; duplicate IDs are kept as separate rows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BOSSrandom> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
