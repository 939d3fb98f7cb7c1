/*
 * Carries one guild member's preview data (rid, name, level, job, fight, avatar and vip) as a
 * protobuf-net message, with each property bound to a fixed field number from 1 to 7. The
 * serializer reads and writes the backing fields through these properties. Fields with unknown
 * numbers met while reading are kept in the extension store, so they survive a later write.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPreviewMember")]
  public partial class GuildPreviewMember : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before it fills fields
    /// from the stream.
    /// </summary>
    public GuildPreviewMember() {}

    private int _rid = default(int);
    /// <summary>
    /// Field number 1 with varint encoding gives a one-byte key of 0x08. A rid of 150 then takes
    /// the bytes 0x96 0x01, while any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Starts as null rather than empty, and a null name is not written to the stream.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
