/*
 * Defines a protobuf-net message with eight optional fields: seven ints written as varints and one
 * string, plus a slot for fields this type does not declare. Each property only reads or writes
 * its own backing field. The serializer and callers therefore share the same state, and no call
 * order is required.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Record")]
  public partial class Record : global::ProtoBuf.IExtensible
  {
    public Record() {}

    private int _type = default(int);
    /// <summary>
    /// The field number, not the property name, identifies the value on the wire. The tag byte is
    /// (field &lt;&lt; 3) | wire type, so type at field 1 as a varint starts with 0x08. Renumbering
    /// breaks exchange with peers that use the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _oldrank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oldrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oldrank
    {
      get { return _oldrank; }
      set { _oldrank = value; }
    }
    private int _newrank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int newrank
    {
      get { return _newrank; }
      set { _newrank = value; }
    }
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _avtar = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avtar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avtar
    {
      get { return _avtar; }
      set { _avtar = value; }
    }
    private int _opponentLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"opponentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opponentLevel
    {
      get { return _opponentLevel; }
      set { _opponentLevel = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null. Field 8 is length-delimited, so its tag byte is
    /// (8 &lt;&lt; 3) | 2 = 0x42.
    /// </summary>
    private string _opponentName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"opponentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string opponentName
    {
      get { return _opponentName; }
      set { _opponentName = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that match no declared member. Extensible.GetExtensionObject
    /// creates it lazily when createIfMissing is true, so those fields can be written back out on
    /// serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
