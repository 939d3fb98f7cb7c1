/*
 * Describes one rune as four optional int members, fuwen_id, level, exp and case_id, on tags 1 to
 * 4, all varint-encoded by protobuf-net.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuwenItem")]
  public partial class FuwenItem : global::ProtoBuf.IExtensible
  {
    public FuwenItem() {}

    /// <summary>
    /// Worked size: a fuwen_id of 150 goes out as the key byte 0x08 followed by 0x96 0x01, three
    /// bytes in all; ids up to 127 need only two.
    /// </summary>
    private int _fuwen_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fuwen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_id
    {
      get { return _fuwen_id; }
      set { _fuwen_id = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Nothing here derives level from exp or the reverse; each is whatever the sender put in.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
