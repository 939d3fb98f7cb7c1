/*
 * Protobuf-net message holding a single integer quality in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipSetQualityReq")]
  public partial class CSEquipSetQualityReq : global::ProtoBuf.IExtensible
  {
    public CSEquipSetQualityReq() {}

    private int _quality = default(int);
    /// <summary>
    /// Written as a varint after tag 0x08, so quality = 4 encodes as 08 04; 0 is omitted, so a new
    /// instance serializes to no bytes and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
