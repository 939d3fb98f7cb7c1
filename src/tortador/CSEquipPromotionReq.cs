/*
 * Protobuf-net message with the same first two fields as the equip request, a nested EquipId and
 * an integer pos, plus an integer is_diamond in field 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipPromotionReq")]
  public partial class CSEquipPromotionReq : global::ProtoBuf.IExtensible
  {
    public CSEquipPromotionReq() {}

    private global::tortador.EquipId _id = null;
    /// <summary>
    /// Null means the sub-message is omitted entirely, not sent empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.EquipId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _pos = default(int);
    /// <summary>
    /// pos = 0 is not written, so a reader cannot distinguish it from an unset pos.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _is_diamond = default(int);
    /// <summary>
    /// Declared int though named like a flag; 0 is dropped from the output and 1 becomes 18 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_diamond
    {
      get { return _is_diamond; }
      set { _is_diamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
