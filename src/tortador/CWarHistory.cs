/*
 * Records one entry as a protobuf message: integers declare and bedeclare, a bool is_win, a long
 * start_time and a repeated list of CWarCountryGroup entries in field 2. The scalar properties are
 * plain wrappers; groups is created once with the object and exposed without a setter.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CWarHistory")]
  public partial class CWarHistory : global::ProtoBuf.IExtensible
  {
    public CWarHistory() {}

    private int _declare = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"declare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int declare
    {
      get { return _declare; }
      set { _declare = value; }
    }
    /// <summary>
    /// Being readonly and never null, the list is filled in place when reading: protobuf-net adds
    /// each incoming group to it, so deserializing into an existing instance appends to whatever it
    /// already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.CWarCountryGroup> _groups = new global::System.Collections.Generic.List<global::tortador.CWarCountryGroup>();
    [global::ProtoBuf.ProtoMember(2, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CWarCountryGroup> groups
    {
      get { return _groups; }
    }
    private int _bedeclare = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bedeclare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bedeclare
    {
      get { return _bedeclare; }
      set { _bedeclare = value; }
    }
    private bool _is_win = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_win
    {
      get { return _is_win; }
      set { _is_win = value; }
    }
    /// <summary>
    /// A long written as a varint; 0 is left out of the stream.
    /// </summary>
    private long _start_time = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
