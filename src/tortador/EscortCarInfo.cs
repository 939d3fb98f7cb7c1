/*
 * Protobuf-net message with nine fields at tags 1 to 9: quality, car_id, name, is_safe,
 * start_time, country, rid, hp and level. Unknown tags go to an extension slot.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EscortCarInfo")]
  public partial class EscortCarInfo : global::ProtoBuf.IExtensible
  {
    public EscortCarInfo() {}

    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _car_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"car_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int car_id
    {
      get { return _car_id; }
      set { _car_id = value; }
    }
    /// <summary>
    /// name starts as null, not as an empty string. A null string is not written, so a message
    /// without tag 3 leaves name null. When present, it is written as UTF-8 behind a length prefix.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// is_safe has no DefaultValue attribute. Its field starts false, so the property reads false
    /// whenever tag 4 is absent.
    /// </summary>
    private bool _is_safe = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_safe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_safe
    {
      get { return _is_safe; }
      set { _is_safe = value; }
    }
    /// <summary>
    /// start_time and rid are 64-bit, so values above the int range still fit. Like every integer
    /// field here they use plain varints, so a negative value costs ten bytes.
    /// </summary>
    private long _start_time = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// hp and level are 32-bit ints. An hp of 5000 encodes as two varint bytes after the key.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
