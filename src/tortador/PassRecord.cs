/*
 * Holds three integer varint fields and one float as a protobuf-net message, under tags 1 to 4 in
 * declaration order.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PassRecord")]
  public partial class PassRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor that protobuf-net calls when decoding.
    /// </summary>
    public PassRecord() {}

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _min_time_guild_name = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"min_time_guild_name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int min_time_guild_name
    {
      get { return _min_time_guild_name; }
      set { _min_time_guild_name = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes, so min_time 2.5 takes the one-byte
    /// key 0x1D plus four bytes whatever its magnitude; a value of zero is not written.
    /// </summary>
    private float _min_time = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float min_time
    {
      get { return _min_time; }
      set { _min_time = value; }
    }
    /// <summary>
    /// The tag, not the declaration order, identifies this field when decoding, so keep it at 4 for
    /// existing data to read back.
    /// </summary>
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
