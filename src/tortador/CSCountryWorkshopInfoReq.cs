/*
 * Protocol-buffer message with one int workshop_type under field 1, encoded as key 0x08 and a
 * varint, so a value of 4 gives 0x08 0x04; 0 is omitted, leaving an empty payload.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryWorkshopInfoReq")]
  public partial class CSCountryWorkshopInfoReq : global::ProtoBuf.IExtensible
  {
    public CSCountryWorkshopInfoReq() {}

    private int _workshop_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"workshop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int workshop_type
    {
      get { return _workshop_type; }
      set { _workshop_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
