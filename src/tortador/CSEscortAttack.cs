/*
 * Protobuf-net message with two integers, car_id in field 1 and damage in field 2, each omitted
 * when zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEscortAttack")]
  public partial class CSEscortAttack : global::ProtoBuf.IExtensible
  {
    public CSEscortAttack() {}

    private int _car_id = default(int);
    /// <summary>
    /// car_id = 0 is dropped, so a reader sees 0 for both an unset and an explicit zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"car_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int car_id
    {
      get { return _car_id; }
      set { _car_id = value; }
    }
    private int _damage = default(int);
    /// <summary>
    /// Not zigzag-encoded, so damage = -1 takes ten bytes while 250 takes two (FA 01) after the tag
    /// 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
