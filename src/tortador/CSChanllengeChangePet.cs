/*
 * Carries an int pet_id and a long hp under tags 1 and 2 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeChangePet")]
  public partial class CSChanllengeChangePet : global::ProtoBuf.IExtensible
  {
    public CSChanllengeChangePet() {}

    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// hp is a 64-bit value encoded as a varint, so large or negative values grow up to ten bytes.
    /// An hp of 0 is omitted and reads back as 0.
    /// </summary>
    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
