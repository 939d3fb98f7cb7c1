/*
 * Protobuf-net message mixing two integers, equip_id and case_id in fields 1 and 2, with two
 * repeated sub-message lists, items of BagItem in field 3 and equips of EquipId in field 4.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipStrengthReq")]
  public partial class CSEquipStrengthReq : global::ProtoBuf.IExtensible
  {
    public CSEquipStrengthReq() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _case_id = default(int);
    /// <summary>
    /// Like equip_id, omitted when 0; equip_id = 5 and case_id = 2 give the bytes 08 05 10 02 for
    /// these two fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    /// <summary>
    /// Get-only and created with the object, so callers add to it rather than replace it; each
    /// BagItem is written separately under tag 0x1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.BagItem> _items = new global::System.Collections.Generic.List<global::tortador.BagItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.BagItem> items
    {
      get { return _items; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.EquipId> _equips = new global::System.Collections.Generic.List<global::tortador.EquipId>();
    /// <summary>
    /// Each EquipId goes under tag 0x22; empty lists add nothing, and deserialization appends to
    /// whatever the list already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.EquipId> equips
    {
      get { return _equips; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
