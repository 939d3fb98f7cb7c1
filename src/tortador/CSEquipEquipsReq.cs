/*
 * Protobuf-net message combining an optional nested EquipId (field 1) with two integers, pos
 * (field 2) and justequipUp (field 3).
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipEquipsReq")]
  public partial class CSEquipEquipsReq : global::ProtoBuf.IExtensible
  {
    public CSEquipEquipsReq() {}

    private global::tortador.EquipId _id = null;
    /// <summary>
    /// Length-delimited under tag 0x0A; left null, the field is absent from the output.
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
    /// Tag 0x10; pos = 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _justequipUp = default(int);
    /// <summary>
    /// An int rather than a bool, so any value round-trips; 1 encodes as 18 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"justequipUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justequipUp
    {
      get { return _justequipUp; }
      set { _justequipUp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
