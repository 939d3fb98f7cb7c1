/*
 * Protobuf message carrying one integer, damage, in field 1, through a property that stores the
 * value unchanged.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWorldBossDamageReq")]
  public partial class CSWorldBossDamageReq : global::ProtoBuf.IExtensible
  {
    public CSWorldBossDamageReq() {}

    /// <summary>
    /// No bounds are enforced: a negative damage goes out as a ten-byte varint and 0 is not
    /// written.
    /// </summary>
    private int _damage = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
