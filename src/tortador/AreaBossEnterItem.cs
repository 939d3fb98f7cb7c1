/*
 * Describes one area boss as a protobuf-net message: ids, level and seq as ints, the creator's
 * name as a string, hit points as a long and the position as a nested Position message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaBossEnterItem")]
  public partial class AreaBossEnterItem : global::ProtoBuf.IExtensible
  {
    public AreaBossEnterItem() {}

    private int _monster = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    /// <summary>
    /// Starts null, and protobuf-net skips a null string when writing, so a message sent without a
    /// name reads back with create_name null.
    /// </summary>
    private string _create_name = default(string);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"create_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string create_name
    {
      get { return _create_name; }
      set { _create_name = value; }
    }
    /// <summary>
    /// Declared long so that hit points beyond the int range, such as 3,000,000,000, round-trip
    /// intact.
    /// </summary>
    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Null until set, so a message read without tag 6 has no position; dereference it only after a
    /// null check.
    /// </summary>
    private global::tortador.Position _pos = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
