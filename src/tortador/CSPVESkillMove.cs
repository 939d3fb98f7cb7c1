/*
 * Message with three ints, mid, sindex and seq, plus a Possition submessage pos, under tags 1 to
 * 4.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVESkillMove")]
  public partial class CSPVESkillMove : global::ProtoBuf.IExtensible
  {
    public CSPVESkillMove() {}

    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private int _sindex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sindex
    {
      get { return _sindex; }
      set { _sindex = value; }
    }
    /// <summary>
    /// This class neither increments nor checks seq; whoever sets it decides its values, and an
    /// absent tag 3 decodes to 0.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    /// <summary>
    /// Null by default, and a null pos is not written. On decode it stays null unless tag 4 is
    /// present, in which case protobuf-net builds a new Possition for it.
    /// </summary>
    private global::tortador.Possition _pos = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
