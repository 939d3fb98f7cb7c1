/*
 * Protobuf message of two integers, id (field 1) and increase_times (field 2), each a plain
 * property over its own backing field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTaskPromoteStar")]
  public partial class CSTaskPromoteStar : global::ProtoBuf.IExtensible
  {
    public CSTaskPromoteStar() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Nothing here bounds increase_times; a negative value is still sent, as a ten-byte varint,
    /// while 0 is omitted.
    /// </summary>
    private int _increase_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"increase_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int increase_times
    {
      get { return _increase_times; }
      set { _increase_times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
