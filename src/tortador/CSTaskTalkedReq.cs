/*
 * Protobuf message holding one integer, talk_id, in field 1, with unknown incoming fields kept in
 * the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTaskTalkedReq")]
  public partial class CSTaskTalkedReq : global::ProtoBuf.IExtensible
  {
    public CSTaskTalkedReq() {}

    /// <summary>
    /// Encoded as a plain varint; the default 0 is left out of the stream on write.
    /// </summary>
    private int _talk_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"talk_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int talk_id
    {
      get { return _talk_id; }
      set { _talk_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
