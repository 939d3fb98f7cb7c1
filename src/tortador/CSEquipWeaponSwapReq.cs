/*
 * Protobuf-net message carrying one integer opponent_source in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipWeaponSwapReq")]
  public partial class CSEquipWeaponSwapReq : global::ProtoBuf.IExtensible
  {
    public CSEquipWeaponSwapReq() {}

    private int _opponent_source = default(int);
    /// <summary>
    /// Only the field number 1 travels on the wire, not the name; renumbering it would break
    /// reading by the other side, while 0 is simply omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"opponent_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opponent_source
    {
      get { return _opponent_source; }
      set { _opponent_source = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
