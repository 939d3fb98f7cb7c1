/*
 * Carries weapon, avatar, wing level and advance, a wing-hide flag, level and fight as a
 * protobuf-net message with field numbers 1 to 7. No member has a DefaultValue attribute, and the
 * only member that is not an integer is the bool wing_hide.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MysticInfo")]
  public partial class MysticInfo : global::ProtoBuf.IExtensible
  {
    public MysticInfo() {}

    private int _weapon = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// wing_lev and wing_adv are independent fields, numbered 3 and 4.
    /// </summary>
    private int _wing_lev = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }
    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }
    /// <summary>
    /// A bool goes on the wire as a one-byte varint, 0x01 for true, after the key byte 0x28, which
    /// is (5 &lt;&lt; 3) | 0.
    /// </summary>
    private bool _wing_hide = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// fight uses the same TwosComplement varint as the other integers, so a value of 100000 takes
    /// three bytes.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// Fields with unknown numbers from the stream are kept here so they are written back
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
