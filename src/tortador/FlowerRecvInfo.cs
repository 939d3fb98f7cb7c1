/*
 * Protobuf-net message with a name string and five ints (rid, flower_id, time, avatar, rebase) at
 * tags 1 to 6.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlowerRecvInfo")]
  public partial class FlowerRecvInfo : global::ProtoBuf.IExtensible
  {
    public FlowerRecvInfo() {}

    /// <summary>
    /// name starts null and stays null when tag 1 is absent. When present, it is written as UTF-8
    /// behind a length prefix.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// rid is a 32-bit int here, unlike the long rid in CountryViewKing and EscortCarInfo.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _flower_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flower_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }
    /// <summary>
    /// time is a 32-bit int with no DefaultValue attribute. It reads as 0 when tag 4 is absent, and
    /// a negative value costs ten bytes as a plain varint.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _rebase = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rebase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rebase
    {
      get { return _rebase; }
      set { _rebase = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they are written back out unchanged
    /// after a read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
