/*
 * Protobuf-net message with a single integer pos in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipDownReq")]
  public partial class CSEquipDownReq : global::ProtoBuf.IExtensible
  {
    public CSEquipDownReq() {}

    private int _pos = default(int);
    /// <summary>
    /// Zero is not written, so pos = 0 yields an empty message and a reader sees 0 either way; pos
    /// = 3 encodes as 08 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
