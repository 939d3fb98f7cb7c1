/*
 * Records a mapID and a received flag as a protobuf-net message under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PassMaps")]
  public partial class PassMaps : global::ProtoBuf.IExtensible
  {
    public PassMaps() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// The bool is written as a varint of 0 or 1, and false, being the default, is not written at
    /// all; a decoded message without tag 2 reads as false.
    /// </summary>
    private bool _received = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"received", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool received
    {
      get { return _received; }
      set { _received = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
