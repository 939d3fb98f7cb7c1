/*
 * Protobuf-net message with one integer weapon_type in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipWeaponActiveReq")]
  public partial class CSEquipWeaponActiveReq : global::ProtoBuf.IExtensible
  {
    public CSEquipWeaponActiveReq() {}

    private int _weapon_type = default(int);
    /// <summary>
    /// Sent as a varint with tag 0x08; weapon_type = 0 is not written, so it is indistinguishable
    /// from leaving the field unset, and negative values cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weapon_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon_type
    {
      get { return _weapon_type; }
      set { _weapon_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
