/*
 * Protocol-buffer message with two ints, equip_id under field 1 and workshop_type under field 2,
 * each omitted while 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryWorkshopComposeReq")]
  public partial class CSCountryWorkshopComposeReq : global::ProtoBuf.IExtensible
  {
    public CSCountryWorkshopComposeReq() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _workshop_type = default(int);
    /// <summary>
    /// workshop_type sits at field 2 here but at field 1 in CSCountryWorkshopInfoReq, so the two
    /// messages do not share a layout; a value of 4 encodes here as 0x10 0x04.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"workshop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
