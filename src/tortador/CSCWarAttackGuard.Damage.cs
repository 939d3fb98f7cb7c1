/*
 * Holds the data half of the partial CSCWarAttackGuard: four optional fields, type, id, seq and
 * damage. They are serialized because of the ProtoContract declared on the other part.
 */
namespace tortador
{
  /// <summary>
  /// Damage the local player did to a country war guard since the last report (CBattleFieldData).
  /// </summary>
  public partial class CSCWarAttackGuard
  {
    /// <summary>
    /// The DefaultValue of 0 on each member states what protobuf-net already assumes: a zero member
    /// is not written, and an absent one reads back as 0.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    /// <summary>
    /// damage is a long, so it is written as a 64-bit varint. Values up to 127 fit in one byte, and
    /// negative values take ten.
    /// </summary>
    private long _damage = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
  }
}
