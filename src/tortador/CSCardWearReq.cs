/*
 * Carries three ints, id, eid and index, under tags 1 to 3 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardWearReq")]
  public partial class CSCardWearReq : global::ProtoBuf.IExtensible
  {
    public CSCardWearReq() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _eid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eid
    {
      get { return _eid; }
      set { _eid = value; }
    }
    /// <summary>
    /// An index of 0 is the default and is not written, so a receiver reads an absent index as 0. A
    /// negative index would cost ten bytes as a TwosComplement varint. No range is checked here.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
