/*
 * Protocol-buffer message with one int under field 1, encoded as a varint after tag key 0x08; a
 * type of 0 is omitted, leaving an empty payload, and a negative type costs ten bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientStoreGetReq")]
  public partial class CSClientStoreGetReq : global::ProtoBuf.IExtensible
  {
    public CSClientStoreGetReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
